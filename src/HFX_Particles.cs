/*
 * Awake creates the prefab as a child at localPos, scaled by scale, and keeps its ParticleSystem.
 * Hit plays that system, moving it to the hit point if atHitPos is set. When duration is zero or
 * more, Hit also schedules Stop after that many seconds.
 */
using UnityEngine;

#region Classes
/// <summary>
/// Activates particle engine on creation
/// </summary>
public class HFX_Particles : HFX_AbstractEffect
{
    public GameObject prefab;
    ParticleSystem system;

    public bool atHitPos = false;
    public Vector3 localPos = Vector3.zero;

    public float scale = 1f;
    public float duration = -1f;

    #region Unity
    void Awake()
    {
        GameObject obj = Instantiate(prefab, transform.position, transform.rotation);
        obj.transform.parent = transform;
        obj.transform.localPosition = localPos;
        // This multiplies the prefab's own scale: scale 2 on a prefab scaled 0.5 gives 1.
        obj.transform.localScale *= scale;

        system = obj.GetComponent<ParticleSystem>();
    }
    #endregion

    #region HFX_AbstractEffect Methods

    public override void Hit(float damage, Vector3 hitPos)
    {
        // system is null when the prefab's root has no ParticleSystem, and every hit then returns
        // here.
        if (system == null) return;

        // When atHitPos is set, the system plays where the hit landed.
        if (atHitPos) system.transform.position = hitPos;

        if (hfx.health > 0 && keepAlive)
        {
            system.Play();
            Logger.Log("Executing particle engine on" + gameObject.name);
        }

        // Both conditions can hold on the same hit, in which case Play is called twice.
        if (hfx.health <= healthTresshold)
        {
            system.Play();
        }

        // The default of -1 means no scheduled stop, so the system runs until its own settings end
        // it.
        if (duration >= 0)
        {
            Logger.Log(duration.ToString());
            Invoke("Stop", duration);
        }
    }

    public override void Stop()
    {
        if (system != null)
        {
            system.Stop();
        }
        Logger.Log("Stopping particle engine on" + gameObject.name);
    }

    public override void Reset() 
    {
    }

    #endregion
}
#endregion
