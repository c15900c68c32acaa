/*
 * Turns one clock digit by degreesChange, added to its current rotation, each time a chained
 * delayed call fires, until maxFires turns have run.
 */
using UnityEngine;
using DG.Tweening;

public class ClockAnimation : MonoBehaviour
{
	public int degreesChange = 36;
	public float fireEvery;
	public int maxFires = 1;
	public bool fireFirstSec;
	Vector3 digitRot;
	// Use this for initialization
	void Start ()
	{
		digitRot = new Vector3(0,0,-degreesChange);
	}

	public void StartCountdown()
	{
		if(fireFirstSec)
			DOVirtual.DelayedCall(1,ChangeDigit);
		else
			DOVirtual.DelayedCall(fireEvery,ChangeDigit);
	}

	void ChangeDigit()
	{
		// With maxFires at 1 the digit turns once and no further call is scheduled.
		maxFires --;
		transform.DOLocalRotate(digitRot,0.4f,RotateMode.LocalAxisAdd).SetEase(Ease.InExpo);
		if(maxFires > 0)
		{
			DOVirtual.DelayedCall(fireEvery,ChangeDigit);
		}
	}

}
