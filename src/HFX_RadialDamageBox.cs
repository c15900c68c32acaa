/*
 * On hit, damages HFX_Base objects in a box reaching outward from the world Y axis, in the
 * direction of this object. Only layers in onlyDucks are checked. The box's distance and width
 * depend on where the object lies between minDist and maxDist from the axis. The hit count goes to
 * the achievement stats, and each other HFX_Base gets DoHit at its nearest bounds point.
 * OnHitOthers receives the overlap result, and this object's rigidbody gets an impulse.
 */
using UnityEngine;

#region Classes
/// <summary>
/// A box shaped damage area
/// </summary>
public class HFX_RadialDamageBox : HFX_AbstractEffect
{
	public delegate void OnHitDelegate(Collider[] collider);
	public OnHitDelegate OnHitOthers;

    public LayerMask onlyDucks;

	Vector3 boxPos;

	public float damage = 100f;

	GameObject boxGO;

	float minDist = 1f;
	float maxDist = 40f;

	float boxDepth = 7f;
	float boxWidth = 12;
	float boxHeight = 20f;

	void Start()
	{
	}

    #region HFX_AbstractEffect Methods

    public override void Hit(float damage, Vector3 hitPos)
    {
		// The height is dropped so that only the direction and distance from the Y axis count.
		Vector3 radialDir = new Vector3 (transform.position.x, 0f, transform.position.z);
		float distFromCenter = Vector3.Distance (Vector3.zero, radialDir);

		//distance ratio
		float distRatio = (distFromCenter - minDist) / (maxDist - minDist);

		//hit on sides, with a curve. middle should have max distance
		float sweetSpot = 3;
		// distRatio is 0 at minDist and 1 at maxDist. This factor peaks mid-range: distance 20.5
		// gives ratio 0.5 and factor 1 + 0.5 * 3 = 2.5, while both ends give 1.
		float widthPercent = 1f + (0.5f - Mathf.Abs(distRatio - 0.5f)) * sweetSpot;

		// At ratio 0 the centre is at 1 + 7 = 8; at ratio 1 it is at 8 + 32 = 40, which is
		// maxDist.
		float correctedCenterDist = minDist + boxDepth + (maxDist - minDist - boxDepth) * distRatio;

		//atan
		float angle = Mathf.Atan2 (radialDir.z, radialDir.x);

		//rotation
		Quaternion boxRot = Quaternion.Euler(0f, 360f - (angle * Mathf.Rad2Deg), 0f);
		//position
		Vector3 boxCenter = new Vector3 (Mathf.Cos (angle) * correctedCenterDist,
										 boxHeight * 0.5f,
                                         Mathf.Sin(angle) * correctedCenterDist);

		//size
		Vector3 boxSize = new Vector3 (widthPercent * boxDepth * 2f,
									   boxHeight,
									   boxWidth);


        // The damage field is used for each hit below, not the damage parameter.
        Collider[] col = Physics.OverlapBox(boxCenter, boxSize * 0.5f, boxRot, onlyDucks);
        Achievements.Instance.f_AddExplosionStats(gameObject.tag, col.Length);

        Logger.Log("Ducks exploded with " + gameObject.name + " :" + col.Length);
        for (int i = 0; i < col.Length; i++) {
            HFX_Base hfxOther = col[i].GetComponent<HFX_Base>();
            // This skips colliders without HFX_Base and this effect's own HFX_Base, so the source
            // never hits itself.
            if (hfxOther != null && hfxOther != hfx) {
                Vector3 closestHit = col[i].ClosestPointOnBounds(hfx.transform.position);
                hfxOther.DoHit(this.damage, closestHit);
            }
        }

        if (OnHitOthers != null)
        {
            OnHitOthers(col);
        }

        // A hit at this object's own position would give a zero direction, so every axis is
        // shifted by the same random amount in -1..1.
        if(hitPos == transform.position)
			hitPos += (Vector3.one * -1f) + Random.value * Vector3.one * 2f;
        
		Rigidbody rigidbody = hfx.GetComponent<Rigidbody>();
		// The impulse is the unit direction from the hit point to this object plus an upward part
		// of damage * 0.02; damage 100 adds 2 upward.
		if(rigidbody)
			rigidbody.AddForceAtPosition( ((transform.position - hitPos).normalized + Vector3.up * this.damage * 0.02f), hitPos, ForceMode.Impulse);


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
