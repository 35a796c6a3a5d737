/*
 * Clicking destroys the object named Music, plays the ClickButton sound, and then loads levelName
 * half a second later.
 */
using UnityEngine;

public class BackHome : MonoBehaviour {

	public string levelName;

	private void OnMouseDown()
	{

		try
		{
			Destroy (GameObject.Find("Music"));
			
		}
		
		catch(System.Exception ee)
		{
			
		}


		GameObject.Find ("ClickButton").GetComponent<AudioSource>().Play ();
		// The click sound plays for half a second before the new scene loads.
		Invoke ("NextLevel", 0.5f);

		
	}

	void NextLevel()
	{
		Application.LoadLevel (levelName);
	}
}
