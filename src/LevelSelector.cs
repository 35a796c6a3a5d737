/*
 * On start, unlocks the buttons named Level1 through Level(previousLevel+1) and animates the
 * newest one. Clicking this object dims bg, spawns the Selected effect and loads levelname after
 * timer seconds.
 */
using UnityEngine;
using System.Collections;

public class LevelSelector : MonoBehaviour {

	public string levelname;
	public float timer;

	void Start(){

		// For example, previousLevel 2 animates Level3 and gives Level1, Level2 and Level3 full
		// colour and active colliders; a negative value unlocks nothing.
		if (GamePref.previousLevel >= 0) {

			GameObject.Find ("Level" + (GamePref.previousLevel + 1) + "").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("Level" + (GamePref.previousLevel + 1) + "").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1);
			GameObject.Find ("Level" + (GamePref.previousLevel + 1) + "").GetComponent<BoxCollider2D> ().enabled = true;

			for (int i = 1; i <= GamePref.previousLevel; i++) {
				GameObject.Find ("Level" + i + "").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1);
				GameObject.Find ("Level" + i + "").GetComponent<BoxCollider2D> ().enabled = true;

			}
		}
	}

	void OnMouseDown(){
		GameObject.Find ("ClickButton").GetComponent<AudioSource>().Play ();
		GameObject.Find ("bg").GetComponent<SpriteRenderer> ().color = new Color (0.28f, 0.28f, 0.28f);
		Instantiate (Resources.Load ("Selected"), transform.position, Quaternion.Euler (0, 180, 180));
		// Removing the collider keeps further clicks from starting a second load during the wait.
		Destroy (gameObject.GetComponent<BoxCollider2D> ());
		StartCoroutine ("Delay");
	}

	IEnumerator Delay(){
		yield return new WaitForSeconds (timer);
		Application.LoadLevel (levelname);
	}
}
