/*
 * Fires a short-lived projectile along the facing of the object named "Graphics". Awake copies
 * that FlipTex facing once, so later flips don't steer it. Update moves it by speed each frame,
 * and Start destroys it one second later.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Spray : MonoBehaviour
{

    public bool right = false;
	public bool up = false;
    public bool down = false;
    public float speed = 5f;

    void Awake()
    {
        FlipTex SpriteFacing = (FlipTex)GameObject.Find("Graphics").GetComponent(typeof(FlipTex));
        if (SpriteFacing.right)
        {
            right = true;
        }
        else
        {
            right = false;
        }
        // Up is checked first, so down is only set when the facing isn't up.
        if (SpriteFacing.up)
        {
            up = true;
        }
        else if (SpriteFacing.down)
        {
            down = true;
        }
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    void Update()
    {
        if (up)
        {
            transform.Translate(new Vector3(0, 0, speed));
        }
        else if (down)
        {
            transform.Translate(new Vector3(0, 0, speed * -1));
        }
        // Sideways movement happens only when neither vertical flag is set, going toward negative
        // x when right is false.
        if (up == false && down == false)
        {
            if (right == true)
            {
                transform.Translate(new Vector3(speed, 0, 0));
            }
            else
            {
                transform.Translate(new Vector3(speed * -1, 0, 0));
            }
        }
        
    }
}
