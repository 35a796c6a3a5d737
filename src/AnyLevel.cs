/*
 * Clicking the object plays the ClickButton sound, then loads the scene named levelname 0.6
 * seconds later.
 */
using UnityEngine;

public class AnyLevel : MonoBehaviour {

	public string levelname;

	private void OnMouseDown()
	{

		GameObject.Find ("ClickButton").GetComponent<AudioSource>().Play ();
		Invoke ("NextLevel", 0.6f);

		
	}

	void NextLevel()
	{

				
		Application.LoadLevel (levelname);
	}

	void FixedUpdate () {

		

	}
}
