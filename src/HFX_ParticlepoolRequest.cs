/*
 * Spawns an effect from a named ParticlePool scene object at this object's position when it is
 * hit. The effect uses a set scale and duration and only spawns once the shared health drops below
 * the threshold. Start looks up the pool; if the lookup fails, Hit does nothing.
 */
using UnityEngine;

public class HFX_ParticlepoolRequest : HFX_AbstractEffect {
	public string str_nameOfPool;
	private ParticlePool scr_particlepool;
	public bool bool_parentUnderThisObj;
	private GameObject obj_GameObjectToPass;
	public float fl_duration = 1.0f;
	public float fl_scale = 1.0f;
	
	void Start(){
		// The name is looked up again for each check and for the assignment. A missing object, or
		// one with no ParticlePool, leaves scr_particlepool null.
		if (GameObject.Find(str_nameOfPool) != null && GameObject.Find(str_nameOfPool).GetComponent<ParticlePool>()!=null){
			scr_particlepool = GameObject.Find(str_nameOfPool).GetComponent<ParticlePool>();
		}else{
			Logger.Log("Could not find particle pool");
		}
	}
	

	public override void Hit(float damage, Vector3 hitPos)
	{
		if (bool_parentUnderThisObj){
			// Once set, this stays this object; otherwise null is passed to SpawnObject.
			obj_GameObjectToPass = gameObject;
		}
		if (hfx.health < healthTresshold && scr_particlepool != null)
		{
			scr_particlepool.SpawnObject(gameObject.transform.position, fl_scale, fl_duration, obj_GameObjectToPass);
		}

		
	}

	
	
	public override void Reset()
	{
		Logger.Log("Calling old reset");
		
	}
	
	public override void Stop()
	{
		Logger.Log("Calling old reset");
		
	}
	
}
