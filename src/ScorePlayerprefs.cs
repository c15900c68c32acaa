using UnityEngine;

/// <summary>
/// script to store up to 10 highscores for the duck game
/// </summary>
public class ScorePlayerprefs : MonoBehaviour {

	int numberOfScoresToDisplay = 10; // The number of highscores to save
	int numberOfScoreDigits = 6; // The number of digits to show for each highscore

	public TextMesh[] highscoreNameTexts = new TextMesh[10]; // the text fields holding the names of the players
	public TextMesh[] highscoreScoreTexts = new TextMesh[10]; // the text fields holding the associated scores

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString ("DuckpocalypseName0").Equals(string.Empty)) {
			InitialFilling ();
		}

		FillHighscoreTextFields ();
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.U)){
			DeletePlayerprefs ();
		}
	}

	void DeletePlayerprefs () {
		for (int i = 0; i < numberOfScoresToDisplay; i++) {
			PlayerPrefs.DeleteKey ("DuckpocalypseName" + i);
			PlayerPrefs.DeleteKey ("DuckpocalypseScore" + i);
		}
	}

	void InitialFilling () {
		for (int i = 0; i < numberOfScoresToDisplay; i++) {
			PlayerPrefs.SetFloat ("DuckpocalypseScore" + i, 0.0f);
			PlayerPrefs.SetString ("DuckpocalypseName" + i, "AAA");
		}
	}

	void FillHighscoreTextFields () {
		for (int i = 0; i < numberOfScoresToDisplay; i++) {
			highscoreNameTexts [i].text = GetHighscoreName (i);
			highscoreScoreTexts [i].text = GetHighscoreScore (i);
		}
	}

	/// <summary>
	/// Gets the highscore name.
	/// </summary>
	/// <returns>The highscore name.</returns>
	/// <param name="spot">Spot.</param>
	public string GetHighscoreName (int spot) {
		return PlayerPrefs.GetString ("DuckpocalypseName" + spot);
	}

	/// <summary>
	/// Gets the highscore score.
	/// </summary>
	/// <returns>The highscore score.</returns>
	/// <param name="spot">Spot.</param>
	public string GetHighscoreScore (int spot) {
		return PlayerPrefs.GetFloat ("DuckpocalypseScore" + spot).ToString ().PadLeft (numberOfScoreDigits, '0');
	}

	// basic bubblesort, there are not so many spots to sort so performance won't matter that much
	public void ManualSort () {
		bool swapped;
		int n = numberOfScoresToDisplay;
		do {
			swapped = false;
			n--;
			for (int i = 0; i < n; i++) {
				if (PlayerPrefs.GetFloat ("DuckpocalypseScore" + i) < PlayerPrefs.GetFloat ("DuckpocalypseScore" + (i + 1))) {
					string tempScoreName = PlayerPrefs.GetString ("DuckpocalypseName" + (i + 1));
					float tempScoreValue = PlayerPrefs.GetFloat ("DuckpocalypseScore" + (i + 1));
					PlayerPrefs.SetFloat ("DuckpocalypseScore" + (i + 1), PlayerPrefs.GetFloat ("DuckpocalypseScore" + i));
					PlayerPrefs.SetString ("DuckpocalypseName" + (i + 1), PlayerPrefs.GetString ("DuckpocalypseName" + i));
					PlayerPrefs.SetFloat ("DuckpocalypseScore" + i, tempScoreValue);
					PlayerPrefs.SetString ("DuckpocalypseName" + i, tempScoreName);
					swapped = true;
				}
			}
		} while (swapped);

		FillHighscoreTextFields ();
	}

	/// <summary>
	/// Adds the new score.
	/// </summary>
	/// <param name="scr">Scr.</param>
	/// <param name="ident">Ident.</param>
	public void AddNewScore (int scr, string ident) {
		if (scr > PlayerPrefs.GetFloat ("DuckpocalypseScore" + (numberOfScoresToDisplay - 1))) {
			PlayerPrefs.SetString ("DuckpocalypseName" + (numberOfScoresToDisplay - 1), ident);
			PlayerPrefs.SetFloat ("DuckpocalypseScore" + (numberOfScoresToDisplay - 1), scr);
			ManualSort ();
		}
	}
}
