/*
 * While the mouse drags the object, the object follows the cursor in world space, shifted by a
 * fixed offset.
 */
using UnityEngine;

public class DragItem : MonoBehaviour {

	void FixedUpdate()
	{

	}


	void OnMouseDrag()
	{
		Vector2 offset = new Vector2 (-0.1f , 0.7f);

		// A depth of 10 sets how far in front of the main camera the screen point is placed.
		Vector3 mousePos = new Vector3 (Input.mousePosition.x , Input.mousePosition.y , 10);
		Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
		
		transform.position = objPos + (Vector3)offset ;

		
	}
}
