/*
 * Touching a hidden splash moves the parent beside it, reveals the splash, triggers DoSpray and
 * the sound, and removes the parent's DragItem for one second. The third splash enables next's
 * collider and animator; half a second later Dest spawns Perfect and destroys the parent.
 */
using UnityEngine;
using System.Collections;

public class SprayDetect : MonoBehaviour {

	int checkCount;
	public GameObject next;

	void OnTriggerEnter2D(Collider2D other){
		// A splash already sprayed shows its sprite and is not counted again.
		if (other.gameObject.tag == "splash" && !other.GetComponent<SpriteRenderer> ().enabled) {
			GetComponent<AudioSource> ().Play ();
            // The parent lands 0.8 left of and 1 below the splash, so a splash at (2, 3) puts it
            // at (1.2, 2).
            transform.parent.position = new Vector2(other.transform.position.x - 0.8f, other.transform.position.y - 1f);
            other.GetComponent<SpriteRenderer> ().enabled = true;
			transform.parent.gameObject.GetComponent<Animator> ().SetTrigger ("DoSpray");
			Destroy (transform.parent.gameObject.GetComponent<DragItem> ());
			StartCoroutine (Delay ());
            checkCount++;
			if (checkCount == 3) {
				next.GetComponent<BoxCollider2D> ().enabled = true;
				next.GetComponent<Animator> ().enabled = true;
				StartCoroutine (Dest ());
			}
		}
	}

	IEnumerator Delay(){
		yield return new WaitForSeconds (1f);
		transform.parent.gameObject.GetComponent<Animator> ().ResetTrigger ("DoSpray");
		transform.parent.gameObject.AddComponent<DragItem> ();
	}

	IEnumerator Dest() {
		yield return new WaitForSeconds(0.5f);
		Instantiate(Resources.Load("Perfect"));
		Destroy(transform.parent.gameObject);
	}
}
