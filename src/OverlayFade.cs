/*
 * Drives a full-view fade material that fades in at start. FadeOut turns the renderer on before
 * raising the alpha, and FadeIn turns it off once the alpha reaches zero.
 */
using UnityEngine;
using DG.Tweening;

public class OverlayFade : MonoBehaviour {

	public static OverlayFade getInstance(){return _instance;}
	private static OverlayFade _instance;

	private Material fadeMat;
	private float fadeTime = 1.5f;

	void Awake(){
		_instance = this;
	}

	void Start () {
		fadeMat = GetComponent<Renderer> ().material;
		FadeIn ();
	}

	/// <summary>
	/// Lets callers wait for a fade to finish.
	/// </summary>
	public float GetFadeTime(){
		return fadeTime;
	}

	public void FadeOut(){
		GetComponent<Renderer> ().enabled = true;
		fadeMat.DOFade (1f, "_Color", fadeTime).SetEase (Ease.OutExpo);
	}

	public void FadeIn(){
		fadeMat.DOFade (0f, "_Color", fadeTime).OnComplete (DisableRenderer);
	}

	void DisableRenderer(){
		GetComponent<Renderer> ().enabled = false;
	}
}
