/*
 * Forwards to Unity's log only when DeviceSetup enables LogStrings.
 */
using UnityEngine;

public class Logger : MonoBehaviour {

	public static void Log(string _logString){
		if (DeviceSetup.Instance.LogStrings) {
			Debug.Log (_logString);
		}
	}

	public static void LogError(string _logString){
		if (DeviceSetup.Instance.LogStrings) {
			Debug.LogError (_logString);
		}
	}
}
