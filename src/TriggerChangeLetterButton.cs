using UnityEngine;
/// <summary>
/// This is attached to the up and down buttons of the set letter script.
/// </summary>
[RequireComponent(typeof(Basebutton))]
public class TriggerChangeLetterButton : MonoBehaviour, ButtonInterface {
	// SetLetter has to be attached to the parent of these buttons. If it is not, nothing will happen
	Transform target;
	public bool increase = true;

	void Start () {
		target = transform.parent;
	}

	public void f_PressButton () {
		Logger.Log ("Hit letter");
		target.GetComponent<SetLetter>().ChangeLetter (increase);
	}
}
