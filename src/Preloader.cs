/*
 * On waking, immediately loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour {

	void Awake () {
		SceneManager.LoadScene(1);

	}
}
