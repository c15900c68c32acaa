/*
 * Drives an end-of-game fireball. On `Awake` it gives every child particle system a start delay
 * equal to `fireBallDelay`. Each time the object is enabled it plays them all and schedules its
 * audio after the same delay, so sound and visuals start together.
 */
using UnityEngine;

public class EndFireBall : MonoBehaviour
{
    public float fireBallDelay;

    ParticleSystem[] particleSystems;
    AudioSource audioSource;

    void Awake()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particleSystems.Length; i++)
        {
            // This is set only once, in `Awake`; a later change to `fireBallDelay` still moves the
            // audio but not the particles.
            particleSystems[i].startDelay = fireBallDelay;
        }
        audioSource = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
        for (int i = 0; i < particleSystems.Length; i++)
        {
            particleSystems[i].Play();
        }
        Invoke("PlayAudio", fireBallDelay);
    }

    void PlayAudio()
    {
        audioSource.Play();
    }
}
