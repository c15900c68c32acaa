using UnityEngine;

public class ResetHFX : MonoBehaviour {
	HFX_Base hfxBase;
	float baseHealth;

	void OnEnable () {
		hfxBase = GetComponent<HFX_Base>();
		baseHealth = hfxBase.health;
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Reset () {
		Logger.Log("Resetting object "+ baseHealth);
		hfxBase.SetHealth(baseHealth);
		hfxBase.Reset();
	}
}
