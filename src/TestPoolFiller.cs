using UnityEngine;

/// <summary>
/// used this first for testing the pool,
/// It's not used now.
/// </summary>
public class TestPoolFiller : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	public ObjectPool pool;
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.S) || Input.GetButtonDown("Tap"))
		{
			pool.GetPooledObject().SetActive(true);
		}
	}
}
