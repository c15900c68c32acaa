/*
 * On each hit, plays one random clip from hitSounds through the required AudioSource. If
 * killOtherSound is set, it first stops whatever that source is playing.
 */
using UnityEngine;

#region Classes
/// <summary>
/// Plays a random hit sound; requires an audio source
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class HFX_SoundOnImpact : HFX_AbstractEffect
{
    public AudioClip[] hitSounds;
    AudioSource audioSource;
    public bool killOtherSound;

	#region Unity
    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }
	#endregion

    #region HFX_AbstractEffect Methods

    public override void Hit(float damage, Vector3 hitPos)
    {
        // Stop also cuts clips that earlier PlayOneShot calls started on this source.
        if (killOtherSound)
            audioSource.Stop();

        // With ints, Random.Range excludes its upper bound, so any index from 0 to Length - 1 can
        // be picked.
        audioSource.PlayOneShot(hitSounds[Random.Range(0, hitSounds.Length)]);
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
