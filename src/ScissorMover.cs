/*
 * Each drag starts one of the four cuts, Push0 to Push3. After that cut's time_Array delay, Delay
 * plays the matching corner animation, hides its line and stops the sound. Half a second after the
 * last cut's delay, Dest shows next, sets previousLevel to 2 and destroys the parent.
 */
using System.Collections;
using UnityEngine;

public class ScissorMover : MonoBehaviour {
	private Animator anim;
	public GameObject[] cornors; 
	public GameObject[] Lines; 
	public float[] time_Array;

	public GameObject next;

	public GameObject scissor_Sp;

	/// <summary>
	/// i has already been incremented when Delay resumes, so Delay reads i - 1; canCut keeps i from
	/// moving again until that cut finishes.
	/// </summary>
	int i;
	bool canCut = true;

	void Start(){
		anim = GetComponent<Animator>();
	}

	void OnMouseDrag(){ 
		// canCut blocks a new cut until Delay has finished the current one, and four cuts are all.
		if (canCut && i < 4) {
			canCut = false;
			anim.SetTrigger ("Push" + i);
			StartCoroutine (Delay (time_Array [i]));
			scissor_Sp.GetComponent<Animator> ().SetBool ("StartCutting", true);
			GetComponent<AudioSource> ().Play ();
			i++;

			if (i == 4) {
				// For example, with time_Array[3] = 1.2 the stage ends 1.7 s after the fourth cut
				// starts.
				StartCoroutine(Dest(time_Array[i - 1] + 0.5f));
			}
		}
	}

	IEnumerator Delay(float timer){
		yield return new WaitForSeconds(timer);
		cornors[i - 1].GetComponent<Animation>().Play();
		Lines [i - 1].GetComponent<SpriteRenderer> ().enabled = false;
		scissor_Sp.GetComponent<Animator> ().SetBool ("StartCutting", false);
		GetComponent<AudioSource> ().Stop ();
		canCut = true;
	}

	IEnumerator Dest(float timer) {
		yield return new WaitForSeconds(timer);
		Instantiate(Resources.Load("Perfect"));
		next.SetActive (true);
		GamePref.previousLevel = 2;
		Destroy(transform.parent.gameObject);
	}


}
