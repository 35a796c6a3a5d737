/*
 * Pick_N_Play shows a random sprite on a random MoveIns object and plays the clip with the same
 * index as that sprite. After 0.8 seconds the object is hidden and moved back to where it was, and
 * pickLock makes calls during that time do nothing.
 */
using UnityEngine;
using System.Collections;

public class Praiser : MonoBehaviour {


	public GameObject[] MoveIns;
	public Sprite[] sp;
	public AudioClip[] clips;

	public bool pickLock = true;

	private Vector3 currentSpawn;

	public void Pick_N_Play()
	{

		if(pickLock)
		{



		pickLock = false;


		int randCorner = Random.Range (0 , MoveIns.Length);



		// The sprite index also chooses the clip, so clips needs at least as many entries as sp.
		int randSprite = Random.Range (0 , sp.Length);

		MoveIns [randCorner].GetComponent<SpriteRenderer> ().sprite = sp[randSprite];

		// Reset puts the object back at this position.
		currentSpawn = MoveIns [randCorner].transform.position;

		MoveIns [randCorner].SetActive (true);


		GetComponent<AudioSource> ().clip = clips [randSprite];
		GetComponent<AudioSource> ().Play ();


		StartCoroutine (Reset (randCorner));

		}
		



	}

	IEnumerator Reset(int randCorner)
	{
		yield return new WaitForSeconds(0.8f);
		MoveIns [randCorner].SetActive (false);
		MoveIns [randCorner].transform.position = currentSpawn;


		pickLock = true;

	}
}
