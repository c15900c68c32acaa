using UnityEngine;

/*
  This is RandomRotation.cs.  Attach it to a GameObject.  It
  produces a different Y rotation of the GameObject every
  time the GameObject is enabled. These should be enabled when
  they are pooled/reused.  This allows the Collider.Raycast()
  in the player to be more accurate.  
  Without it, the box collider would tell you a shot would be
  a hit, but the mesh rendering beind it is so large that it 
  doesn't make sense.
*/
public class RandomRotation : MonoBehaviour
{	
	void OnEnable()
	{
		Vector3 rot = new Vector3(0, Random.value * 360, 0);
		transform.rotation = Quaternion.Euler(rot);
	}
}
