/*
 * Destroys its own game object timer seconds after it starts, 2.6 seconds by default.
 */
using UnityEngine;
using System.Collections;

public class PerfectDestroy : MonoBehaviour {

	public float timer = 2.6f;
	
	void Start () {


		StartCoroutine (Del ());

	}

	IEnumerator Del()
	{
		yield return new WaitForSeconds (timer);
		Destroy (this.gameObject);
	}

}
