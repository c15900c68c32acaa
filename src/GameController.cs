/*
 * Coordinates the game's start and end. It exposes itself through `getInstance` and raises
 * `onStartGame` and `onStopGame` for other scripts to hook into. Stopping shows the name panel and
 * the final score. Confirming joins three letters into a name and saves it with the score, then
 * fades out and reloads the "Game" scene once the fade has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    private static GameController _instance;
    private bool _isRunning;

    private int endScore;
    public TextMesh endScoreText;

    public ScorePlayerprefs scoreStorage;
    public GameScore scr_GameScore;

    public GameObject obj_startPanel;

    public GameObject obj_namePanel;
    private string ident;
    public TextMesh letter1;
    public TextMesh letter2;
    public TextMesh letter3;

    public delegate void OnStartGame();
    public event OnStartGame onStartGame;
    public delegate void OnStopGame();
    public event OnStopGame onStopGame;

    public bool IsGameRunning
    {
        get
        {
            return _isRunning;
        }
    }

    public static GameController getInstance()
    {
        return _instance;
    }

    private void Awake()
    {
        // Assigned in `Awake`, so scripts that subscribe in `Start` find it set; the last instance
        // to awake wins.
        _instance = this;
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Pressing S ends the game.
        if (Input.GetKeyDown(KeyCode.S))
        {
            StopGame();
        }
	}

    public void KilledDuck()
    {
        SpawnController.getInstance().IncreaseSkillCap();
    }

    public void StartGame()
    {
        _isRunning = true;
        // The start panel is hidden 2 s later, but only when at least one handler is subscribed.
        if(onStartGame != null)
        {
            onStartGame();
            StartCoroutine(c_Hidepanel());
        }
    }


    IEnumerator c_Hidepanel()
    {
        yield return new WaitForSeconds(2f);
        obj_startPanel.SetActive(false);
    }

    public void StopGame()
    {
        _isRunning = false;
        // The name panel and score text are updated only when at least one stop handler is
        // subscribed.
        if (onStopGame != null)
        {
            obj_namePanel.SetActive(true);
            endScore = GameScore.getInstance().GetScore();
            endScoreText.text = endScore.ToString();
            onStopGame();
        }
    }


    public void ResetGame()
    {
    }

    public void ConfirmedName()
    {
        UpdateName();
        endScore = GameScore.getInstance().GetScore();

        scoreStorage.AddNewScore(endScore, ident);

        OverlayFade.getInstance().FadeOut();
        // The reload waits as long as the fade, so the scene changes only after the screen has
        // faded.
        Invoke("ReloadScene", OverlayFade.getInstance().GetFadeTime());
    }

    void ReloadScene()
    {
        SceneManager.LoadScene("Game");
    }

    public void UpdateName()
    {
        // For example, letters "A", "B", "C" give the name "ABC".
        ident = letter1.text + letter2.text + letter3.text;
    }
}
