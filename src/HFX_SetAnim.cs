using UnityEngine;

/// <summary>
/// Activates a specific set of animations on collision
/// </summary>
public class HFX_SetAnim : HFX_AbstractEffect
{
	Animator anim;

	public string hitAnimTrigger;
	public string resetAnimTrigger;


	/// <summary>
	/// Needs an Animator on the same object. Both trigger names must match parameters in its
	/// controller.
	/// </summary>
	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	public override void Hit(float damage, Vector3 hitPoint)
	{
		anim.SetTrigger(hitAnimTrigger);
	}
	
	public override void Stop()
	{
	}
	
	public override void Reset()
	{
		anim.SetTrigger(resetAnimTrigger);
	}
}
