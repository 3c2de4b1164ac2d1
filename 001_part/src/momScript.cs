/*
 * Mum companion: while fewer than two zombies have reached her and she is not frozen, she turns
 * toward the player within lookAtDistance and walks toward them between bufferSpace and
 * followRange. Otherwise she freezes with all rigidbody motion locked until the player touches
 * her. That contact calls unFreeze, which resets the count and asks the PlayerGUI to check health.
 * Her sprite's AnimatedEnemyTexture row and FlipTex facing follow her state.
 */
using UnityEngine;

[System.Serializable]
public class momScript : MonoBehaviour
{
	public int distance;
	public Transform target;
	public float lookAtDistance;
	public float followRange;
	public float moveSpeed;
	public float damping;
	public float bufferSpace;
	public GameObject sprite;
	public int zombieCount;
	public bool frozen;
	public GameObject sammich;
	
	private AnimatedEnemyTexture Tex;
	private FlipTex Flip;
	private bool isItFollowing;
	private float mag;
	
	public GameObject GameData;
	
	public momScript()
	{
		distance = 9000;
		lookAtDistance = 15.0f;
		followRange = 10.0f;
		moveSpeed = 5.0f;
		damping = 6.0f;
		bufferSpace = 2.0f;
	}
	
	public virtual void Awake ()
	{
		Tex = (AnimatedEnemyTexture) sprite.GetComponent(typeof(AnimatedEnemyTexture));
		Flip = (FlipTex) sprite.GetComponent(typeof(FlipTex));
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
		distance = (int)Vector3.Distance(target.position, transform.position);
		
		
		
		// Two zombie contacts, counted by zCount from the sprite's trigger, freeze her, and frozen
		// holds the freeze until unFreeze clears both.
		if(zombieCount < 2 && frozen == false){
			if(distance < lookAtDistance){
				isItFollowing = false;
				lookAt();
			}
		
			if(distance > lookAtDistance){
			}
			// With the defaults she walks only when 3 to 9 whole units away, since distance is
			// truncated and both bounds are strict.
			if(distance > bufferSpace && distance < followRange){
				follow();
			}
		}else{
			isItFollowing = false;
			mumFreeze();
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
			if(this.rigidbody.velocity.x > 0.09f){
				Flip.right = false;
			}else if(this.rigidbody.velocity.x < 0){
				Flip.right = true;
			}
	}
	
	public virtual void lookAt ()
	{
		var lookRotation  = Quaternion.LookRotation(target.position - transform.position);
				
		var targetRot = Quaternion.Slerp(transform.rotation, lookRotation,Time.deltaTime * damping);
		targetRot = Quaternion.Euler(new Vector3(0,targetRot.eulerAngles.y,0));
		transform.rotation = targetRot;
	}
	
	public virtual void follow ()
	{
		isItFollowing = true;
		Tex.rowNumber = 1;
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);		
	}
	
	public virtual void zCount ()
	{
		zombieCount ++;
	}
	
	public virtual void mumFreeze ()
	{
		frozen = true;
		Tex.rowNumber = 2;
		
		
	}
	
	public virtual void unFreeze ()
	{
		frozen = false;
		zombieCount = 0;
		this.rigidbody.constraints = RigidbodyConstraints.None;
		GameObject.Find("PlayerGUI").SendMessage("healthCheck",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Drops a sandwich object at her position and tells the PlayerGUI one is available.
	/// </summary>
	public virtual void makeSammich ()
	{
		Instantiate(sammich, transform.position, transform.rotation);
		GameObject.Find("PlayerGUI").SendMessage("haveSandwich",SendMessageOptions.DontRequireReceiver);
	}
}
