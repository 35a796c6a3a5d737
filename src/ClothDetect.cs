/*
 * Sewing ends when the SewTimer on text reaches zero or when this object touches a clamp; either
 * path stops the needle animation, and 1.2 s later Delay records progress and shows next.
 */
using UnityEngine;

public class ClothDetect : MonoBehaviour {

	public GameObject needle;
	public GameObject next;
	bool check = true;
	public GameObject text;

	void Update(){
		if (text.GetComponent<SewTimer> ().temp <= 0 && check) {
			needle.GetComponent<Animator> ().SetTrigger ("Stop");
			Invoke ("Delay", 1.2f);
			// Update runs every frame, so check keeps the timeout branch from firing more than
			// once.
			check = false;
		}
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "clamp")
        {

			needle.GetComponent<Animator> ().SetTrigger ("Stop");
			text.GetComponent<SewTimer> ().stopTimer = true;
            Invoke("Delay", 1.2f);
			
        }
    }

	void Delay(){
		GamePref.previousLevel = 3;
		Destroy (GetComponent<AudioSource> ());
		Destroy (GetComponent<MoveInTwo> ());
		next.SetActive (true);
	}
}
