/*
 * A pickup that sends Sandwich to the PlayerGUI object when the player touches it, then removes
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class Sandwich : MonoBehaviour
{
	
	public Sandwich ()
	{
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Player"){
			GameObject.Find("PlayerGUI").SendMessage("Sandwich",SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
