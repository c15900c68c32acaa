using UnityEngine;
using System.Collections.Generic;

#region Classes
/// <summary>
/// A spherical damage area
/// </summary>
public class HFX_RadialDamage : HFX_AbstractEffect
{
	public delegate void OnHitDelegate(Collider[] collider);
	public OnHitDelegate OnHitOthers;

	public float radius = 1f;
	public float damage = 100f;

    /// <summary>
    /// Filled and emptied through f_RecieveDuckForKillZone and f_RemoveDuckForKillZone. Start
    /// replaces it with an empty list.
    /// </summary>
    public List<GameObject> DuckKillZoneList;

    void Start()
    {
        DuckKillZoneList = new List<GameObject>();
    }

    public void f_RecieveDuckForKillZone(GameObject duckInDangerzone)
    {
        DuckKillZoneList.Add(duckInDangerzone);
    }

    public void f_RemoveDuckForKillZone(GameObject duckOutDangerzone)
    {
        DuckKillZoneList.Remove(duckOutDangerzone);
    }
   

    #region HFX_AbstractEffect Methods

    /// <summary>
    /// Records the explosion stat with the list count before anything is hit. Each listed object
    /// with an HFX_Base is then hit for this.damage from this object's position.
    /// </summary>
    public override void Hit(float damage, Vector3 hitPos)
    {
        Achievements.Instance.f_AddExplosionStats(gameObject.tag, DuckKillZoneList.Count);

        foreach (GameObject obj in DuckKillZoneList)
        {
            Logger.Log ("Amount of ducks in explosion radius is... " + DuckKillZoneList.Count);
            Logger.Log ("Hitting the ducks");
            if (obj.GetComponent<HFX_Base>() != null)
            {
                obj.GetComponent<HFX_Base>().DoHit(this.damage, gameObject.transform.position);
            }
            else
            {
                Logger.Log ("In Radial damage: Object in killzonelist does not have HFX Base script.");
            }

            
        }
        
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
