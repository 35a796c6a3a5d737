/*
 * Clicking puts this swatch's sprite on target and stores color_id, which later scenes use as a
 * sprite index; it also sets previousLevel to 1 so that LevelSelector unlocks Level2, plays praise
 * and reveals next.
 */
using UnityEngine;

public class ColorChoose : MonoBehaviour {

	public int color_id;
	public GameObject target;
	public Sprite sp;
	public GameObject next;

	void OnMouseDown(){
		target.GetComponent<SpriteRenderer> ().sprite = sp;
		GamePref.choosenClothColor = color_id;
		GamePref.previousLevel = 1;
		GameObject.Find ("Praising").GetComponent<Praiser> ().Pick_N_Play ();
		Instantiate (Resources.Load ("Selected"), target.transform.position, Quaternion.Euler (0, 180, 180));
		next.SetActive (true);
	}
}
