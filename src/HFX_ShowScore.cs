/*
 * On each hit, shows scoreValue as a popup at this object's position and adds it to the game
 * score, both through shared singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class HFX_ShowScore : HFX_AbstractEffect
{

	public int scoreValue;

	void Start ()
	{

	}

	public override void Hit (float damage, Vector3 hitPoint)
	{
		ShowPoints.instance.Show(scoreValue, transform.position);
		GameScore.getInstance().AddToScore(scoreValue);
	}

	public override void Stop ()
	{
	}

	public override void Reset ()
	{
	}
}
