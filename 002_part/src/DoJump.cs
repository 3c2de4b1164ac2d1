using UnityEngine;

public class DoJump : MonoBehaviour {
	
	public bool Jumping;
	private Vector3 jumpVec;
	public float JumpSpeed = 0.25f;
	// Use this for initialization
	void Start ()
    {
		Jumping = false;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
    {
		transform.position += jumpVec * Time.deltaTime;
		
	}

    void Update()
    {
        if (Jumping)
        {
			// Gravity builds here each frame; FixedUpdate applies the velocity.
			jumpVec += Vector3.down * Time.deltaTime;
		}

        else if (Input.GetKeyDown("x"))
        {
			Jumping = true;
			// Launch speed is JumpSpeed whatever the frame time at the press.
			jumpVec = Vector3.up * JumpSpeed;

		}


    }

    void LateUpdate()
    {
        // Ground is y = 0; landing clamps there and allows another jump.
        if (transform.position.y < 0)
        {
			transform.position = new Vector3(transform.position.x, 0, transform.position.z);
			Jumping = false;
			jumpVec.y = 0;
		}
    }
}
