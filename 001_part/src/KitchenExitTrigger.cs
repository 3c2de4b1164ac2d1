/*
 * Gates the kitchen exit: the player may leave only after both the note and TV triggers have been
 * destroyed, which raises the DataKeeper level and loads scene 1. A seconds counter, paused or
 * resumed by pauseTimer, prompts the player GUI to check the fridge.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KitchenExitTrigger : MonoBehaviour
{
	//variables
	public bool note;
	public bool tv;
	
	public GameObject noteTrigger;
	public GameObject tvTrigger;
	
	public int timer;
	public bool timePause;
	public bool messagePause;
	
	public KitchenExitTrigger ()
	{
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(note == true && tv == true){
			GameObject.Find("DataKeeper").SendMessage("addLevel", SendMessageOptions.DontRequireReceiver);
			Application.LoadLevel(1);
		}
	}
	
	public virtual void Update ()
	{
		if(timePause == false && messagePause == false){
			StartCoroutine (timeKeeper());
		}
		// Fires on each frame while timer equals 10, about one second, and not at all once the
		// note is found.
		if(timer == 10 && note == false){
			checkFridge();
		}
		
		if(noteTrigger == null && note == false){
			note = true;
			GameObject.Find("PlayerGUI").SendMessage("mumsAtGrocery",SendMessageOptions.DontRequireReceiver);
			Destroy(GameObject.Find("Note"));
		}
		
		if(tvTrigger == null && tv == false){
			tv = true;
		}
	}
	
	public virtual void checkFridge ()
	{
		GameObject.Find("PlayerGUI").SendMessage("checkFridge",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual IEnumerator  timeKeeper ()
	{	
		timePause = true;
		yield return new WaitForSeconds(1);
		timer ++;
		timePause = false;		
	}
	
	public virtual void pauseTimer ()
	{
		if(messagePause == true){
			messagePause = false;
		}else{
			messagePause = true;
		}
	}
}
