/*
 * Keeps the Rigidbody kinematic until the first hit, then hands it to physics; Reset makes it
 * kinematic again. With breakJoints set, a hit also makes every Joint on the object break under
 * any force or torque.
 */
using UnityEngine;

#region Classes
/// <summary>
/// Toggles physics on the object on impact using kinematic
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class HFX_PhysicsController : HFX_AbstractEffect
{
	public bool breakJoints;

	#region Unity

	void Start()
	{
		GetComponent<Rigidbody>().isKinematic = true;
	}
	#endregion
	
	#region HFX_Effect Methods

	public override void Hit(float damage, Vector3 hitPos)
	{
		GetComponent<Rigidbody>().isKinematic = false;

		if (breakJoints)
		{
			Joint[] joints = GetComponents<Joint>();

			foreach (Joint joint in joints)
			{
				// A break force and torque of zero is exceeded by any load, so the joint breaks on
				// the next physics step.
				joint.breakForce = 0;
				joint.breakTorque = 0;
			}
		}
	}

	public override void Stop()
	{
	}
	
	public override void Reset()
	{
		GetComponent<Rigidbody>().isKinematic = true;
	}

	#endregion
}
#endregion
