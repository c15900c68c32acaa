using UnityEngine;
using DG.Tweening;

/// <summary>
/// Plays one of the animations on hit and rewinds it from the start if it has been played before already
/// </summary>
public class HFX_Tween : HFX_AbstractEffect
{
	public string id;
	
	DOTweenAnimation[] animations;
    public bool onlyDuringGame = false;
	
	/// <summary>
	/// Every DOTweenAnimation on this object whose id matches is played, so several may share one
	/// id.
	/// </summary>
	void Start()
	{
		animations = GetComponents<DOTweenAnimation>();
	}
	
	public override void Hit(float damage, Vector3 hitPos)
	{
        // With onlyDuringGame set, hits outside a running game are ignored.
        if (onlyDuringGame == true)
            if (!GameController.getInstance().IsGameRunning)
                return;

        foreach(DOTweenAnimation ani in animations)
		{
			if(ani.id == id)
			{
				// Rewinding first restarts a tween that has already played instead of leaving it
				// at its end.
				ani.DORewind();
				ani.DOPlay();
			}
		}
	}
	
	public override void Stop()
	{
	}
	
	public override void Reset()
	{
	}
}
