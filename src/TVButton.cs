using UnityEngine;
using DG.Tweening;

/*
  This calls TV_Switch, which uses tweens to move different parts of the
  tv down to give the effect of a power off, so, when it's done, it tweens them
  up to look like a power on, while turning on the credits.
*/
[RequireComponent(typeof(Basebutton))]
public class TVButton : MonoBehaviour, ButtonInterface
{
	// bool set to prevent more than one from calling the scrolling,
	// unneeded, but works fine
	bool creditsRolling;

	// whitenoise that overlays the credits, positions to move down
	public Transform whiteNoise;
	Vector3 whiteNoiseStartPos;
	Vector3 whiteNoiseAwayPos;

	public ScrollCredits credits; //the script attached to the unlit mesh of the credits
	float creditDuration = 25; // how long to scroll them for

	public void f_PressButton() {
		f_Rollcredits();
	}

	void Start() {
		whiteNoiseStartPos = whiteNoise.transform.localPosition;
		whiteNoiseAwayPos = whiteNoiseStartPos;
		whiteNoiseAwayPos.y -= 0.02f;
	}
	

	/// <summary>
	/// This is a small wrapper to tell the credits to scroll.
	/// To make it more dramatic, it moves the whitenoise script way below so
	/// the scrolling has a nice little effect at first
	/// </summary>
	public void f_Rollcredits() {
		if (!creditsRolling) {
			creditsRolling = true;
			whiteNoise.localPosition = whiteNoiseAwayPos;
			credits.StartScrolling(creditDuration);
			DOVirtual.DelayedCall(creditDuration,ResetCredits);
		}
	}

	void ResetCredits()
	{
		creditsRolling = false;
		whiteNoise.localPosition = whiteNoiseStartPos;
	}
}
