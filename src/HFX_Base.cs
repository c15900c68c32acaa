using UnityEngine;

/// <summary>
/// The health of a shootable object. Hits are passed to every HFX_AbstractEffect on the object; when
/// health runs out the kill goes up to DuckMovement or DuckSetRotator, or to a Leviathan on the object.
/// </summary>
public class HFX_Base : MonoBehaviour {

	public float health;
	public Rigidbody body;

	float startHealth;

	void Awake () {
		startHealth = health;
		body = GetComponent<Rigidbody> ();
		foreach (HFX_AbstractEffect effect in GetComponents<HFX_AbstractEffect> ()) {
			effect.hfx = this;
		}
	}

	public void DoHit (float damage, Vector3 hitPos) {
		// A dead object takes no more hits, so the kill is told only once.
		if (health <= 0) {
			return;
		}
		health -= damage;
		foreach (HFX_AbstractEffect effect in GetComponents<HFX_AbstractEffect> ()) {
			effect.Hit (damage, hitPos);
		}
		if (health <= 0) {
			SendMessageUpwards ("KillDuck", gameObject, SendMessageOptions.DontRequireReceiver);
			Leviathan leviathan = GetComponent<Leviathan> ();
			if (leviathan != null) {
				leviathan.Hit ();
			}
		}
	}

	public void SetHealth (float value) {
		health = value;
	}

	public void Reset () {
		health = startHealth;
		foreach (HFX_AbstractEffect effect in GetComponents<HFX_AbstractEffect> ()) {
			effect.Reset ();
		}
	}
}
