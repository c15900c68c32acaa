/*
 * Switches between menu and game music by subscribing to `GameController`'s start and stop events.
 * It needs the controller instance to exist by `Start`.
 */
using UnityEngine;

public class GameMusicSwitch : MonoBehaviour
{
    public AudioSource menuMusic;
    public AudioSource gameMusic;

    void Start()
    {
        GameController.getInstance().onStartGame += PlayGameMusic;
        GameController.getInstance().onStopGame += PlayMenuMusic;
    }


    void PlayMenuMusic()
    {
        menuMusic.Play();
        gameMusic.Stop();
    }

    void PlayGameMusic()
    {
        menuMusic.Stop();
        gameMusic.Play();
    }
}
