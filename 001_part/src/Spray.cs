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
        bool x = true;
        // Requires an object named "Graphics" carrying FlipTex; if either is missing, this line
        // throws.
        FlipTex SpriteFacing = (FlipTex)GameObject.Find("Graphics").GetComponent(typeof(FlipTex));
        if (SpriteFacing.right == x)
        {
            right = true;
        }
        else
        {
            right = false;
        }
        // Up takes priority over down; horizontal motion in Update runs only when neither is set.
        if (SpriteFacing.up == x)
        {
            up = true;
        }
        else if (SpriteFacing.down == x)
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
        bool x = true;
        if (up == x)
        {
            // Moves speed units per frame along local Z, so distance varies with frame rate.
            transform.Translate(new Vector3(0, 0, speed));
        }
        else if (down == x)
        {
            transform.Translate(new Vector3(0, 0, speed * -1));
        }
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
