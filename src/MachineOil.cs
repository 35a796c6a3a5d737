/*
 * The first drag starts the oiling animation and hides Hand. The next Update schedules the sound
 * at each of the three times in timer, and after 7.8 s Del enables the Nalkiyan colliders, shows
 * threadHand and destroys this object.
 */
using UnityEngine;

public class MachineOil : MonoBehaviour {

	public float[] timer;
	public bool playTime;
	int i;
	public GameObject Hand;
	public GameObject threadHand;
	public GameObject[] Nalkiyan;

	void OnMouseDrag(){
		// i only goes from 0 to 1, so later drags do nothing.
		if (i == 0) {
			GetComponent<Animator> ().SetTrigger ("Oiling");
			Hand.SetActive (false);
			playTime = true;
			i++;
		}
	}

	void Update(){
		if (playTime) {
			playTime = false;
			Invoke ("PlayMusic", timer [0]);
			Invoke ("PlayMusic", timer [1]);
			Invoke ("PlayMusic", timer [2]);
			Invoke ("Del", 7.8f);
		}
	}

	void PlayMusic(){
		GetComponent<AudioSource> ().Play ();
	}

	void Del(){
		for (int i = 0; i < Nalkiyan.Length; i++) {
			Nalkiyan [i].gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		}
		threadHand.SetActive (true);
		Destroy (gameObject);
	}
}
