/*
 * Pauses the editor while Space is held, if enabled.
 */
using UnityEngine;

public class DebuggerScript : MonoBehaviour {

	public bool b_PausePlayerOnSpacebar;

	void Update () {
		if (b_PausePlayerOnSpacebar && Input.GetKey (KeyCode.Space)) {
			Debug.Break ();
			Logger.Log ("Pausing Player");
		}
	}
}
