/*
 * Moves its object along local y by beep units each frame, then destroys it two seconds after
 * Start.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class busScript : MonoBehaviour
{
    public float beep = 5f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(2);

        Destroy(gameObject);
    }

    void Update()
    {
        transform.Translate(new Vector3(0, beep, 0));
    }
}
