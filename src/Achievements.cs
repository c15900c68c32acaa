/*
 * Tracks per-round kill and event counters and checks them against one objective at a time, held
 * in i_currentObjective. At start it counts the medals whose saved PlayerPrefs value already meets
 * their threshold, shows those medals, and prints the next objective's description on the fax
 * machine. When GameController raises onStopGame, every counter is offered to its slot, but only
 * the slot equal to the current objective is evaluated. On an unlock the medal appears at once,
 * and the fax and sound follow two seconds later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class Achievements : MonoBehaviour {

	private static Achievements _instance;

	[SerializeField] int duckKilledThisRound;

	[SerializeField] public int treesKilledThisRound;
	[SerializeField] int levianthansKilledThisRound;
	[SerializeField] int bikersKilledThisRound;
	[SerializeField] int roofsKilledThisRound;
	[SerializeField] public int treeSavedThisRound;
	[SerializeField] int fridgeClosedThisRound;
	[SerializeField] int ducksKilledWithCar;
	[SerializeField] int ducksKilledWithBarrel;

	[SerializeField] public int shotstreakMissed;
	[SerializeField] public int cartridgesFound;

	public Achievement[] a_achievements;

	public int i_currentObjective;

	public GameObject obj_cartridge;

	public AudioSource au_unlock;

	/// <summary>
	/// Lazily finds the component on the scene object named "AchievementSystem" and caches it, so
	/// the lookup happens once.
	/// </summary>
	public static Achievements Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("AchievementSystem").GetComponent<Achievements>();
				return _instance;
			}
			else
			{
				return _instance;
			}
		}
	}

	void Start(){
		// The cartridge stays hidden unless the saved progress shows the cartridge objective is
		// current.
		obj_cartridge.SetActive (false);
		f_CheckAlreadyAchievedAchievements ();
		// Round stats are only evaluated when the game stops, through this subscription.
		GameController.getInstance ().onStopGame += f_ConfirmRoundStats;
	}

	public void f_AddStats(string _strKilledObj){
		switch (_strKilledObj) {

		case "duck":
			duckKilledThisRound ++;
			break;

		case "tree":
			treesKilledThisRound ++;
			break;

		case "leviathan":
			levianthansKilledThisRound ++;
			break;

		case "biker":
			bikersKilledThisRound ++;
			break;

		case "roof":
			roofsKilledThisRound ++;
			Logger.Log ("Roof registered as killed");
			break;

		case "fridge":
			fridgeClosedThisRound ++;
			Logger.Log ("Roof registered as killed");
			break;

		case "cartridge":
			cartridgesFound ++;
			Logger.Log ("Cartridges found this round.");
			break;

		default:
			Logger.Log ("This type of tag is not listed, ignored...");
			break;
		}
	}

	/// <summary>
	/// Slot order here is the objective order. Slots 0, 8 and 13 all test the round score, each
	/// against its own threshold. The last argument marks objectives whose counts build up across
	/// rounds.
	/// </summary>
	void f_ConfirmRoundStats(){
		f_UpdateAchievementScores(0, GameScore.getInstance().GetScore(), false);
		f_UpdateAchievementScores(1, roofsKilledThisRound, false);
		f_UpdateAchievementScores(2, bikersKilledThisRound, true);
		f_UpdateAchievementScores(3, treeSavedThisRound, true);
		f_UpdateAchievementScores(4, ducksKilledWithBarrel, false);
		f_UpdateAchievementScores(5, treesKilledThisRound, true);
		f_UpdateAchievementScores(6, levianthansKilledThisRound, true);
		f_UpdateAchievementScores(7, cartridgesFound, false);
		f_UpdateAchievementScores(8, GameScore.getInstance().GetScore(), false);
		f_UpdateAchievementScores(9, shotstreakMissed, false);
		f_UpdateAchievementScores(10, ducksKilledWithCar, false);
		f_UpdateAchievementScores(11, fridgeClosedThisRound, true);
		f_UpdateAchievementScores(12, duckKilledThisRound, true);
		f_UpdateAchievementScores(13, GameScore.getInstance().GetScore(), false);
	}

	/// <summary>
	/// Keeps the best single explosion of the round rather than a sum. For example, car blasts of 3
	/// and then 2 leave ducksKilledWithCar at 3.
	/// </summary>
	public void f_AddExplosionStats(string _strKilledObj, int _amount){
		switch (_strKilledObj) {

		case "car":
			if (_amount > ducksKilledWithCar) {
				ducksKilledWithCar = _amount;
			}
			break;

		case "barrel":
			if (_amount > ducksKilledWithBarrel) {
				ducksKilledWithBarrel = _amount;
			}
			break;

		default:
			Logger.Log ("This type of tag is not listed, ignored...");
			break;
		}
	}

	/// <summary>
	/// Resets the streak only while it is under 30. Once a streak reaches 30 it is kept, so it can
	/// still meet a threshold when the round ends.
	/// </summary>
	public void f_ResetShootnmiss(){
		if (shotstreakMissed < 30) {
			shotstreakMissed = 0;
		}
	}

	/// <summary>
	/// Counts every entry whose saved value meets its threshold, so the resulting index assumes the
	/// medals were earned in array order. A missing key reads as 0.
	/// </summary>
	void f_CheckAlreadyAchievedAchievements(){
		for (int i = 0; i < a_achievements.Length; i++) {
			if (PlayerPrefs.GetInt (a_achievements [i].s_title) >= a_achievements [i].i_unlockTreshold) {
				a_achievements [i].f_UnlockmedalAtStart ();
				Logger.Log ("Achievement index number " + a_achievements [i] + " is already unlocked");
				i_currentObjective++;
			}
		}

		// Once all medals are done, the index equals the array length and no objective is printed.
		if (i_currentObjective < a_achievements.Length) {
			FaxMachine.Instance.f_PrintObjective (a_achievements [i_currentObjective].s_description);
		}

		// Index 7 is the slot fed by cartridgesFound, so the cartridge only appears while that
		// objective is current.
		if (i_currentObjective == 7) {
			obj_cartridge.SetActive (true);
		}
	}

	/// <summary>
	/// Progressive slots add the round count to the saved total, for example 4 saved plus 3 this
	/// round gives 7. Other slots save the round value only when that value alone reaches the
	/// threshold.
	/// </summary>
	void f_UpdateAchievementScores(int _slotNr, int _scoreToAdd, bool _progressiveObjective){
		if (_slotNr == i_currentObjective) {
			if (_progressiveObjective) {
				Logger.Log (" Updating score...");
				PlayerPrefs.SetInt (a_achievements [i_currentObjective].s_title, (PlayerPrefs.GetInt (a_achievements [i_currentObjective].s_title) + _scoreToAdd));
				f_CompareAndPotentialUnlock ();

			} else if (_scoreToAdd >= a_achievements [_slotNr].i_unlockTreshold) {
				Logger.Log (" Player has reached tresshold, objective is unlocked.");
				PlayerPrefs.SetInt (a_achievements [i_currentObjective].s_title, _scoreToAdd);
				f_CompareAndPotentialUnlock ();
			}
		}
	}

	/// <summary>
	/// Reads the freshly saved value back and compares it with the threshold of the current
	/// objective.
	/// </summary>
	void f_CompareAndPotentialUnlock(){
		Logger.Log ("Comparing for potential unlock...");
		if (PlayerPrefs.GetInt (a_achievements [i_currentObjective].s_title) >= a_achievements [i_currentObjective].i_unlockTreshold) {
			a_achievements [i_currentObjective].f_UnlockMedalAfterAchievement ();
			Logger.Log ("Unlock requirements met, achievement unlocked");


			// The delay lets the medal's particle burst play before the fax and the unlock sound.
			DOVirtual.DelayedCall (2f, f_PlayUnlockAnimation);
		}
	}

	void f_UnlockAchievement(int i_index){
		Logger.Log ("Unlocking new medal");
		a_achievements [i_index].f_UnlockMedalAfterAchievement ();
	}

	void f_PlayUnlockAnimation(){
		FaxMachine.Instance.f_ObjectiveComplete ();
		au_unlock.Play ();
	}
}
