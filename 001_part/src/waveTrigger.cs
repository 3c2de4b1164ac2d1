/*
 * Collects every object tagged SpawnTagName at Start. When the player enters after level 3, it
 * broadcasts newWave to each spawner and its children.
 */
using UnityEngine;

[System.Serializable]
public class waveTrigger : MonoBehaviour
{
	public GameObject[] Spawners;
	public lvlCount lvl;
	public string SpawnTagName;
	
	public waveTrigger ()
	{
	}
	
	public virtual void Start ()
	{
		// Spawners created after Start are not included.
		Spawners = GameObject.FindGameObjectsWithTag(SpawnTagName);
		lvl = ((lvlCount)GameObject.Find("DataKeeper").GetComponent(typeof(lvlCount)));
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Player" && lvl.level > 3){
			spawn();
		}
	}
	
	public virtual void spawn ()
	{
	    foreach( GameObject spawner in Spawners ) spawner.BroadcastMessage("newWave",SendMessageOptions.DontRequireReceiver);
	}
}
