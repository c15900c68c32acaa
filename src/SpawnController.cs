using UnityEngine;
using DG.Tweening;

/*
  These ducks go slow at first, and then speed up. When they
  do, we end up with a bunch of ducks on the board at once. It becomes
  really hard to see what's going on.  This controler allows us to 
  control and limit the ducks. The baseCap is the cap the game starts
  out at. The skillCap is the amount that will be added for each kill the
  player makes, there's no cap to this, since the game will end after 90 ducks.
*/
public class SpawnController : MonoBehaviour
{
	//pool of ducks to draw from.
	public ObjectPool[] pools;

	// cap of how many ducks allowed on the board at once,
	// it's combined from base and skill caps.
	float totalCap = 0;
	// baseCap is what the game starts with. staticly typed for the start
	float baseCap;
	// total/start amount of skill cap. Oftain starts at 0, so mostly useless.
	public float startSkillCap;
	// the total skill cap this game.
	float skillCap;
	// interval for ducks to spawn. Starts a little slow.
	public float spawnInterval;

	// static minimum spawn interval constant
	const float MIN_SPAWN_INT = 0.3f;
	//static maximum spawn interval constant
	const float MAX_SPAWN_INT = 1f;

	// The balance between the amount of ducks on the board / totalcap.
	// the higher the ratio, the slower the ducks spawn.  2 == fast, .1 == slow.
	float spawnRatio;

	// amount to increase the base cap at the start of the game 10
	public float startBaseCap = 10f;
	// at the max of ducks spawning, how many ducks can be on the board at once. 100
	public float baseCapMax = 100f;
	// when a duck is killed, increase their skill cap by this amount. 0.1
	public float skillCapMod = 0.1f;
	// how much to increase skillcap for each duck 50
	public float skillCapMax = 50f;
	//work like singleton
	private static SpawnController _instance;

	/// <summary>
	/// hack that supports a singleton and the old fashioned way...
	/// </summary>
	/// <returns>The instance.</returns>
	public static SpawnController getInstance()
	{
		return _instance;
	}

	// Use this for initialization
	void Start ()
	{
		_instance = this;
		baseCap = startBaseCap;
		skillCap = startSkillCap;
		GameController.getInstance().onStartGame += StartGame;
		GameController.getInstance().onStopGame += StopGame;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.S))
		{
			StopGame();
		}
	}

	/// <summary>
	/// starts the game spawning ducks!
	/// it starts by making what basecap is not the totalcap, which was updated
	/// by the player hits. It also makes it very sloppy, interpolating
	/// what the cap should be until the end of the game, 90 seconds.
	/// Then it calls spawnduck, which will continue to call itself in an interval,
	/// until it is killed
	/// </summary>
	public void StartGame()
	{
		totalCap = baseCap + skillCap;
		//to end the game faster, we increase the cap through a tween
		DOTween.To(x => baseCap = x,baseCap,baseCapMax,GameTimer.getInstance().GetTotalGameTime * 0.9f).SetEase(Ease.Linear).SetId("SpawnDucks");
		SpawnDuck();
		Logger.Log("Spawning Ducks...");
	}

	/// <summary>
	/// stops the game
	/// it kills the calling to the spawnducks,
	/// I have to make a static call to get the pools, to reset all
	/// of the ducks to inactive
	/// it resets baseCap, SkillCap is pointless because it spawns
	/// in here from scratch each start
	/// </summary>
	public void StopGame()
	{
		for(int i = 0; i < pools.Length;i++)
			pools[i].ReturnAllToPool();

		DOTween.Kill("SpawnDucks");
		baseCap = startBaseCap;
		skillCap = startSkillCap;
	}

	/// <summary>
	/// Increases the skill cap.
	/// Makes for challening behavior. Hit all of the ducks. 
	/// God tier? Hit all of the ducks in the sky at once. The player uses
	/// this static call when they hit a duck. Alwayes does this no matter
	/// what duck
	/// </summary>
	public void IncreaseSkillCap()
	{
		skillCap += skillCapMod; //re binaries...
		//clamp the skill cap, because it will screw up the spawn ratio
		skillCap = Mathf.Min(skillCap,skillCapMax);
		Logger.Log("Duck killed, skillcap increased to: " + skillCap);
	}

	/// <summary>
	/// Spawns one of the three ducks,
	/// This first checks to see if spawning will exceed the cap,
	/// it then checks to see if it should spawn a boss duck
	/// It also sets the rotation to random so the shooting is more accurate
	/// Then it calculates the spawn ratio, and sets the spawn interval,
	/// to help start out very slow, and end very fast.
	/// </summary>
	void SpawnDuck ()
	{
		totalCap = baseCap + skillCap;
		int totalDucks = GetTotalDucks();

		if(totalDucks < totalCap) //do we need another duck?
		{ 
			if (Random.value < 0.08f) // Spawn boss duck with 8% chance
			{
				pools[2].GetPooledObject().SetActive(true);
			} else { // Spawn standard duck
				int idx = Random.Range(0,2);
				pools[idx].GetPooledObject().SetActive(true);
			}
		}
	
		spawnRatio =  totalDucks / totalCap;
		spawnInterval = MIN_SPAWN_INT + (spawnRatio * 0.7f);
		DOVirtual.DelayedCall(spawnInterval,SpawnDuck,true).SetId("SpawnDucks");	
	}

	/// <summary>
	/// Gets the total ducks spawned
	/// all of the headache of going through each pool
	/// </summary>
	/// <returns>The total ducks.</returns>
	int GetTotalDucks()
	{
		int value = 0;
		for(int i = 0; i < pools.Length;i++)
			value += pools[i].GetActiveCount();

		return value;
	}
}
