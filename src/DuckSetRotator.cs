using UnityEngine;
using DG.Tweening;
using System;

public class DuckSetRotator : MonoBehaviour
{
    private float rotSpeed;
    public float minRotSpeed = 0.1f;
    public float maxRotSpeed = 0.3f;
    Transform[] bodies;
	int bodyCount;
    float startTime;
	float duration = 100f;
	bool movingAway;
	bool hasSpawned;
    public int scoreValue = 150;
    public bool spiral = false;
    private float spiralRot = 0.8f;

    void Start()
    {
        startTime = Time.time;
        bodies = GetComponentsInChildren<Transform>();
        // make one less than the actual total count
        bodyCount = bodies.Length - 1;
		// work out if the set is rotating forwards or backwards
        rotSpeed = UnityEngine.Random.Range(minRotSpeed, maxRotSpeed);
        if (UnityEngine.Random.value > 0.5f)
        {
            rotSpeed *= -1;
        }
        CheckFacing();
        transform.DOLocalMove(new Vector3(0, 3, 0), 2f);
    }

    void Update()
    {
        // perform rotation
        transform.Rotate(0, rotSpeed * Time.deltaTime * 90, 0, Space.World);
        if (spiral)
        {
            transform.Rotate(0, 0, spiralRot, Space.Self);
        }
		// lower away the parent object after the duration time runs out (generous)
        if (startTime + duration < Time.time && !movingAway)
        {
            movingAway = true;
            transform.DOLocalMove(new Vector3(0, -2, 0), 2.0f).OnComplete(TrySpawn);
            CleanUp(this.gameObject, 2.5f);
        }
    }
    public void KillDuck(GameObject d)
    {
        Logger.Log("Killed a duck from a set");
        // keep track of the ducks remaining in the set
        bodyCount--;
        if (d.GetComponent<LookAtSpiral>() != null)
        {
            d.GetComponent<LookAtSpiral>().StopLookAtSpiral();

        }
        
        // stop the ducks individual up and down movements
        if (d.GetComponent<DuckSetUpAndDown>() != null)
        {
            d.GetComponent<DuckSetUpAndDown>().StopUpAndDownAnim();
        }
		// if there's less than one duck left then get ready to spawn another
        if (bodyCount < 1)
        {
            TrySpawn();
            // stop the movement of the set as well and clean up the parent object
            transform.DOKill();
            CleanUp(this.gameObject, 3.0f);
        }
    }
    void TrySpawn()
    {
        if (!hasSpawned)
        {
            hasSpawned = true;
        }
    }
    void CleanUp(GameObject g, float t)
    {
        Destroy(g, t);
    }
    void CheckFacing()
    {
        if (rotSpeed < 0)
        {
            // go though all the child transforms and apply the spritesheet flip on their renderer (to remove waste from draw call)
            foreach (Transform b in bodies)
            {             
                if (b == transform)
                {
                    continue;
                }
                if (b.GetComponent<SpriteRenderer>() != null)
                {
                    b.GetComponent<SpriteRenderer>().flipX = true;
                }
            }
        }
        else if (rotSpeed > 0)
        {
            foreach (Transform b in bodies)
            {
                if (b == transform)
                {
                    continue;
                }
                if (b.GetComponent<SpriteRenderer>() != null)
                {
                    b.GetComponent<SpriteRenderer>().flipX = false;
                }
            }
        }
    }
}
