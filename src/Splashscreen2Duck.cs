/*
 * Fades the screen in from black, then waits for a Cardboard magnet pull, a Tap press or a mouse
 * click. The first of these fades to black and loads the scene at build index 3.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


public class Splashscreen2Duck : MonoBehaviour {

	public Image img_Fader;
	public bool b_startTriggered = false;
	public float f_fadeIntime = 1.5f;
	public float f_fadeOutTime = 1f;
	void Start () {
		img_Fader.color = new Color(0f,0f,0f, 1f);
		img_Fader.DOFade (0f, f_fadeIntime);
		MagnetSensor.OnCardboardTrigger += new MagnetSensor.CardboardTrigger(f_MagnetPullStart);

	}

	void OnDestroy(){
		MagnetSensor.OnCardboardTrigger -= new MagnetSensor.CardboardTrigger(f_MagnetPullStart);
	}

	void f_MagnetPullStart(){
		// After the first trigger, b_startTriggered makes later triggers do nothing, so only one
		// fade-out coroutine runs.
		if (!b_startTriggered) {
			StartCoroutine (c_FadeOut ());
			b_startTriggered = true;
		}
	}

	void Update () {
		if(Input.GetButton("Tap") || Input.GetMouseButtonDown(0)){
			if (!b_startTriggered) {
				StartCoroutine (c_FadeOut ());
				b_startTriggered = true;
			}
		}
				
	}

	IEnumerator c_FadeOut(){
		// Kills all running tweens, including an unfinished fade-in, before fading to black.
		DOTween.KillAll();
		img_Fader.DOFade (1f, f_fadeOutTime);
		yield return new WaitForSeconds (f_fadeOutTime);
		SceneManager.LoadScene(3);
	}
}
