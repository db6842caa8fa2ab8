/*
 * Shows one randomly chosen child mesh and spins the object around the world vertical axis every
 * frame.
 */
using UnityEngine;

public class csGold : MonoBehaviour {

    Transform[] totalMeshes;

    private int currentMesh = 1;
    void Start() {
        currentMesh = Random.Range(1, 4);
        totalMeshes = GetComponentsInChildren<Transform>();

        // Index 0 is this object's own transform, so only the children are hidden, and one of
        // children 1–3 stays active.
        for (var x = 1; x < totalMeshes.Length; x++) {

            totalMeshes[x].gameObject.SetActive(false);
            totalMeshes[currentMesh].gameObject.SetActive(true);
        }
    }
    void LateUpdate() {
        transform.RotateAround(Vector3.up, 5 * Time.deltaTime);
    }
}
