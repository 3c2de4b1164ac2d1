/*
 * Blast zone: spawns an explosion effect on Start, then grows every axis by speed units per second
 * until x reaches maxScale and removes itself. From scale 1 with the defaults, that takes about 4
 * seconds. It sends ZombieDeath to each Enemy-tagged collider it touches.
 */
using UnityEngine;

[System.Serializable]
public class killyou : MonoBehaviour
{
	public float maxScale;
	public int speed;
	public GameObject explosion;
	
	public killyou()
	{
		maxScale = 5f;
		speed = 1;
	}
	
	public virtual void Start ()
	{
		Instantiate(explosion, transform.position,transform.rotation);
	}
	
	public virtual void Update ()
	{
		if(transform.localScale.x < maxScale){
			transform.localScale = new Vector3 (transform.localScale.x + (speed * Time.deltaTime),transform.localScale.y + (speed * Time.deltaTime), transform.localScale.z + (speed * Time.deltaTime));
		}
		
		if(transform.localScale.x >= maxScale){
			Destroy(gameObject);
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Enemy"){
			other.SendMessage("ZombieDeath",SendMessageOptions.DontRequireReceiver);
		}
	}
}
