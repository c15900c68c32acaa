/*
 * Drives a loading ring through the sprite material's "_Angle" shader value. Load kills any
 * running tween, tweens progress to 1 over duration, then fades the material's alpha to zero in
 * half a second. UnLoad tweens progress back to 0. Start must cache the material before drawing
 * works.
 */
using UnityEngine;

using DG.Tweening;

public class CircleLoader : MonoBehaviour {
  float _progress;
  public float progress{
    get { return _progress; }
    set {
      _progress = value;
      Draw();
    }
  }
  public float duration = 2;
    public Ease ease = Ease.Linear;
    Material material;

    Color color;

  void Start () {
    material = GetComponent<SpriteRenderer>().material;
    color = material.color;
  }


    public void Load ()
    {
        if (tween != null) tween.Kill();
        // Restores the color saved in Start, undoing an earlier fade-out.
        material.color = color;
        tween = DOTween.To(() => progress, x => progress = x, 1, duration)
            .SetEase(ease)
            .OnComplete(FinishLoad);
    }

    void FinishLoad ()
    {
        var endColor = color;
        endColor.a = 0;
        material.DOColor(endColor, 0.5f);
    }

    Tween tween;
    public void UnLoad()
    {
        if (tween != null) tween.Kill();
        tween = DOTween.To(() => progress, x => progress = x, 0, 0.5f)
            .SetEase(ease);
    }

    void Draw(){
    if (material == null) return;
    material.SetFloat ("_Angle", Angle());
  }

  float Angle(){
    // Maps progress 0..1 onto -π..π, so 0.5 gives 0.
    return - Mathf.PI + (progress)*Mathf.PI*2;
  }

  void cb(float x)
  {
      progress = x;
  }
    void cc(float x)
    {
        progress = x;
    }



}
