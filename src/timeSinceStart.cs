using UnityEngine;

public class timeSinceStart : MonoBehaviour {
	public static float SinceTime;
	
	// Update is called once per frame
	void LateUpdate () {
		// Copied in LateUpdate so other scripts read one shared clock value per frame.
		SinceTime = Time.time;
	}
}
