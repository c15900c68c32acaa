/*
 * Rewrites the score text every frame from GameScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour {

    private TextMesh text;
    
    void Start(){
        text = GetComponent<TextMesh> ();
    }

	void Update(){
		text.text = "SCORE: " + GameScore.getInstance().GetScore().ToString();
	}
}
