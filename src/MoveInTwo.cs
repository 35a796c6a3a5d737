/*
 * Each physics step slides the object toward the Position target at speed world units per second,
 * and the movement stops once it gets there.
 */
using UnityEngine;
using System.Collections;

public class MoveInTwo : MonoBehaviour {

	public GameObject Position;
	public float speed = 1f;

	void FixedUpdate () {




		if (transform.position  != Position.transform.position) {
			
			// MoveTowards never overshoots, so the positions end up equal and the check stops any
			// further movement.
			transform.position = Vector2.MoveTowards (transform.position, Position.transform.position, speed * Time.deltaTime);
			
		}

	}

	IEnumerator waitForDelete()
	{
		yield return new WaitForSeconds(1.2f);
		
	}
}
