using UnityEngine;
/*
  This is a particle effect that acts at the light at the end of the game
*/
public class Fireworks : MonoBehaviour {
	ParticleSystem partSys;
    public float delay;
    void Start()
    {
        partSys = GetComponent<ParticleSystem>();
    }
	
    /// <summary>
    /// delay for how long the fireworks go off
    /// </summary>
    public void DoFirework()
    {
        transform.LookAt(Vector3.zero);
        Invoke("ExecuteFirework", delay);
    }

    void ExecuteFirework()
    {
        partSys.Play();
    }
}
