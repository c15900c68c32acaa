using UnityEngine;
using DG.Tweening;

/*
  This is the effect behind the credits. It's actually a shader,
  that gets offset by this;  So many lines of code, so little
  actual effect.  Hard to see in the gif, but it looks pretty 
  good in actuality on the device. I haven't looked at it in 
  the emulator screenshot yet.
*/
public class TvWhiteNoise : MonoBehaviour
{
	Vector2 newOffset; //offset of before, random, how drastically to nudge
	float maxChange = 0.2f;
	float minDelay = 0.05f; // delay for the next change
	float maxDelay = 0.1f;

	void Start ()
	{
		newOffset = GetComponent<Renderer>().material.GetTextureOffset ("_MainTex");
		ShakeOffset();
	}

	void ShakeOffset()
	{
		newOffset.x = Random.Range(newOffset.x - maxChange, newOffset.x + maxChange);
		newOffset.y = Random.Range(newOffset.y - maxChange, newOffset.y + maxChange);

		GetComponent<Renderer> ().material.DOOffset (newOffset, 0.05f);
		DOVirtual.DelayedCall(Random.Range(minDelay,maxDelay),ShakeOffset).SetId(this);
	}

	void OnDestroy()
	{
		DOTween.Kill(this);
	}

}
