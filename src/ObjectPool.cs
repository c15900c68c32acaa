using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Object pooling provides a way to reuse GameObjects rather than destroying and 
/// creating new ones constantly. This is because the constant creating and destroying
/// of objects is a major performance drain (except in some cases, and with some editions
/// of unity). 
/// Is an important script that was downloaded from: 
/// http://wiki.unity3d.com/index.php?title=Dynamicprefabpooling
/// </summary>
public class ObjectPool : MonoBehaviour
{
	//the object to pool
	public GameObject pooledObject;

	//list to hold all generated objects
	List<GameObject> pooledObjects;

	//amount to pool. sets the base size of the list
	public int pooledAmount = 20;

	//if the pool runs out of items, will it make more?
	public bool willGrow = true;

	//use this for initialization
	void Awake()
	{
		Occupy();
	}

	/// <summary>
	/// Clear this instance.
	/// destroys all generated objects
	/// </summary>
	public void Clear()
	{
		Logger.Log("destroying pooled objects" + pooledObjects.Count);

		for(int i = 0;i < pooledObjects.Count;i++)
		{
			Destroy(pooledObjects[i]);
		}

		pooledObjects.Clear();

		Logger.Log("pooledObjects.Count :" + pooledObjects.Count);

	}

	/// <summary>
	/// Occupy this instance.
	/// Occupies the list with how many ever pooledAmount is.
	/// It instantiates and puts the bulk at the start. 
	/// If the pool runs out, one at a time can be instantiated.
	/// </summary>
	public void Occupy ()
	{
		pooledObjects = new List<GameObject>();
		for(int i = pooledObjects.Count; i < pooledAmount; i++)
		{
			GameObject obj = Instantiate(pooledObject);
			obj.transform.parent = transform;
			obj.SetActive(false);
			pooledObjects.Add(obj);
		}
	}

	/// <summary>
	/// Returns all to pool.
	/// This is what needs to happen at the end of a game. Gee if I can get it out...
	/// </summary>
	public void ReturnAllToPool ()
	{
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			pooledObjects[i].SetActive(false);
		}
	}

	/// <summary>
	/// Gets the active in hierarchy.
	/// This is what is used for  get the count of how many ducks are on
	/// the board
	/// </summary>
	/// <returns>The active in hierarchy.</returns>
	public List<GameObject> GetActiveInHierarchy()
	{
		List<GameObject> activeObjs = new List<GameObject>();

		for (int i = 0; i < pooledObjects.Count; i++)
		{
			if (pooledObjects[i].activeInHierarchy)
			{
				activeObjs.Add(pooledObjects[i]);
			}
		}
		return activeObjs;
	}


	/// <summary>
	/// Gets the active count.
	/// returns the count of how many... there doesn't need to be one.
	/// but it does it directly, rather than the old way of getting the list.
	/// </summary>
	/// <returns>The active count.</returns>
	public int GetActiveCount () {
		int activeObjCount = 0;
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			if (pooledObjects[i].activeInHierarchy)
			{
				activeObjCount ++;
			}
		}
		return activeObjCount;
	}	


	/// <summary>
	/// Gets the pooled object.
	/// This is the second part of the object pool. If the object
	/// is activeinHierarchy, it can't be used. The active ones stay 
	/// in the scene. They are deactivated, and then for use they are
	/// re-enabled. 
	/// When you're done with them, you have to deactivate them, or they
	/// will never get reused. to prevent memory from getting destroyed, !!!!
	/// </summary>
	/// <returns>The pooled object.</returns>
	public GameObject GetPooledObject()
	{
		if(pooledObjects == null) return null;
		for(int i = 0;i< pooledObjects.Count;i++)
		{
			if(!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}

		if(willGrow) //if it runs out, give another
		{
			GameObject obj = Instantiate(pooledObject);
			pooledObjects.Add(obj);
			return obj;
		}

		return null;
	}
}
