using UnityEngine;

/// <summary>
/// When converting from other platforms, the old materials don't
/// always work right. For some the particles are white. This
/// is a hackey fix for that.
/// 
/// </summary>
public class TestParticleMaterialOffset : MonoBehaviour {

	public Vector4 matOffset = Vector4.zero;

	// Use this for initialization
	void Start () {
		GetComponent<ParticleSystemRenderer> ().material.SetVector ("_MainTex_ST", matOffset);
	}
}
