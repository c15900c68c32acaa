using UnityEngine;

/*
  This is SetLetter.cs. When the player gets a new high score,
  they have to input 3 letters to attach to the high score. This
  allows them to change letters up and down. When the next 
  button is pressed, the 3 letters get stored in a String.
  It makes a little noise when a letter is switched to help
  distinguish it. 
*/
public class SetLetter : MonoBehaviour {
	public AudioSource menuAudio;
	public AudioClip letterSound;
	private int currentLetterValue = 65; // The ASCII-Value of the letter. Is 65 for "A"

	void Start () {
	}

	public void ChangeLetter (bool increase) { // increase = true -> next letter; increase = false -> previous letter
		if (increase) {
			if (currentLetterValue < 90) { // 90 = Value of "Z" in ASCII-Code
				currentLetterValue++;
			} else {
				currentLetterValue = 65; // Z -> A
			}
		} else {
			if (currentLetterValue > 65) { // 65 = Value of "A" in ASCII-Code
				currentLetterValue--;
			} else {
				currentLetterValue = 90; // A -> Z
			}
		}

		CommitLetter ();
	}

	public void ResetLetter () {
		currentLetterValue = 65;
		CommitLetter ();
	}

	// this changes the text mesh displaying to the player what letter
	// they're on. They can switch with the high score buttons.
	// has to convert the ASCII value to a char value, and then
	// into a string.
	private void CommitLetter () {
		menuAudio.PlayOneShot (letterSound);
		GetComponent<TextMesh> ().text = System.Convert.ToChar (currentLetterValue).ToString (); // Converts and ASCII-value to the according character
	}
}
