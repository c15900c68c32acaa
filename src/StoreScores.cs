/*
 * Keeps a high-score table in a text file under the persistent data path, with one "NAME SCORE"
 * line per entry. Start creates the file with placeholder lines if it is absent, then loads every
 * line. ProcessScoreLine then sorts the lines by score, highest first, shows the top ten in
 * textFields and rewrites the file with only those ten. AddNewScore appends a line and runs the
 * same step again.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class StoreScores : MonoBehaviour
{

	private string filepath;
	/// <summary>
	/// Holds every loaded or added line; all of them stay in memory even though only ten are
	/// written back.
	/// </summary>
	private List<string> fileLines = new List<string>();

	//10 text fields, filled in with the name and score
	public TextMesh[] textFields = new TextMesh[10];

	// Use this for initialization
	void Start ()
	{
		filepath = Application.persistentDataPath + "/DuckpocalypseHighscores.txt";

		if (!File.Exists (filepath)) {
			File.Create(filepath).Dispose();

			// Placeholder lines use the name ___ and score 0, which Substring(4) parses as 0.
			File.WriteAllText(filepath,
		                  "___ 0\r\n___ 0\r\n___ 0\r\n___ 0\r\n___ 0\r\n___ 0\r\n___ 0\r\n___ 0\r\n___ 0\r\n___ 0\r\n___ 0");
		}

		foreach (string line in File.ReadAllLines (filepath)) {
			fileLines.Add (line);
		}

		ProcessScoreLine ();
	}
	
	public void ProcessScoreLine ()
	{
		ManualSort ();

		for (int i = 0; i < textFields.Length; i++) {
			// Each field shows its 1-based rank before the line, e.g. "1 ABC 120".
			textFields [i].text = (i + 1) + " " + fileLines [i];
		}

		File.WriteAllText (filepath, fileLines [0] + "\r\n" + 
		                   fileLines [1] + "\r\n" +
		                   fileLines [2] + "\r\n" +
		                   fileLines [3] + "\r\n" +
		                   fileLines [4] + "\r\n" +
		                   fileLines [5] + "\r\n" + 
		                   fileLines [6] + "\r\n" +
		                   fileLines [7] + "\r\n" + 
		                   fileLines [8] + "\r\n" +
		                   fileLines [9] );
	}

	// basic bubblesort, there are not so many spots to sort so performance won't matter that much
	public void ManualSort () {
		bool swapped;
		int n = fileLines.Count;
		do {
			swapped = false;
			n--;
			for (int i = 0; i < n; i++) {
				// Substring(4) expects a three-character name plus a space, so "ABC 120" yields
				// 120.
				if (int.Parse (fileLines [i].Substring (4)) < int.Parse (fileLines [i + 1].Substring (4))) {
					string tempValue = fileLines [i + 1];
					fileLines [i + 1] = fileLines [i];
					fileLines [i] = tempValue;
					swapped = true;
				}
			}			
		} while (swapped);
	}

	public void AddNewScore (int scr, string ident) {
		fileLines.Add (ident + " " + scr);
		ProcessScoreLine ();
	}
}
