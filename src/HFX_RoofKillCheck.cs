using UnityEngine;
/// <summary>
/// Records a stat for the object's tag on hit
/// </summary>
public class HFX_RoofKillCheck : HFX_AbstractEffect
{
       /// <summary>
       /// Records the stat under this object's tag on every hit.
       /// </summary>
       public override void Hit(float damage, Vector3 hitPos)
    {
        Achievements.Instance.f_AddStats(gameObject.tag);
    }

    public override void Reset()
	{
	}
	
	public override void Stop()
	{
	}
}
