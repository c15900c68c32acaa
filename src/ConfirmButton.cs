using UnityEngine;

/// <summary>
/// This triggers the confirm in game controller.
/// This stores the letters into a static string for public grabbing
/// </summary>
[RequireComponent(typeof(Basebutton))]
public class ConfirmButton : MonoBehaviour, ButtonInterface {

	public AudioSource menuAudio;
	public AudioClip confirmSound;

	public void f_PressButton () {
		menuAudio.PlayOneShot (confirmSound);
		GameController.getInstance ().ConfirmedName ();
	}
}
