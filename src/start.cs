/*
 * Runs a timed fingerprint-scan sequence by showing and hiding scene objects, playing sounds and
 * playing named animations. Start shows a greeting, then the prompt, and enables finger_off's
 * collider. Holding the mouse for length seconds makes Update launch Wait, which shows processing
 * for seven seconds and then one of four random results. Releasing earlier makes OnMouseUp show an
 * error instead. Whether finger_off's collider is enabled is the shared ready flag: each path
 * disables it while busy and re-enables it when the prompt returns.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class start : MonoBehaviour {

	public AudioClip scanner_2;
	public AudioClip alert;
	public AudioClip game;
	public AudioClip Public;
	public AudioClip PublicDNA;
	public bool is_finger_off;
	public bool is_Done;
	public GameObject finger_on;
	public GameObject finger_off;
	public GameObject Line;
	public GameObject line_1;
	public GameObject hello;
	public GameObject pleace;
	public GameObject scan;
	public GameObject error1;
	public GameObject Processing;
	public GameObject blood_test;
	public GameObject brain_activity;
	public GameObject DNA_testing;
	public GameObject heartbeat;
	public GameObject heartbeat2;
	public GameObject heartbeat3;
	public GameObject heartbeat4;
	public GameObject heartbeat5;
	public GameObject setka;
	public GameObject setka_red;
	public GameObject complite;
	public GameObject mut_virus;
	public GameObject zombi_virus;
	private int random;
	public float erroractive;
	public float time = 7;
	/// <summary>
	/// Seconds the button must stay held, counted from clickTime, before Update starts processing.
	/// </summary>
	public float length = 8;
	[NonSerialized]
	public static float deltaTime;
	/// <summary>
	/// Time.time of the latest left-button press, written by Update and read by Update and
	/// OnMouseUp.
	/// </summary>
	private float clickTime;
	public AnimationClip line;
	public AnimationClip analyzing;
	public AnimationClip error;

	/// <summary>
	/// The collider stays disabled through the greeting, so no scan can start until the prompt
	/// appears about 2.7 seconds in (1.1 + 1 + 0.6).
	/// </summary>
	public IEnumerator Start () {
		finger_off.GetComponent<Collider2D>().enabled = false;
		complite.SetActive(false);
		mut_virus.SetActive(false);
		zombi_virus.SetActive(false);
		finger_on.GetComponent<Renderer>().enabled = false;
		line_1.GetComponent<Renderer>().enabled = false;
		Processing.SetActive(false);
		error1.SetActive(false);
		scan.SetActive(false);
		hello.GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(1.1f);
		GetComponent<AudioSource>().PlayOneShot(Public);
		hello.GetComponent<Renderer>().enabled = true;
		setka.SetActive(true);
		yield return new WaitForSeconds(1f);
		hello.GetComponent<Renderer>().enabled = false;
		setka.SetActive(false);
		yield return new WaitForSeconds(0.6f);
		pleace.SetActive(true);
		setka.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(PublicDNA);
		finger_off.GetComponent<Collider2D>().enabled = true;
	}
	
	public IEnumerator OnMouseDown ()
	{
		GetComponent<AudioSource>().PlayOneShot(Public);
		Processing.GetComponent<Animation>().Stop("analyzing");
		Processing.SetActive(false);
		GetComponent<AudioSource>().clip = PublicDNA;
		GetComponent<AudioSource>().Stop();
		pleace.SetActive(false);
		setka.SetActive(false);
		hello.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(scanner_2);
		yield return new WaitForSeconds(0.8f);
		// Stops if the collider was disabled during the 0.8 second wait, for example by the
		// early-release error path, so the scan visuals do not reappear over it.
		if (!finger_off.GetComponent<Collider2D>().enabled) yield break;
		scan.SetActive(true);
		setka.SetActive(true);
		finger_on.GetComponent<Renderer>().enabled = true;
		line_1.GetComponent<Renderer>().enabled = true;
		Line.GetComponent<Animation>().Play("line");
	}

	public IEnumerator OnMouseUp ()
	{
		Line.GetComponent<Animation>().Stop("line");
		scan.SetActive(false);
		finger_on.GetComponent<Renderer>().enabled = false;
		line_1.GetComponent<Renderer>().enabled = false;
		GetComponent<AudioSource>().clip = scanner_2;
		GetComponent<AudioSource>().Stop();											
		// An early release is a failed scan. A press at 10 and release at 15 gives 5 < 8, so the
		// error plays for 2.3 seconds and then the prompt returns. After a full hold this is
		// skipped because Update has already taken over.
		if (Time.time-clickTime<length)
		{
			scan.SetActive(false);
			line_1.GetComponent<Renderer>().enabled = false;
			finger_on.GetComponent<Renderer>().enabled = false;
			finger_off.GetComponent<Collider2D>().enabled = false;
			setka.SetActive(false);
			Processing.GetComponent<Animation>().Stop("analyzing");
			Processing.SetActive(false);
			error1.SetActive(true);
			error1.GetComponent<Animation>().Play("error");
			yield return new WaitForSeconds(2.3f);
			error1.SetActive(false);
			pleace.SetActive(true);
			finger_off.GetComponent<Collider2D>().enabled = true;
			setka.SetActive(true);
		}
	}
	
	public void Update ()
	{
		if (Input.GetMouseButtonDown(0))
			clickTime = Time.time;
		// Disabling the collider inside this branch makes it fire once per hold. Without that,
		// every frame past the threshold would start another Wait.
		if (Input.GetMouseButton(0) && Time.time-clickTime>=length && finger_off.GetComponent<Collider2D>().enabled)
		{
			StartCoroutine(Wait());
			Processing.SetActive(true);
			Processing.GetComponent<Animation>().Play("analyzing");
			setka.SetActive(true);
			scan.SetActive(false);
			// The integer overload excludes the upper bound, so random is 1 to 4, and each value
			// matches one branch in Wait.
			random = UnityEngine.Random.Range(1,5);
			finger_on.GetComponent<Renderer>().enabled = false;
			line_1.GetComponent<Renderer>().enabled = false;
			finger_off.GetComponent<Collider2D>().enabled = false;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
    		Application.Quit(); //Exit
	}

	public IEnumerator Wait()
    {
		yield return new WaitForSeconds(7);
		Processing.SetActive(false);
		setka.SetActive(false);
		Processing.GetComponent<Animation>().Stop("analyzing");
		// Value 1 shows the completed result, 2 and 3 show the two virus results on the red grid,
		// and 4 replays the error animation.
		if(random == 1)
		{			
			complite.SetActive(true);
			setka.SetActive(true);
			yield return new WaitForSeconds(3);
			setka.SetActive(false);
			complite.SetActive(false);			
		}
		else if (random == 2)
		{
			mut_virus.SetActive(true);
			setka_red.SetActive(true);
			yield return new WaitForSeconds(3);
			setka_red.SetActive(false);
			mut_virus.SetActive(false);
		}
		else if (random == 4)
		{
			error1.SetActive(true);
			error1.GetComponent<Animation>().Play("error");
			yield return new WaitForSeconds(2.3f);
			error1.SetActive(false);
		}
		else if (random == 3)
		{
			zombi_virus.SetActive(true);
			setka_red.SetActive(true);
			yield return new WaitForSeconds(3);
			setka_red.SetActive(false);
			zombi_virus.SetActive(false);
		}
		// Every outcome ends here, restoring the prompt and re-enabling the collider for the next
		// scan.
		pleace.SetActive(true);
		setka.SetActive(true);
		finger_off.GetComponent<Collider2D>().enabled = true;
    }
	
	public void Main()
	{
		// Registers the three clips on this object's Animation component under the names that the
		// Play and Stop calls use.
		GetComponent<Animation>().AddClip(line, "line");
		GetComponent<Animation>().AddClip(analyzing, "analyzing");
		GetComponent<Animation>().AddClip(error, "error");
	}
}
