/*
 * Each frame, temp is set to timer minus the seconds since the scene loaded, floored at zero. The
 * Text shows its whole part until stopTimer is set.
 */
using UnityEngine;

public class SewTimer : MonoBehaviour {

	float elapsed;
	public float temp;
	public bool stopTimer;
	public float timer = 30;

	void Start(){
		elapsed = Time.timeSinceLevelLoad;
	}

	void Update(){
		elapsed = Time.timeSinceLevelLoad;
		temp = timer - elapsed;

		if (temp < 0) {
			temp = 0;
		}

		if (!stopTimer) {
			// The cast truncates, so 17.3 seconds left shows 17.
			GetComponent<UnityEngine.UI.Text> ().text = (int)temp + "";
		}
	}
}
