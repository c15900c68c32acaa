using UnityEngine;
using DG.Tweening;

/*
  This is DuckSpawner.cs
  This is the original way I spawned ducks. Is the most passively control.
  It spawns more and more, and has one type of duck. Seems a little boring
  the ducks were a little boring. See SpawnController.cs for the next iter
*/

public class DuckSpawner : MonoBehaviour
{
	// pool to draw from. The pool is what keeps all the ducks,
	// with references to the model, duck script, etc.
	public ObjectPool duckPool;
	// the default easing style
	public Ease ease;
	// int to see how many there have been spawned
	private int spawnedDucks = 0;

	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < startingDucks; i++)
		{
			SpawnDuck();
		}
	}
	
	void Update ()
	{
	
	}

	/// <summary>
	/// This is the function to bring a new duck out of the pool
	/// </summary>
	private void SpawnDuck()
	{
		if(spawnedDucks < totalDucks)
		{
			spawnedDucks++;
			duckPool.GetPooledObject().SetActive(true);
		}
	}

	public int startingDucks = 10;
	public int totalDucks = 100;
}
