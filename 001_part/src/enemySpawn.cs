/*
 * Spawns one enemy per wave here, choosing the prefab from varyLevel, which is drawn once in Start
 * between 0 and 2. The first wave starts after level 1 or when the object is named EnemySpawner;
 * newWave clears plopped and reuses the same varyLevel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemySpawn : MonoBehaviour
{
	//boolean
	public bool plopped;
	
	public GameObject prefab;
	public GameObject prefab2;
	public GameObject prefab3;
	
	public lvlCount lvl;
	public GameObject Data;
	public float varyLevel;
	
	public enemySpawn ()
	{
	}
	
	public virtual void Start ()
	{
		Data = GameObject.Find("DataKeeper");
		lvl = ((lvlCount)Data.GetComponent(typeof(lvlCount)));
		varyLevel = Random.Range(0,2f);
		if(lvl.level > 1)StartCoroutine (SpawnTheUndead());
		if(gameObject.name == "EnemySpawner") StartCoroutine (SpawnTheUndead());
	}
	
	public virtual void newWave ()
	{
		plopped = false;
		StartCoroutine (SpawnTheUndead());		
	}
	
	public virtual IEnumerator  SpawnTheUndead ()
	{
		yield return new WaitForSeconds(0.5f);
		if(plopped == false){
				if(varyLevel < 1) {
					Instantiate(prefab, transform.position, transform.rotation);
					plopped = true;
				}
				if(varyLevel > 1) {
					Instantiate(prefab2, transform.position, transform.rotation);
					plopped = true;
				}
				// This range also passes the previous check, so a roll like 1.35 spawns both
				// prefab2 and prefab3.
				if(varyLevel > 1.3f && varyLevel < 1.4f) {
					Instantiate(prefab3, transform.position, transform.rotation);
					plopped = true;
				}
		}
	}
}
