/*
 * While the reticle target is locked, enlarges the reticle and fills a circular loader linearly
 * over loadDuration, then raises OnLoadComplete. Losing the lock cancels the fill and restores the
 * loader and reticle.
 */
using UnityEngine;
using DG.Tweening;

public class ReticleTargetLoader : MonoBehaviour {

	public delegate void OnLoadDelegate ();

	public OnLoadDelegate OnLoadComplete;

	public ReticleTarget retTarget;
	public Reticle reticle;
	public float lockedScaleFactor = 2;
	public float loadDuration = 1;

	private float _baseReticleScaleFactor;

	public CircleLoader loader;

	private Tweener loadTween;

	void Start () {
		_baseReticleScaleFactor = reticle.scaleFactor;
		retTarget.OnTargetLockedChange += OnTargetLockChange;
		loader.progress = 0;
	}

    void OnTargetLockChange(bool locked) {
        Logger.Log("targetLockChanged : " + locked);
		if (locked) {
			reticle.scaleFactor = _baseReticleScaleFactor * lockedScaleFactor;
			loadTween = DOTween.To( ()=> {return loader.progress;}, x=> loader.progress = x, 1f, loadDuration).SetEase(Ease.Linear).OnComplete(HandleLoadComplete);
		} else {
			// Kill(false) stops the tween without running OnComplete, so an interrupted load never
			// fires OnLoadComplete.
			if(loadTween != null) {loadTween.Kill(false);}
			loader.progress = 0;
			reticle.scaleFactor = _baseReticleScaleFactor;
		}
	}

	void HandleLoadComplete() {
        if(OnLoadComplete != null) {
            OnLoadComplete();
        }
	}
}
