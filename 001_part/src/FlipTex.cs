/*
 * Mirrors its object horizontally by setting the x scale to the negated or original value captured
 * in Start, following the right flag set by FlipRight, FlipLeft or other scripts. The up and down
 * flags are only stored.
 */
using UnityEngine;

[System.Serializable]
public class FlipTex : MonoBehaviour
{

	public float X;
	public bool right;
	public bool up;
	public bool down;
	public FlipTex()
	{
	}
	
	public virtual void Start ()
	{
		X = transform.localScale.x;	
	}
	
	public virtual void FlipRight ()
	{
		right = true;
	}
		
	public virtual void FlipLeft ()
	{
		right = false;
	}
	
	public virtual void upShoot ()
	{
		up = true;
		down = false;
	}
	
	public virtual void downShoot ()
	{
		up = false;
		down = true;
	}
	
	public virtual void upDownReset ()
	{
		up = false;
		down = false;
	}
	
	public virtual void Update ()
	{
		if(right){
			Vector3 scale = transform.localScale;
			scale.x = -X;
			transform.localScale = scale;
		}
		
		if(!right){
			Vector3 scale = transform.localScale;
			scale.x = X;
			transform.localScale = scale;
		}
	}
}
