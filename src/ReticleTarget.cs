/*
 * Reports through OnTargetLockedChange whenever the sibling Reticle's hit switches between a
 * collider tagged targetTag and anything else, including no hit.
 */
using UnityEngine;

[RequireComponent(typeof(Reticle))]
public class ReticleTarget : MonoBehaviour {


	public string targetTag = string.Empty;


	public delegate void OnTargetLockedDelegate(bool locked);
	public OnTargetLockedDelegate OnTargetLockedChange;







	private bool _targetLocked;




	void Start () {
	
	}

	void SetTargetLocked(bool locked){
	
		// Returning here makes the delegate fire only on a change, not every frame.
		if( _targetLocked == locked )
		{
			return;
		}

		_targetLocked = locked;

		if(OnTargetLockedChange != null) OnTargetLockedChange(locked);



	}
	
	void Update () {

		// Locked while the reticle's ray rests on a collider tagged targetTag.
		Collider target = GetComponent<Reticle> ().hit.collider;
		SetTargetLocked (target != null && target.CompareTag (targetTag));

	}



}
