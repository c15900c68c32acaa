/*
 * Keeps the reticle at the eye and casts a ray along its smoothed facing. It places the graphic at
 * the hit distance, clamped to minDist..maxDist, and scales the graphic with that distance. The
 * latest raycast result is exposed through hit.
 */
using UnityEngine;

public class Reticle : MonoBehaviour {


	public Transform graphic;

	public Transform eye;

	
	public float rotSmooth = 0.1f;
	public float depthSmooth = 1f;

	public float scaleFactor = 1f;

	public float maxDist = 50f;
	public float minDist = 2f;
	private float hitDist;

	public float verticalOffsetFactor = 15f;
	private Vector3 reticleOffset = Vector3.zero;

	public float zoomScaleFactor = 1f;
	private Vector3 locPos = Vector3.zero;





	private RaycastHit _hit;
	public RaycastHit hit{
		get{ return _hit; }
	}




	void Start () {
	
	}
	
	void Update () {


		transform.position = eye.position;

		// The blend factor is rotSmooth*50*deltaTime, so 0.1 at 60 fps gives about 0.083 per
		// frame.
		transform.rotation = Quaternion.Lerp (transform.rotation, eye.rotation * Quaternion.Euler (reticleOffset), rotSmooth * 50f * Time.deltaTime);




		if( Physics.Raycast(new Ray( transform.position, transform.rotation * Vector3.forward), out _hit	) ){

			hitDist = _hit.distance;

		}else{


			hitDist = maxDist;

		}



		if(hitDist < minDist ) hitDist = minDist;

		if(hitDist > maxDist ) hitDist = maxDist;

		locPos.z = hitDist;

		graphic.localPosition = locPos;

		graphic.LookAt (transform.position);

		graphic.Rotate (0f,180,0);


		reticleOffset.x = transform.localRotation.x * verticalOffsetFactor;


		// With minDist 2 and maxDist 50, s is about 1.04 at 2 and 0.04 at 50, times
		// zoomScaleFactor.
		float s = ((maxDist - (hitDist - minDist))/(maxDist - minDist)) * zoomScaleFactor;


		graphic.localScale = Vector3.one * (1f + s) * hitDist * scaleFactor;

	}



}
