using UnityEngine;

/// <summary>
/// Each tree adds one to the saved count when it starts. Any hit clears that count and adds one
/// tree kill, per hit.
/// </summary>
public class TreeSaviourChecker : HFX_AbstractEffect {

	void Start () {
		Achievements.Instance.treeSavedThisRound ++;
	}

	public override void Hit (float damage, Vector3 hitPos)
	{
		Achievements.Instance.treeSavedThisRound = 0;
		Achievements.Instance.treesKilledThisRound ++;
	}

	public override void Reset ()
	{
		
	}
	public override void Stop()
	{
		
	}
}
