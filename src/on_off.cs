/*
 * Drives an on/off click sequence for a scanner display. Start sets the powered-down look, with
 * the button renderer hidden and the radiation renderer shown. Clicking runs OnMouseDown as a
 * coroutine: with is_On set, it reveals the screen and plays clips in timed stages; with is_Off
 * set, it hides every element, then Wait reloads the current level. If both flags are set, the on
 * stages finish before the off branch runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class on_off:MonoBehaviour{
	public AudioClip ons;
	public AudioClip ofs;
	public AudioClip but;
	public AudioClip neon;
	public bool is_Off;
	public bool is_On;
	public GameObject button;
	public GameObject radiation;
	public GameObject strel;
	public GameObject noiz;
	public GameObject ekrannew;
	public GameObject logo;
	public GameObject Os;
	public GameObject finger;
	public GameObject scanner_on;
	public GameObject error;
	public GameObject pleace;
	public GameObject wait;
	public GameObject in_progress;
	public GameObject DNA;
	public GameObject heart;
	public GameObject brain;
	public GameObject setka;
	public GameObject Processing;
	public GameObject light1;
	public GameObject light2;
	public GameObject light3;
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
	public  AnimationClip stel;
	public  AnimationClip ekr;
	public  AnimationClip OSS;
	public  AnimationClip scanner;
	public  AnimationClip scanner_off;
	/// <summary>
	/// Mirrors the end state of the off branch, so a reloaded level starts powered down.
	/// </summary>
	public virtual void Start(){
		scanner_on.SetActive(false);
		noiz.SetActive(false);
		logo.SetActive(false);
		ekrannew.SetActive(false);
		button.GetComponent<Renderer>().enabled=false;
		radiation.GetComponent<Renderer>().enabled=true;
	}
	/// <summary>
	/// Unity runs this IEnumerator as a coroutine, so the waits below pause only this sequence, not
	/// the frame.
	/// </summary>
	public virtual IEnumerator OnMouseDown(){
		if(is_On){
			scanner_on.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(but);
			noiz.SetActive(true);
			ekrannew.SetActive(true);
			button.GetComponent<Renderer>().enabled=true;
			GetComponent<AudioSource>().PlayOneShot(ons);
			GetComponent<AudioSource>().PlayOneShot(neon);
			scanner_on.GetComponent<Animation>().Play("scanner");
			GetComponent<Animation>()["scanner"].speed=-1f;
		    GetComponent<Animation>()["scanner"].time=0f;
			radiation.GetComponent<Renderer>().enabled=false;
			ekrannew.GetComponent<Animation>().Play("ekr");
			strel.SetActive(true);
			strel.GetComponent<Animation>().Play("stel");
			Os.SetActive(true);
			Os.GetComponent<Animation>().Play("OSS");
			GetComponent<Animation>()["OSS"].speed=-1f;
			GetComponent<Animation>()["OSS"].time=0f;
			// The logo shows at 0.8 s and hides at 0.8 + 1.5 = 2.3 s. The finger appears at 2.3 +
			// 4.5 = 6.8 s after the click.
			yield return new WaitForSeconds(0.8f);
			logo.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			logo.SetActive(false);
			yield return new WaitForSeconds(4.5f);
			finger.SetActive(true);
		}
		// This is checked only after the is_On branch ends, so with both flags set it runs 6.8 s
		// after the click.
		if(is_Off){
			finger.SetActive(false);
			pleace.SetActive(false);
			Os.SetActive(false);
			Os.GetComponent<Animation>().Stop("OSS");
			scanner_on.GetComponent<Animation>().Stop("scanner");
			GetComponent<AudioSource>().PlayOneShot(but);
			logo.SetActive(false);
			error.SetActive(false);
			button.GetComponent<Renderer>().enabled=false;
			radiation.GetComponent<Renderer>().enabled=true;
			GetComponent<AudioSource>().PlayOneShot(ofs);
			scanner_on.GetComponent<Animation>().Play("scanner_off");
			noiz.SetActive(false);
			ekrannew.GetComponent<Animation>().Stop("ekr");
			strel.GetComponent<Animation>().Stop("stel");
			strel.SetActive(false);
			ekrannew.SetActive(false);
			brain.SetActive(false);
			setka.SetActive(false);
			Processing.SetActive(false);
			heart.SetActive(false);
			DNA.SetActive(false);
			light1.SetActive(false);
			light2.SetActive(false);
			light3.SetActive(false);
			r1.SetActive(false);
			r2.SetActive(false);
			r3.SetActive(false);
			r4.SetActive(false);
			r5.SetActive(false);
			r6.SetActive(false);
			r7.SetActive(false);
			r8.SetActive(false);
			r9.SetActive(false);
			r10.SetActive(false);
			r11.SetActive(false);
			r12.SetActive(false);
			r13.SetActive(false);
			r14.SetActive(false);
			// The 0.4 s pause lets the scanner_off clip run before scanner_on is deactivated. The
			// reload then follows about 1.4 s after the click.
			yield return new WaitForSeconds(0.4f);
			scanner_on.SetActive(false);
			StartCoroutine(Wait());
		}
	}
	/// <summary>
	/// Reloading the loaded level resets every object to the state Start gives it.
	/// </summary>
	public virtual IEnumerator Wait(){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Application.loadedLevel);
	}
	public virtual void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
	}
	/// <summary>
	/// The names given here are the keys used for the string lookups on this object's Animation in
	/// OnMouseDown, so they must match.
	/// </summary>
	public virtual void Main(){
		GetComponent<Animation>().AddClip(stel,"stel");
		GetComponent<Animation>().AddClip(ekr,"ekr");
		GetComponent<Animation>().AddClip(OSS,"OSS");
		GetComponent<Animation>().AddClip(scanner,"scanner");
		GetComponent<Animation>().AddClip(scanner_off,"scanner_off");
	}
}
