/*
 * Fades an instruction image and text in from transparent, then loads scene
 * i_NextSceneNumberToLoad. This happens either after a fixed wait, or earlier when the player
 * pulls the Cardboard magnet, presses Tap or clicks. Both paths fade the content out over
 * f_fadeOutTime before loading. b_startTriggered lets the player start only one early fade-out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Instruction : MonoBehaviour {
	public Image img_cardboard;
	public Text txt_instructionText;
	public int i_NextSceneNumberToLoad;
	bool b_startTriggered = false;
	public float f_fadeInTime = 1f;
	public float f_fadeOutTime = 1f;


	void Awake(){
		img_cardboard.color = new Color(1f,1f,1f,0f);
		txt_instructionText.color = new Color(1f,1f,1f,0f);
	}
	void Start () {
		StartCoroutine(c_FadeSplash());
		MagnetSensor.OnCardboardTrigger += new MagnetSensor.CardboardTrigger(f_MagnetPullStart);

	}

	void OnDestroy(){
		MagnetSensor.OnCardboardTrigger -= new MagnetSensor.CardboardTrigger(f_MagnetPullStart);
	}

	void f_MagnetPullStart(){
		if (!b_startTriggered) {
			StartCoroutine (c_FadeOut ());
			b_startTriggered = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButton("Tap") || Input.GetMouseButtonDown(0)){
			if (!b_startTriggered) {
				StartCoroutine (c_FadeOut ());
				b_startTriggered = true;
			}
		}


	}

	IEnumerator c_FadeOut(){
		// Stops the fade-in if it is still running, so the two fades do not both change the alpha.
		DOTween.KillAll();
		img_cardboard.DOFade (0f, f_fadeOutTime);
		txt_instructionText.DOFade (0f, f_fadeOutTime);
		yield return new WaitForSeconds(f_fadeOutTime);
		SceneManager.LoadScene(i_NextSceneNumberToLoad);
	}

	IEnumerator c_FadeSplash(){
		img_cardboard.DOFade (1f, f_fadeInTime);
		txt_instructionText.DOFade (1f, f_fadeInTime);
		// The eight-second wait counts from the start of the fade-in, so with the default 1 s fade
		// the content is fully shown for 7 s.
		yield return new WaitForSeconds (8);
		img_cardboard.DOFade (0f, f_fadeOutTime);
		txt_instructionText.DOFade (0f, f_fadeOutTime);
		yield return new WaitForSeconds(f_fadeOutTime);
		SceneManager.LoadScene(i_NextSceneNumberToLoad);
	}


}
