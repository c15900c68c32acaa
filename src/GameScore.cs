/*
 * Keeps the running score and shows it as a six-digit, zero-padded number. It raises `onAddScore`
 * with each added amount. The instance is assigned in `Start`, so `getInstance` returns null
 * before then.
 */
using UnityEngine;

public class GameScore : MonoBehaviour
{
    private static GameScore _instance;
    private int score;
    public TextMesh scoreText;

    public delegate void OnAddScore(int addedScore);
    public event OnAddScore onAddScore;

    public static GameScore getInstance()
    {
        return _instance;
    }

	// Use this for initialization
	void Start () {
        _instance = this;
	}

    public void AddToScore(int val)
    {
        score += val;
        // For example, 1250 is shown as "001250"; values longer than six digits are shown in full.
        scoreText.text = score.ToString().PadLeft(6, '0');
        if (onAddScore != null)
        {
            onAddScore(val);
        }
    }

    public int GetScore()
    {
        return score;
    }

    public void f_ResetScore()
    {
        score = 0;
        scoreText.text = score.ToString().PadLeft(6, '0');
    }
}
