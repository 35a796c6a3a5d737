/*
 * At start, sets the hair and dress sprites from earlier choices. Each frame it counts the Buttons
 * whose DressButtonWork has been clicked, and once all of them have, shows Home a single time.
 */
using UnityEngine;

public class _GM_DressUp : MonoBehaviour {

	public GameObject Hair;
	public GameObject DressColor;
    public Sprite sp1;
    public Sprite sp2;
    public Sprite[] colorCode;
	public GameObject[] Buttons;
	public bool AllPhaseDone;

	public GameObject Home;

	void Start(){
        // A choice other than 1 or 2 keeps the hair sprite already set in the scene.
        if (GamePref.choosen == 1)
        {
            Hair.GetComponent<SpriteRenderer>().sprite = sp1;
        }

        if (GamePref.choosen == 2)
        {
            Hair.GetComponent<SpriteRenderer>().sprite = sp2;
        }

		// The loop amounts to colorCode[choosenClothColor]; a value outside the array leaves the
		// dress sprite unchanged.
		for (int i = 0; i < colorCode.Length; i++) {
            if (GamePref.choosenClothColor == i)
            {
                DressColor.GetComponent<SpriteRenderer> ().sprite = colorCode [i];
            }
		}
	}

	void Update(){
		int doneCount = 0;
		for (int i = 0; i < Buttons.Length; i++) {
			if (Buttons [i].GetComponent<DressButtonWork> ().CheckBool) {
				doneCount++;
			}
		}
		if (doneCount == Buttons.Length && AllPhaseDone == false) {
			AllPhaseDone = true;
			Home.SetActive (true);
		}
	}

}
