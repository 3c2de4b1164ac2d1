/*
 * Plays the grocery store object's animation the first time the player enters, then removes this
 * trigger so it cannot repeat.
 */
using UnityEngine;

[System.Serializable]
public class IsleTrigger : MonoBehaviour
{
	
	public GameObject groceryStore;
	
	public IsleTrigger()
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
			groceryStore.animation.Play();
			Destroy(gameObject);
		}
	}
}
