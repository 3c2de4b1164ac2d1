/*
 * Spawns enemies from a spawner point on a one-second tick and reloads scene 1 when the player
 * enters.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GroceryExit : MonoBehaviour
{
	
	public GameObject enemy1;
	public GameObject enemy2;
	public int timer;
	public bool timePause;
	public GameObject grocerySpawner;
	
	public GroceryExit()
	{
	}
	
	public virtual void Update ()
	{
		if(timePause == false){
			// timePause stays true while timeKeeper waits, so only one tick coroutine runs at a
			// time and timer rises about once per second.
			StartCoroutine (timeKeeper());
		}
		
		// The threshold is redrawn between 2 and 5 every frame, so the spawn happens at timer 5 at
		// the latest.
		if(timer >= Random.Range(2f,5f)){
		    StartCoroutine (SpawnTheUndead());	
			timer = 0;
		}
	}
	
	public virtual IEnumerator  timeKeeper ()
	{
		timer ++;
		
		timePause = true;
		yield return new WaitForSeconds(1);
		timePause = false;
	}
	
	public virtual IEnumerator  SpawnTheUndead ()
	{
		yield return new WaitForSeconds(0.5f);
		float varyLevel = Random.Range(0,1.2f);
		if (varyLevel < 1) {
			Instantiate(enemy1, grocerySpawner.transform.position, grocerySpawner.transform.rotation);
		}
		if (varyLevel > 1) {
			Instantiate(enemy2, grocerySpawner.transform.position, grocerySpawner.transform.rotation);
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Player"){
			Application.LoadLevel(1);
		}
	}
}
