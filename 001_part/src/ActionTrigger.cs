/*
 * Shows a prompt button object when the player enters this trigger and sends the player an attach
 * message with this trigger's name, then "None" on exit. A trigger named HouseTrigger removes
 * itself once the shared level counter is above 2.
 */
using UnityEngine;

[System.Serializable]
public class ActionTrigger : MonoBehaviour
{
	public GameObject OuyaUbutton;
	public bool sel;
	private lvlCount lvl;

	public virtual void Start ()
	{
		//set the Ouya Button to off
		OuyaUbutton.active = false;
		lvl = GameObject.Find("DataKeeper").GetComponent(typeof(lvlCount)) as lvlCount;

		if(lvl.level > 2 && gameObject.name == "HouseTrigger"){
			Destroy(gameObject);
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Player" && sel == false){
			OuyaUbutton.active = true;
			OuyaUbutton.animation.Play();
			sel = true;
			other.SendMessage("attach",gameObject.name,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnTriggerExit ( Collider other  )
	{
		if(other.tag == "Player"  && sel == true){
			sel = false;
			other.SendMessage("attach","None",SendMessageOptions.DontRequireReceiver);
		}
	}
}
