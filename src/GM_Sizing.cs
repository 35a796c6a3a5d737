/*
 * At start, sets the hair and dress sprites from the chosen character: index 0 for character 1,
 * and index 1 for any other value.
 */
using UnityEngine;

public class GM_Sizing : MonoBehaviour {

	public GameObject Hair;
	public GameObject Dress;
	public Sprite[] hair;
	public Sprite[] dress;

	void Start(){
		if (GamePref.choosen == 1) {
			Hair.GetComponent<SpriteRenderer> ().sprite = hair [0];
			Dress.GetComponent<SpriteRenderer> ().sprite = dress [0];
		} else {
			Hair.GetComponent<SpriteRenderer> ().sprite = hair [1];
			Dress.GetComponent<SpriteRenderer> ().sprite = dress [1];
		}
	}
}
