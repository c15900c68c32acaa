/*
 * Carries inspector-only notes and fields. It defines no methods, so it adds no behaviour at
 * runtime.
 */
using UnityEngine;

public class ComponentcommentExample : MonoBehaviour {

	#region Public Fields
	[Tooltip("Useful GameObject you might need.  Note there is a Sender property that is this class.")]
	public GameObject Object;
	[TextArea]
	[Tooltip("Doesn't do anything. Just comments shown in inspector")]
	public string Notes = "This component shouldn't be removed, it does important stuff.";
	[Header("Button Settings")]
	[Tooltip("Arbitary text message")]
	public string OnClickText = string.Empty;
	#endregion   
}
