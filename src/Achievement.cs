/*
 * Holds one medal entry: its unlock threshold, its title and its description. The medal starts
 * hidden and is shown either quietly at start or with a particle burst after an unlock.
 * Achievements uses s_title as the PlayerPrefs key that stores progress.
 */
using UnityEngine;

public class Achievement : MonoBehaviour {

	public int i_unlockTreshold;
	public GameObject obj_medal;

	public string s_title = "Empty";
	public string s_description = "Empty";

	void Awake () {
		if (obj_medal != null) {
			obj_medal.SetActive (false);
		} else {
			Logger.Log ("Medal object on achievement object could not be found.");
		}
	}

	public void f_UnlockmedalAtStart(){
		if (obj_medal != null) {
			obj_medal.SetActive (true);
		} else {
			Logger.Log ("Medal object on achievement object could not be found.");
		}
	}

	public void f_UnlockMedalAfterAchievement(){
		// The activeInHierarchy check keeps the particle burst from replaying on a medal that is
		// already shown.
		if (obj_medal != null && obj_medal.activeInHierarchy == false) {
			obj_medal.SetActive (true);
			obj_medal.transform.GetComponentInChildren<ParticleSystem> ().Play ();
		} else {
			Logger.Log ("Medal object on achievement object could not be found.");
		}
	}
}
