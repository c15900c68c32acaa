/*
 * Holds the object on a circle around the world Y axis. Start takes the horizontal distance from
 * that axis as the radius. Every seventh physics step the object turns to face the axis, loses the
 * inward and outward part of its velocity, and is pushed back onto the circle. Hit switches the
 * constraint on through isEnabled.
 */
using UnityEngine;

/// <summary>
/// Constrains object to radial structure
/// </summary>
public class HFX_RadialAsset : HFX_AbstractEffect {

   
    Vector3 origin;
    float radius;
    Rigidbody body;
    int i_slowupdate;
    Vector3 vel;
    Vector3 angle;
    Vector3 eul;
    Vector3 pos;

    public bool isEnabled = true;

    #region Unity
    void Start () {
        origin = Vector3.zero;
        origin.y = transform.position.y;
        // origin shares the object's height, so this is the horizontal distance to the axis.
        radius = Vector3.Distance(origin, transform.position);
        body = GetComponent<Rigidbody>();
    }
    #endregion

    void FixedUpdate()
    {
        if (!isEnabled)
        {
            return;
        }

        // Counts FixedUpdate calls; the correction runs on the seventh and the counter goes back
        // to 0.
        i_slowupdate++;
        if (i_slowupdate == 7)
        {
            

            //Update origin if player moves
            origin.y = transform.position.y;

            //Orientate the object to the center
            transform.LookAt(origin, transform.up);

            //Flatten velocity so it only goes sideways
            Vector3 vel = transform.InverseTransformDirection(body.velocity);
            // After LookAt, local z points at the axis, so zeroing it removes radial motion and
            // keeps sideways and vertical motion.
            vel.z = 0;
            body.velocity = transform.TransformDirection(vel);

            //Re-constrain to the radius
            pos = transform.position - origin;
            // origin is at the object's height, so pos is flat here. Example: radius 10 and the
            // object at x 12, z 0 gives x 10, z 0, and the height is then put back unchanged.
            pos = pos.normalized * radius;
            pos.y = transform.position.y;
            transform.position = pos;

            i_slowupdate = 0;
        }
        
    }


    #region HFX_AbstractEffect Methods

    public override void Hit(float damage, Vector3 hitPos)
    {
        isEnabled = true;
    }

    public override void Stop()
    {
    }

	public override void Reset()
	{
	}
   
    #endregion
}
