/*
 * Each splash the iron touches is destroyed and counted. The third enables next's collider and
 * animator, and two seconds later spawns Perfect and removes bPress and this object's parent.
 */
using UnityEngine;
using System.Collections;

public class IronDetect : MonoBehaviour {

	int checkCount;
	public GameObject next;
	public GameObject bPress;

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "splash") {
            // Skipping Play while the sound is running stops quick successive splashes from
            // restarting it.
            if (!GetComponent<AudioSource>().isPlaying){
                GetComponent<AudioSource>().Play();
            }
            
			Destroy (other.gameObject); 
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
	}

	IEnumerator Dest() {
		yield return new WaitForSeconds(2f);
		Instantiate(Resources.Load("Perfect"));
		Destroy(bPress);
		Destroy(transform.parent.gameObject);
	}
}
