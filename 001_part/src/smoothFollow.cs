/*
 * Camera follow: on Start it sends LevelStart to DataKeeper and finds the player. Each frame it
 * eases toward a point height above and distance behind the player in the player's local space.
 * Losing the player, for example when it is destroyed, loads scene 0.
 */
using UnityEngine;

[System.Serializable]
public class smoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float damping;
	public bool smoothRotation;
	public float rotationDamping;
	public GameObject data;
	
	public smoothFollow()
	{
		distance = 3.0f;
		height = 3.0f;
		damping = 5.0f;
		smoothRotation = true;
		rotationDamping = 10.0f;
	}
	
	public virtual void Start ()
	{
		data = GameObject.Find("DataKeeper");
		data.SendMessage("LevelStart",SendMessageOptions.DontRequireReceiver);
		
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	public virtual void Update ()
	{
		if(target == null) { Application.LoadLevel(0); return; }
		
		var wantedPosition  = target.TransformPoint(0f,height,-distance);
		transform.position  = Vector3.Lerp(transform.position,wantedPosition,Time.deltaTime * damping);
		
	}
}
