/*
 * Holds the shared level number on DataKeeper, raised by addLevel and zeroed by levelReset.
 */
using UnityEngine;

[System.Serializable]
public class lvlCount : MonoBehaviour
{
	public int level;
	
	public lvlCount ()
	{
	}
	
	public virtual void addLevel ()
	{
		level ++;
	}
	
	public virtual void levelReset ()
	{
		level = 0;
	}
}
