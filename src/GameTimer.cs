/*
 * Times a round. When the game starts it schedules the stop after `gameTime` seconds and activates
 * the fireball half a second earlier. If the game is stopped another way, both pending calls are
 * cancelled.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
    private static GameTimer _instance;
    public Clock clock;
    public GameObject fireball;
    public int gameTime = 90;
    public static GameTimer getInstance()
    {
        return _instance;
    }
    public int GetTotalGameTime
    {
        get
        {
            return gameTime;
        }
    }

    private void Awake()
    {
        _instance = this;
        GameController.getInstance().onStartGame += StartGame;
        // This cancels both scheduled calls, so an earlier stop cannot trigger a second stop or a
        // late fireball.
        GameController.getInstance().onStopGame += () => { CancelInvoke("StopGame"); CancelInvoke("DoFireball"); };
    }

    public void StartGame()
    {
        Invoke("StopGame", gameTime);
        // For example, with 90 s the fireball appears at 89.5 s and the game stops at 90 s.
        Invoke("DoFireball", gameTime-0.5f);
    }

    void DoFireball()
    {
        fireball.SetActive(true);
    }

    public void StopGame()
    {
        GameController.getInstance().StopGame();
    }
}
