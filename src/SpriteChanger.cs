using UnityEngine;

public class SpriteChanger : MonoBehaviour {

	public Sprite[] sp;

	void Start(){
		// The order of sp must follow the colour ids set in ColorChoose.
		GetComponent<SpriteRenderer> ().sprite = sp [GamePref.choosenClothColor];
	}

}
