using UnityEngine;
/*
  This calls the game controller to start the game. This has the basebutton
  attached to it, which allows for the progress bar to fill, so 
  the player doesn't do this by accident.
*/
[RequireComponent(typeof(Basebutton))]
public class StartButton : MonoBehaviour, ButtonInterface {
	
	public void f_PressButton() {
		Logger.Log("Hit panel");
		if (!GameController.getInstance().IsGameRunning) {
			GameController.getInstance().StartGame(); // Starts the game
			Logger.Log("Start game panel hit");
		}
	}
}
