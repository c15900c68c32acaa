/*
 * Keeps a fixed set of particle objects that are reused in turn. `Occupy` creates `poolSize`
 * copies under this object at a standby position. `SpawnObject` takes the next slot in round-robin
 * order, scales and places it, optionally reparents it, and plays it. After `timeActive` seconds
 * it stops the effect; 2 s later it moves the object far away and reparents it back to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ParticlePool : MonoBehaviour
{
    public GameObject obj_pooledObj;

    private List<GameObject> pooledObjects;

    public int poolSize = 20;

    private int i_currentInPool;

    private Vector3 standByPosition = new Vector3(0,-10,0);

    private void Start()
    {
        Occupy();
    }

    public void Occupy()
    {
        pooledObjects = new List<GameObject>();
        // The list is new, so the loop always runs from 0 and creates exactly `poolSize` objects.
        for (int i = pooledObjects.Count; i < poolSize; i++)
        {
            GameObject o = Instantiate(obj_pooledObj);
            o.transform.parent = transform;
            o.transform.localPosition = standByPosition;
            pooledObjects.Add(o);
        }
    }
    
    public void SpawnObject(Vector3 spawnPoint, float fl_scale, float timeActive, GameObject obj_ObjectToParentUnder)
    {
        // This reads the current slot before advancing, so the pool must hold at least one object.
        Logger.Log("Current in pool being handeled" + pooledObjects[i_currentInPool].name);
        // The index advances before use, so with 20 objects spawns use slots 1, 2 … 19, then 0. A
        // slot is reused even if its effect is still playing.
        i_currentInPool++;
        if(i_currentInPool >= pooledObjects.Count)
        {
            i_currentInPool = 0;
        }
        
        pooledObjects[i_currentInPool].transform.localScale = new Vector3(fl_scale, fl_scale, fl_scale);
        // `spawnPoint` is local to the pool's own transform, since the object is still parented
        // here.
        pooledObjects[i_currentInPool].transform.localPosition = spawnPoint;
        if (obj_ObjectToParentUnder != null)
        {
            pooledObjects[i_currentInPool].transform.parent = obj_ObjectToParentUnder.transform;
            // Reparenting keeps the world position; the effect is then pulled back 0.3 along the
            // new parent's local Z.
            pooledObjects[i_currentInPool].transform.localPosition -= new Vector3(0, 0, 0.3f);
        }

        pooledObjects[i_currentInPool].GetComponent<ParticleSystem>().Play();
        Logger.Log("Playing particle effect");
        // Copying the index lets the delayed calls act on this slot, even after later spawns have
        // moved `i_currentInPool`.
        int i_spawned = i_currentInPool;
        DOVirtual.DelayedCall(timeActive, () => StopSystem(i_spawned));
    }

    void StopSystem(int i_spawned)
    {
        pooledObjects[i_spawned].GetComponent<ParticleSystem>().Stop();
        // The 2 s wait lets already-emitted particles finish before the object is moved away.
        DOVirtual.DelayedCall(2, () => ResetParticle(i_spawned));
    }

    void ResetParticle(int i_spawned)
    {
        // Spent objects go to (1000, 1000, 1000), not the standby position used by `Occupy`.
        pooledObjects[i_spawned].transform.localPosition = new Vector3(1000, 1000, 1000);
        pooledObjects[i_spawned].transform.parent = gameObject.transform;
    }
}
