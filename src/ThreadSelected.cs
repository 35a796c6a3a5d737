/*
 * Clicking copies this object's sprite onto Target, plays the click sound, removes the object
 * named threadHand and reveals next.
 */
using UnityEngine;

public class ThreadSelected : MonoBehaviour {

	public GameObject Target;
	public GameObject next;

	void OnMouseDown(){
		GameObject.Find ("ClickButton").GetComponent<AudioSource> ().Play ();
		Target.GetComponent<SpriteRenderer> ().sprite = gameObject.GetComponent<SpriteRenderer> ().sprite;
		try{
			Destroy(GameObject.Find("threadHand"));
		}catch(System.Exception e){}
		next.SetActive (true);
	}
}
