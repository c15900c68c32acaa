using UnityEngine;
using DG.Tweening;
/*
  The credits are a single image, cutoff to the size of the TV screen
  to do this, the renderer has to be offset. This is the script that
  does this translation
*/
public class ScrollCredits : MonoBehaviour {
	Vector2 startOffset; // start position
	Vector2 endOffset = new Vector2(0,-0.25f); // end position
	float scrollDuration; // time to scroll
	

	// Use this for initialization
	void Start () {
		startOffset = GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
	}
	
	/// <summary>
	/// start has to originally be set, incase this is called from another
	/// spot. The actual scrolling occurs in the tween. It will reset itself
	/// when it's ended
	/// </summary>
	/// <param name="dur">Dur.</param>
	public void StartScrolling(float dur)
	{
		ResetOffset();
		scrollDuration = dur;
		GetComponent<Renderer>().material.DOOffset(endOffset,"_MainTex",scrollDuration).OnComplete(ResetOffset).SetEase(Ease.Linear);

	}
	
	void ResetOffset()
	{
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex",startOffset);
	}
}
