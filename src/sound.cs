/*
 * Plays error_2 once through this object's AudioSource when it starts.
 */
using UnityEngine;
public class sound : MonoBehaviour
{
    public AudioClip error_2;
    
    void Start()
    {
        GetComponent<AudioSource>().PlayOneShot(error_2);
    }
    void Update()
    {
        
    }
}
