using UnityEngine;

public class morefun : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	void  OnMouseUp(){	
		
		
		// Both buttons share this script and branch on object name, so renaming one disables its
		// link.
		if(gameObject.name == "rate-btn")
		{
						
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
			
			
		}
		
		if(gameObject.name == "fun-btn")
		{
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}
		
	}
}
