/*
 * When the game controller raises its start event, starts the countdown on every digit listed in
 * digits.
 */
using UnityEngine;
using DG.Tweening;

public class Clock : MonoBehaviour
{
	public ClockAnimation[] digits = new ClockAnimation[3];
	// Use this for initialization
	void Start ()
	{
		GameController.getInstance().onStartGame += StartClock;
	}

	public void StartClock()
	{
		foreach(ClockAnimation c in digits)
			c.StartCountdown();
	}
}
