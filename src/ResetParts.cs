/*
 * Restores the local position captured on enable whenever the object is disabled.
 */
using UnityEngine;

public class ResetParts : MonoBehaviour {
	Vector3 startPos;

	void OnEnable () {
		startPos = transform.localPosition;

	}
	void OnDisable () {
		transform.localPosition = startPos;
	}
}
