/*
 * Clicking records ChooseNumber in GamePref.choosen, plays the click sound and loads the
 * levelselect scene half a second later.
 */
using UnityEngine;

public class CharacterSelect : MonoBehaviour {

	public int ChooseNumber;

	void OnMouseDown () {
		GamePref.choosen = ChooseNumber;
		GameObject.Find ("ClickButton").GetComponent<AudioSource>().Play ();
		Invoke("NextLevel", 0.5f);
	}

	void NextLevel() {
		Application.LoadLevel ("levelselect");
	}
}
