/*
 * Plays this object's own animation every time the player enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class wambulance : MonoBehaviour
{
	
	public wambulance ()
	{
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Player"){
			gameObject.animation.Play();
		}
	}
}
