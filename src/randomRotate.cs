/*
 * Picks a random target rotation every rotateEverySecond seconds and eases the object toward it
 * each frame.
 */
using System;
using UnityEngine;
public class randomRotate : MonoBehaviour
{
    private Quaternion rotTarget;
    public float rotateEverySecond = 1;
    
    void Start()
    {
        randomRot();
	    InvokeRepeating("randomRot", 0, rotateEverySecond);
    }
    void Update()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, rotTarget, Time.time * Time.deltaTime);
    }
    void randomRot()
    {
        rotTarget = UnityEngine.Random.rotation;
    }
}
