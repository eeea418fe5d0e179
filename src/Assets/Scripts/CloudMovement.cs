/*
 * From Awake onward, moves the object right by speed units after each 0.01 s wait. Once x passes
 * 11.3, it jumps back to x -11.3 at height altitude and z 0, so the cloud loops endlessly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CloudMovement : MonoBehaviour
{
    public float speed = 0.2f;
    private WaitForSeconds splitSec = new WaitForSeconds(0.01f);
    public float altitude = 4.5f;
    public void Awake()
    {
        StartCoroutine(CloudMovement_coroutine());
    }

    IEnumerator CloudMovement_coroutine()
    {
        while (true)
        {
            transform.position += Vector3.right * speed;
            yield return splitSec;
            if (transform.position.x > 11.3f)
            {
                transform.position = new Vector3(-11.3f, altitude, 0);
            }
        }
    }
}
