/*
 * Swaps between two skins on click and plays the Public clip on the required AudioSource. If both
 * flags are set, both blocks run and the second decides the shared objects.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
[ExecuteInEditMode]
public class skins:MonoBehaviour{
	public AudioClip Public;
	public bool is_skin_1;
	public bool is_skin_2;
	public bool is_skin_3;
	public GameObject virus_skin2;
	public GameObject virus;
	public GameObject v_scan;
	public GameObject skin_1;
	public GameObject skin_2;
	public GameObject skin_3;
	public virtual void OnMouseDown(){
		if(is_skin_1){
			skin_2.SetActive(true);
			virus_skin2.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(Public);
			v_scan.SetActive(false);
			skin_1.SetActive(false);
		}
		// Along with restoring skin_1, this also activates virus, which the first block never
		// hides.
		if(is_skin_2){
			virus_skin2.SetActive(false);
			skin_1.SetActive(true);
			virus.SetActive(true);
			v_scan.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(Public);
			skin_2.SetActive(false);
		}
	}
	public virtual void Main(){
	}
}
