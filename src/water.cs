/*
 * Scrolls the material's texture offset by speedDirection each frame, not per second.
 */
using UnityEngine;

public class water : MonoBehaviour {
    public Vector2 speedDirection;
	void Start () {
	
	}
	
	void LateUpdate () {
        renderer.material.mainTextureOffset += speedDirection;

	}
}
