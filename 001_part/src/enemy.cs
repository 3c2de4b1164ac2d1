/*
 * Zombie behaviour: each frame it measures whole-unit distance to the player, turns toward them
 * inside lookAtDistance and starts the attack coroutine inside attackRange. The first attack only
 * makes it rise, starting the sprite animation and retagging the object Enemy; later attacks walk
 * it forward. It drives the sprite's AnimatedEnemyTexture row and FlipTex facing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemy : MonoBehaviour
{
	//intergers
	public int distance;
	//transform
	public Transform target;
	//floats
	public float lookAtDistance;
	public float attackRange;
	public float moveSpeed;
	public float damping;
	//booleans
	public bool risen;
	public int damage;
	//gameobject
	public GameObject sprite;
	public bool mom;
	private AnimatedEnemyTexture Tex;
	private FlipTex Flip;
	private bool isItAttacking;
	private bool alive;
	
	public GameObject GameData;
	public GameObject killZone;
	
	public enemy()
	{
		distance = 9000;
		lookAtDistance = 15.0f;
		attackRange = 10.0f;
		moveSpeed = 5.0f;
		damping = 6.0f;
		damage = 10;
		alive = true;
	}
	
	public virtual void Awake ()
	{
		Tex = (AnimatedEnemyTexture) sprite.GetComponent(typeof(AnimatedEnemyTexture));
		Flip = (FlipTex) sprite.GetComponent(typeof(FlipTex));
	}
	
	public virtual void Start ()
	{
		if(mom == false){
			Tex.fps = 0;
		}
		if(mom == false){
			moveSpeed = Random.Range(5f,12f);
		}
	}
	
	public virtual void Update ()
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
		// The distance is truncated to an int, so 14.9 counts as 14 and passes a lookAtDistance of
		// 15.
		distance = (int)Vector3.Distance(target.position, transform.position);
		
		if(alive == true){
			if(distance < lookAtDistance){
				isItAttacking = false;
				if(risen == true) Tex.rowNumber = 0;
				renderer.material.color = Color.yellow;
			    lookAt();
			}
			
			if(distance > lookAtDistance){
				renderer.material.color = Color.green;
			}
		
			if(distance < attackRange){
				StartCoroutine (attack());
			}
		}
				
			// Facing is updated even after death; a velocity between 0 and 0.09 leaves it
			// unchanged.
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
		// Keeps only yaw, so the zombie turns on the ground plane without tilting.
		targetRot = Quaternion.Euler(new Vector3(0,targetRot.eulerAngles.y,0));
		transform.rotation = targetRot;
	}
	
	/// <summary>
	/// The collider becomes a trigger so the corpse stops blocking. The alive check keeps a repeat
	/// call from reporting a second kill. Row 2 shows for 0.2 s before removal.
	/// </summary>
	public virtual IEnumerator  ZombieDeath ()
	{
		this.gameObject.collider.isTrigger = true;
		if(alive == true){
			GameObject.Find("DataKeeper").SendMessage("zombieKill",SendMessageOptions.DontRequireReceiver);
			alive = false;
		}
		Tex.rowNumber = 2;
		yield return new WaitForSeconds(0.2f);
		Destroy(this.gameObject);
	}
	
	public virtual IEnumerator  attack ()
	{
		if(risen == false){
			audio.pitch = Random.Range(0.4f, 1f);
			
			audio.Play();
			sprite.audio.Play();
			Tex.fps = 7;
			yield return new WaitForSeconds(0.2f);
			risen = true;
			transform.gameObject.tag =  "Enemy";
		}else{
			isItAttacking = true;
			Tex.rowNumber = 1;
			// Each attacking frame multiplies the range by 10, so 10 becomes 1000 after two frames
			// and the zombie keeps chasing from almost any distance.
			attackRange *= 10;
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
		}
	}
	
	public virtual void OnCollisionEnter ( Collision col  )
	{
		if(col.gameObject.tag == "Player" && mom == false){
			GameObject.Find("PlayerGUI").SendMessage("EnemyHit", damage,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	public virtual void ZombieBlowUp ()
	{
		this.gameObject.collider.isTrigger = true;
		if(alive == true){
			GameObject.Find("DataKeeper").SendMessage("zombieKill",SendMessageOptions.DontRequireReceiver);
			alive = false;
		}
		
		Tex.rowNumber = 2;
		Instantiate (killZone, transform.position, transform.rotation);
	}
}
