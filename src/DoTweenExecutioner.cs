/*
 * Kills every DOTween tween, without completing it, when this object is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class DoTweenExecutioner : MonoBehaviour {

    void OnDestroy()
    {
        DOTween.KillAll(false);
    }

}
