/*
 * Each click moves both targets sideways by 0.1 units and plays this object's sound.
 */
using UnityEngine;

public class ClothController : MonoBehaviour {

	public GameObject Target;
	public GameObject Target2;

	void OnMouseDown(){
		// The tag picks the direction, so five clicks on a right-tagged object shift both targets
		// by +0.5 in x; any other tag moves nothing but still plays the sound.
		if (gameObject.tag == "left") {
			Target.transform.position = new Vector2 (Target.transform.position.x - 0.1f, Target.transform.position.y);
			Target2.transform.position = new Vector2 (Target2.transform.position.x - 0.1f, Target2.transform.position.y);
		}

		if (gameObject.tag == "right") {
			Target.transform.position = new Vector2 (Target.transform.position.x + 0.1f, Target.transform.position.y);
			Target2.transform.position = new Vector2 (Target2.transform.position.x + 0.1f, Target2.transform.position.y);
		}

		GetComponent<AudioSource> ().Play ();
	}
}
