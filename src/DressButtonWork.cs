/*
 * Each click shows sp[current] on Target and then advances current, wrapping to 0. It also sets
 * CheckBool, which _GM_DressUp counts to tell when every button has been used.
 */
using UnityEngine;

public class DressButtonWork : MonoBehaviour {

	public GameObject Target;
	public Sprite[] sp;
	public bool CheckBool;
	public int current;

	void OnMouseDown(){
		GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Praising").GetComponent<Praiser> ().Pick_N_Play ();
		CheckBool = true;
		Target.GetComponent<SpriteRenderer> ().sprite = sp [current];
		// With three sprites and current starting at 0, clicks show 0, 1, 2, then 0 again.
		if (current < sp.Length - 1) {
			current++;
		} else {
			current = 0;
		}
		Instantiate (Resources.Load ("Selected"), Target.transform.position, Quaternion.Euler (0, 180, 180));
	}

}
