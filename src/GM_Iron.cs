/*
 * At scene start, GamePref.choosenClothColor picks the sprites for the finished cloth, the
 * before-press and after-press pieces, and one of five corner sets, which is copied onto cornors.
 */
using UnityEngine;

public class GM_Iron : MonoBehaviour {

	public GameObject bpress_gameobject;
	public GameObject apress_gameobject;
	public GameObject final_dress;
	/// <summary>
	/// The loops below index cornors by the chosen set's length, so no corner set may hold more
	/// sprites than cornors has.
	/// </summary>
	public GameObject[] cornors = new GameObject[4];

	public Sprite[] bpress;
	public Sprite[] apress;
	public Sprite[] finishedCloth;
	public Sprite[] Dark_Blue_Corners;
	public Sprite[] Green_Corners;
	public Sprite[] Light_Blue_Corners;
	public Sprite[] Pink_Corners;
	public Sprite[] Brown_Corners;


	void Start(){

		// choosenClothColor must be a valid index into all three arrays; for example, 3 takes
		// element 3 of each.
		final_dress.GetComponent<SpriteRenderer> ().sprite = finishedCloth [GamePref.choosenClothColor];
		bpress_gameobject.GetComponent<SpriteRenderer> ().sprite = bpress [GamePref.choosenClothColor];
		apress_gameobject.GetComponent<SpriteRenderer> ().sprite = apress [GamePref.choosenClothColor];


		// Values 0 to 4 select dark blue, green, light blue, pink and brown in turn; any other
		// value leaves the corner sprites as they are.
		if (GamePref.choosenClothColor == 0) {
			for (int i = 0; i < Dark_Blue_Corners.Length; i++) {
				cornors [i].GetComponent<SpriteRenderer> ().sprite = Dark_Blue_Corners [i];
			}
		} 

		if (GamePref.choosenClothColor == 1) {
			for (int i = 0; i < Green_Corners.Length; i++) {
				cornors [i].GetComponent<SpriteRenderer> ().sprite = Green_Corners [i];
			}
		}

		if (GamePref.choosenClothColor == 2) {
			for (int i = 0; i < Light_Blue_Corners.Length; i++) {
				cornors [i].GetComponent<SpriteRenderer> ().sprite = Light_Blue_Corners [i];
			}
		}

		if (GamePref.choosenClothColor == 3) {
			for (int i = 0; i < Pink_Corners.Length; i++) {
				cornors [i].GetComponent<SpriteRenderer> ().sprite = Pink_Corners [i];
			}
		}

		if (GamePref.choosenClothColor == 4) {
			for (int i = 0; i < Brown_Corners.Length; i++) {
				cornors [i].GetComponent<SpriteRenderer> ().sprite = Brown_Corners [i];
			}
		}
	}


}
