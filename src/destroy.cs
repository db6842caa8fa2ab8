using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the whole object half a second after it starts, so each spawned instance cleans
		// itself up.
		Destroy (gameObject, 0.5f);
	}
}
