/*
 * Destroys its own game object timer seconds after it starts, using a coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class ArrowTimer : MonoBehaviour {


	public float timer ;

	// Use this for initialization
	void Start () {

		StartCoroutine ("Dest");

	}


	IEnumerator Dest()
	{
		yield return new WaitForSeconds (timer);
		Destroy (this.gameObject);
	}

}
