/*
 * Keeps the object at the world rotation it had at Start, undoing any rotation inherited from a
 * parent.
 */
using UnityEngine;

[System.Serializable]
public class SpriteLookAt : MonoBehaviour
{
	
	//quaternion
	public Quaternion iniRot;
	
	public SpriteLookAt()
	{
	}
	
	public virtual void Start ()
	{
		iniRot = transform.rotation;	
	}
	
	public virtual void Update ()
	{
		transform.rotation = iniRot;
	}
}
