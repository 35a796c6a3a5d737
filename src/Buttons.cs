/*
 * Clicking plays the shared click sound, reveals the next phase and its target, and disables this
 * button's animation and collider.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	public GameObject Phase;
	public GameObject Phase_Target;
	public GameObject HandHolding;
	public GameObject ToDestroy;

	void OnMouseDown(){
		GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
		Phase.SetActive (true);
		Phase_Target.SetActive (true);
		GetComponent<Animator> ().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = false;
		try{
			// Either optional object may be unassigned; each try lets the rest of the click still
			// run.
			HandHolding.SetActive (true);
		}catch(System.Exception e){}
		try{
			ToDestroy.SetActive (false);
		}catch(System.Exception e){}
	}

}
