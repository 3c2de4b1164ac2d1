/*
 * When the player touches this trigger, removes the hidden mum object, spawns the active mum
 * prefab here, sends gotMumz to DataKeeper and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class GetMum : MonoBehaviour
{
	
	public GameObject mum;
	public GameObject hidingMumz;
	
	public GetMum()
	{
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Player"){
			Destroy(hidingMumz);
			Instantiate(mum, transform.position, transform.rotation);
			GameObject.Find("DataKeeper").SendMessage("gotMumz",SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
