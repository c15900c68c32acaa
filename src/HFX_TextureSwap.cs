/*
 * Takes part in the hit effect callbacks but does nothing on hit, stop or reset, or in Start and
 * Update.
 */
using UnityEngine;

public class HFX_TextureSwap : HFX_AbstractEffect
{
	void Start()
	{
	}

	void Update()
	{
	}

    public override void Hit(float damage, Vector3 hitPoint)
    {
    }

	public override void Stop()
	{
	}

	public override void Reset()
	{
	}
}
