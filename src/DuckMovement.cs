/*
 * Flies a duck on a circle around the world origin. The parent turns about Y while the child
 * `body` sits out at a random distance from `distances`. Every 0.5–5 s it picks a new turn speed
 * and direction, a new height, and sometimes plays a sound. `KillDuck` freezes the motion, reports
 * the kill to `GameController` and `Achievements`, and after 5 s resets the object and deactivates
 * it for pooling.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class DuckMovement : MonoBehaviour
{
    private float rotSpeed;
    private float minHeight = 1.0f;
    private float maxHeight = 3.0f;
    private float nextHeightTarget = 2.0f;
    public float minRotSpeed = 0.1f;
    public float maxRotSpeed = 0.3f;
    private Vector3 startPosition;
    private Quaternion startRotation;
    public GameObject body;
    public int[] distances;

    private AudioSource audioSource;
    public AudioClip audioClip;

    private float _t;

    private float changeTime;

    private bool isAlive = true;

    private void Awake()
    {
        // `distances` must be non-empty: the integer `Random.Range` excludes its upper bound, so
        // the index is always valid. The offset is captured once here, because `Awake` does not
        // run again when the object is reused.
        body.transform.position = new Vector3(0, 0, distances[UnityEngine.Random.Range(0, distances.Length)]);
        startPosition = body.transform.localPosition;
        startRotation = body.transform.localRotation;

        transform.position = new Vector3(0, -2, 0);
        // The integer overload gives a starting heading from 0 to 358 degrees.
        transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 359), 0);
    }

    // Use this for initialization
    void Start()
    {
        audioSource = body.GetComponent<AudioSource>();
        changeTime = UnityEngine.Random.Range(0.5f, 5f);
        ChangeDirection();
    }

    // Update is called once per frame
    void Update()
    {
        if (isAlive)
        {
            // `rotSpeed` scaled by 90 gives degrees per second, e.g. 0.2 → 18°/s; a negative speed
            // reverses the direction of travel.
            transform.Rotate(0, rotSpeed * Time.deltaTime * 90, 0);
            // The step is 0.01 units per frame, not per second, so the climb rate depends on frame
            // rate, e.g. 0.6 units/s at 60 fps.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, nextHeightTarget, 0), 0.01f);
            _t += Time.deltaTime;
            if (_t > changeTime)
            {
                _t = 0;
                changeTime = UnityEngine.Random.Range(0.5f, 5f);
                ChangeDirection();
                PickNewFlyHeight();
            }
        }
    }

    void ChangeDirection()
    {
        // The clip plays on about one in five direction changes.
        if (UnityEngine.Random.value > 0.8f)
        {
            if (audioClip)
            {
                audioSource.PlayOneShot(audioClip);
            }
        }
        rotSpeed = UnityEngine.Random.Range(minRotSpeed, maxRotSpeed);
        if (UnityEngine.Random.value < 0.5f)
        {
            rotSpeed *= -1;
        }
        CheckFacing();
    }

    void PickNewFlyHeight()
    {
        nextHeightTarget = UnityEngine.Random.Range(minHeight, maxHeight);
    }

    void CheckFacing()
    {
        // The sprite flip follows the turning direction. A speed of exactly zero leaves the
        // current flip unchanged.
        if (rotSpeed < 0)
        {
            foreach (SpriteRenderer r in GetComponentsInChildren<SpriteRenderer>())
            {
                r.flipX = true;
            }
        }else if(rotSpeed > 0)
        {
            foreach (SpriteRenderer r in GetComponentsInChildren<SpriteRenderer>())
            {
                r.flipX = false;
            }
        }
    }

    public void KillDuck(GameObject d)
    {
        GameController.getInstance().KilledDuck();
        Achievements.Instance.f_AddStats(this.gameObject.tag);
        isAlive = false;
        // With `isAlive` false, `Update` stops turning the duck; `SendObjectToPool` runs 5 s
        // later.
        Invoke("SendObjectToPool", 5);
    }


    void SendObjectToPool()
    {
        ResetObject();
        this.gameObject.SetActive(false);
    }

    void ResetObject()
    {
        // Putting the parent back at height -2 makes a reused duck rise again towards its height
        // target.
        transform.position = new Vector3(0, -2, 0);

        body.transform.localPosition = startPosition;
        body.transform.localRotation = startRotation;
        isAlive = true;
        //Reset HFX object
        body.GetComponent<HFX_Base>().Reset();
    }
}
