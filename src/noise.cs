/*
 * Plays clip w through this object's AudioSource when it starts.
 */
using UnityEngine;
public class noise : MonoBehaviour
{
    public AudioClip w;
    
    void Start()
    {
        GetComponent<AudioSource>().clip = w;
        GetComponent<AudioSource>().Play();
    }
}
