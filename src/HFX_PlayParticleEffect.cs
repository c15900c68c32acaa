/*
 * Plays the assigned ParticleSystem on every hit. Stop and Reset do nothing, so the system runs
 * until its own settings end it.
 */
using UnityEngine;

#region Classes
/// <summary>
/// Particle Systems
/// </summary>
public class HFX_PlayParticleEffect : HFX_AbstractEffect
{
	public ParticleSystem pSystem;

    #region HFX_Effect Methods

    public override void Hit(float damage, Vector3 hitPos)
    {
        pSystem.Play();
    }

    public override void Stop()
    {
    }

	public override void Reset()
	{
	}

    #endregion
}
#endregion
