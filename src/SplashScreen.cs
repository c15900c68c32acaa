/*
 * Fades a logo in from transparent, holds it, fades it out, then loads the scene at build index 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


public class SplashScreen : MonoBehaviour {

	public Image img_Logo;
	public float f_fadeIntime = 1.5f;
	public float f_fadeOutTime = 1.5f;

	void Awake(){
		img_Logo.color = new Color(1f,1f,1f,0f);
	}
	void Start () {

		StartCoroutine (c_FadeSplash ());

	}

	IEnumerator c_FadeSplash(){
		img_Logo.DOFade (1f, f_fadeIntime);
		// The wait includes the fade-in, so with the defaults the logo stays fully opaque for 1.5
		// seconds.
		yield return new WaitForSeconds (3);
		img_Logo.DOFade (0f, f_fadeOutTime);
		yield return new WaitForSeconds(f_fadeOutTime);
		SceneManager.LoadScene(2);

	}
}
