/*
 * Runs a press-and-hold scan on this object. A press starts the scan line, light and sound, and
 * Update times the hold from that press. Once the hold reaches length seconds, Update hides the
 * scan state and starts the Wait coroutine, which shows three display stages and then one of three
 * result objects or the error. Releasing earlier shows the error instead. The finger collider
 * being enabled is the gate for starting a new scan, and both paths turn it back on when they
 * finish.
 */
using System;
using System.Collections;
using UnityEngine;
public class action : MonoBehaviour
{
    public AudioClip scanner_2;
    public AudioClip error_1;
    public AudioClip error_2;
    public AudioClip acliv;
    public GameObject GoogleAdmob2;
    public GameObject admob;
    public GameObject pleace;
    public GameObject light1;
    public GameObject light2;
    public GameObject light3;
    public GameObject line;
    public GameObject finger;
    public GameObject error;
    public GameObject s11;
    public GameObject wait;
    public GameObject in_progress;
    public GameObject DNA;
    public GameObject heart;
    public GameObject brain;
    public GameObject setka;
    public GameObject Processing;
    public GameObject r1;
    public GameObject r2;
    public GameObject r3;
    public GameObject r4;
    public GameObject r5;
    public GameObject r6;
    public GameObject r7;
    public GameObject r8;
    public GameObject r9;
    public GameObject r10;
    public GameObject r11;
    public GameObject r12;
    public GameObject r13;
    public GameObject r14;
    public AnimationClip line_scan;
    public AnimationClip eror;
    /// <summary>
    /// Result choice for Wait, set in Update right after Wait starts; Wait reads it only after 4.9
    /// seconds of waiting, so the value is already set.
    /// </summary>
    private int random;
    public float erroractive;
    public float time = 5.8f;
    /// <summary>
    /// Seconds the mouse must stay down, counted from clickTime, before a scan completes; OnMouseUp
    /// uses the same threshold to choose the error.
    /// </summary>
    public float length = 6;
    [NonSerialized]
    public static float deltaTime;
    /// <summary>
    /// Time.time of the latest left-button press, written by Update.
    /// </summary>
    private float clickTime;
    
    /// <summary>
    /// Idle state: only the place prompt is shown.
    /// </summary>
    void Start()
    {
        light1.SetActive(false);
        light2.SetActive(false);
        light3.SetActive(false);
        error.SetActive(false);
        pleace.SetActive(true);
        brain.SetActive(false);
        setka.SetActive(false);
        Processing.SetActive(false);
        heart.SetActive(false);
        DNA.SetActive(false);
    }
    void OnMouseDown()
    {
        pleace.SetActive(false);
        light1.SetActive(true);
        wait.SetActive(true);
        in_progress.SetActive(true);
        s11.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(scanner_2);
        line.GetComponent<Renderer>().enabled = true;
        line.GetComponent<Animation>().Play("line_scan");
        GetComponent<Animation>()["line_scan"].speed = -1;
        GetComponent<Animation>()["line_scan"].time = 0;
    }
    IEnumerator OnMouseUp()
    {
        line.GetComponent<Renderer>().enabled = false;
        line.GetComponent<Animation>().Stop("line_scan");
        light1.SetActive(false);
        wait.SetActive(false);
        in_progress.SetActive(false);
        s11.SetActive(false);
        GetComponent<AudioSource>().clip = scanner_2;
        GetComponent<AudioSource>().Stop();
        // Released before length seconds have passed: the finger collider stays off while the
        // error shows for 2.3 seconds, so Update cannot start a scan meanwhile. After a completed
        // hold this test is false and nothing more happens.
        if (Time.time - clickTime < length)
        {
            line.GetComponent<Renderer>().enabled = false;
            finger.GetComponent<Collider2D>().enabled = false;
            error.SetActive(true);
            error.GetComponent<Animation>().Play("eror");
            GetComponent<Animation>()["eror"].speed = -1;
            GetComponent<Animation>()["eror"].time = 0;
            yield return new WaitForSeconds(2.3f);
            error.SetActive(false);
            pleace.SetActive(true);
            finger.GetComponent<Collider2D>().enabled = true;
        }
    }
    void Update()
    {
        if( Input.GetMouseButtonDown(0))
            clickTime = Time.time;
 
        // True while the button is still held length seconds after the press. Turning the finger
        // collider off below makes this fire once per scan. For example, with length 6, a press at
        // 10.0 triggers on the first frame at or after 16.0.
        if( Input.GetMouseButton(0) && Time.time - clickTime >= length && finger.GetComponent<Collider2D>().enabled)
        {
            StartCoroutine(Wait());
            wait.SetActive(false);
            in_progress.SetActive(false);
            finger.GetComponent<Collider2D>().enabled = false;
            light1.SetActive(false);
            s11.SetActive(false);
            light2.SetActive(true);
            line.GetComponent<Renderer>().enabled = false;
            setka.SetActive(true);
            Processing.SetActive(true);
            // The int overload excludes its upper bound, so this gives 1 to 4: values 1–3 pick a
            // result and 4 picks the error.
            random = UnityEngine.Random.Range(1, 5);
        }
    }
    /// <summary>
    /// Shows display stages for 1.3 + 2.3 + 1.3 = 4.9 seconds, then r1–r3 for 4 seconds or the
    /// error for 2.3. It ends by re-enabling the finger collider so a new hold can begin.
    /// </summary>
    IEnumerator Wait()
    {
        DNA.SetActive(true);
        yield return new WaitForSeconds(1.3f);
        DNA.SetActive(false);
        heart.SetActive(true);
        yield return new WaitForSeconds(2.3f);
        heart.SetActive(false);
        brain.SetActive(true);
        yield return new WaitForSeconds(1.3f);
        brain.SetActive(false);
        setka.SetActive(false);
        Processing.SetActive(false);
        light2.SetActive(false);
        light3.SetActive(true);
        if (random == 1)
        {
            r1.SetActive(true);
            yield return new WaitForSeconds(4);  
            r1.SetActive(false);
            light3.SetActive(false);
        }
        else if (random == 2)
        {
            r2.SetActive(true);
            yield return new WaitForSeconds(4);  
            r2.SetActive(false);
            light3.SetActive(false);
        }
        else if (random == 3)
        {
            r3.SetActive(true);
            yield return new WaitForSeconds(4); 
            r3.SetActive(false);
            light3.SetActive(false);
        }
        else if (random == 4)
        {
            error.SetActive(true);
            light3.SetActive(false);
            error.GetComponent<Animation>().Play("eror");
            GetComponent<Animation>()["eror"].speed = -1;
            GetComponent<Animation>()["eror"].time = 0;
            yield return new WaitForSeconds(2.3f);
            error.SetActive(false);
        }
        // Every branch reaches this point and returns to the idle state.
        pleace.SetActive(true);
        finger.GetComponent<Collider2D>().enabled = true;
    }
    void Main()
    {
        // Registers the clips under the names "line_scan" and "eror" that the Play calls and
        // indexers look up.
        GetComponent<Animation>().AddClip(line_scan, "line_scan");
        GetComponent<Animation>().AddClip(eror, "eror");
    }
}
