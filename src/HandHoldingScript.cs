/*
 * Each physics step moves the object toward the Position target at speed units per second; on
 * arrival the object jumps back to its start point, so the motion repeats.
 */
using UnityEngine;
using System.Collections;

public class HandHoldingScript : MonoBehaviour {

	public GameObject Position;
	public Vector3 spawn ;
	public float speed = 1f;
	
	void Start () {
		
		spawn = transform.position;

		
	}
	void FixedUpdate () {

		
		

		if (transform.position  != Position.transform.position) {

			// MoveTowards works in two dimensions, so the object's z becomes 0 on each step.
			transform.position = Vector2.MoveTowards (transform.position, Position.transform.position, speed * Time.deltaTime);
	
		}
		else
		{
			transform.position = spawn;
		}
	}


	IEnumerator waitForDelete()
	{
		yield return new WaitForSeconds(1.2f);

	}

}
