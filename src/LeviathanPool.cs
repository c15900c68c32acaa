/*
 * Spawns pooled creatures throughout a round. Starting the game takes one from the pool and
 * reschedules itself after a random delay between `minDelay` and `maxDelay`. Stopping the game
 * cancels the pending spawn.
 */
using UnityEngine;

public class LeviathanPool : MonoBehaviour
{
    private ObjectPool pool;

    public float minDelay;
    public float maxDelay;


    void Start()
    {
        GameController.getInstance().onStartGame += SpawnLeviathan;
        GameController.getInstance().onStopGame += StopSpawning;
        pool = GetComponent<ObjectPool>();
    }


    public void SpawnLeviathan()
    {
        pool.GetPooledObject().SetActive(true);
        // Each spawn schedules the next one, so the chain continues until `StopSpawning` cancels
        // it.
        Invoke("SpawnLeviathan", CalcNextDelay());
    }

    public void StopSpawning()
    {
        CancelInvoke("SpawnLeviathan");
    }

    float CalcNextDelay()
    {
        return Random.Range(minDelay, maxDelay);
    }
}
