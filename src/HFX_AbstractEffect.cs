using UnityEngine;

/// <summary>
/// An effect on an object with an HFX_Base, which hands itself over as hfx and passes every hit on.
/// </summary>
public abstract class HFX_AbstractEffect : MonoBehaviour {

	public HFX_Base hfx;
	public float healthTresshold;
	public bool keepAlive;

	public abstract void Hit (float damage, Vector3 hitPos);

	public abstract void Stop ();

	public abstract void Reset ();
}
