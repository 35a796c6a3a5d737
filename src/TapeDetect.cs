/*
 * Handles the measuring stage, where this object hits targets named Height, Shoulder and Waist in
 * turn. Each hit snaps this object and a scale onto the target, triggers its animation, destroys
 * the target and hides the current hint hand. Delay then turns the animation off, counts the phase
 * and shows the next hand and target. After the third phase, Sizing is hidden and Color is shown.
 */
using UnityEngine;
using System.Collections;

public class TapeDetect : MonoBehaviour {

	public GameObject ScaleHori;
	public GameObject ScaleVerti;
	public GameObject HandHeight;
	public GameObject HandWaist;
	public GameObject HandShoulder;
	public GameObject nextHand;
	public GameObject ShoulderTarget;
	public GameObject WaistTarget;
	public GameObject nextTarget;
	public GameObject Sizing;
	public GameObject Color;
	/// <summary>
	/// Counts finished measurements; hands reappear only while the count is 2 or less, and a count
	/// of 3 ends the stage.
	/// </summary>
	public int phaseCounter;

	void OnTriggerEnter2D(Collider2D other){
		if (other.name == "Height") {

			ScaleVerti.transform.position = other.transform.position;

			transform.position = other.transform.position;
			transform.GetComponent<Animator> ().enabled = true;
			transform.GetComponent<Animator> ().SetTrigger ("VertiTrigg");
			ScaleVerti.SetActive (true);
			Destroy (other.gameObject);
			StartCoroutine (Delay (1.3f));
			HandHeight.SetActive (false);

			// nextTarget and nextHand tell Delay what to show once this phase ends, here the
			// shoulder target and hand.
			nextTarget = ShoulderTarget;
			nextHand = HandShoulder;

		} else if (other.name == "Shoulder") {
			ScaleHori.transform.position = other.transform.position;

			transform.position = other.transform.position;
			transform.GetComponent<Animator> ().enabled = true;
			transform.GetComponent<Animator> ().SetTrigger ("HoriTrigg");
			ScaleHori.SetActive (true);
			Destroy (other.gameObject);
			StartCoroutine (Delay (1.3f));
			// nextHand still holds HandShoulder at this point, so this hides it before pointing on
			// to the waist.
			nextHand.SetActive (false);
			nextHand = HandWaist;
			nextTarget = WaistTarget;

		} else if (other.name == "Waist") {
			ScaleHori.transform.position = other.transform.position;

			transform.position = other.transform.position;
			transform.gameObject.GetComponent<Animator> ().enabled = true;
			transform.gameObject.GetComponent<Animator> ().SetTrigger ("HoriWaistTrigg");
			ScaleHori.SetActive (true);
			HandWaist.SetActive (false);
			Destroy (other.gameObject);

			try{
				StartCoroutine (Delay (1.1f));
			}catch(System.Exception e){}
			
		} else {
		}
	}

	IEnumerator Delay(float timer){
		yield return new WaitForSeconds (timer);
		transform.gameObject.GetComponent<Animator> ().enabled = false;
		phaseCounter++;
		ScaleHori.SetActive (false);
		ScaleVerti.SetActive (false);

		yield return new WaitForSeconds (0.5f);
		// After the waist phase phaseCounter is 3, so HandWaist, still held in nextHand, is not
		// shown again.
		if (nextHand) {
			if (phaseCounter <= 2) {
				nextHand.SetActive (true);
			}
		}

		if (nextTarget) {
			nextTarget.SetActive (true);
		}

		// Height, shoulder and waist bring the count to 3; half a second later Sizing gives way to
		// Color.
		if (phaseCounter == 3) {
			yield return new WaitForSeconds (0.5f);
			Sizing.SetActive (false);
			Color.SetActive (true);
		}
			
	}
		
}
