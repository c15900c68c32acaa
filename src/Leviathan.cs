/*
 * Makes a creature surface, face the world origin, then sink again. When enabled it plays audio
 * and rises to y = 1.5 over 1 s. After a further 3 s it sinks back to the height recorded in
 * `Awake`, then resets its `HFX_Base` and deactivates its parent. `Hit` cuts this short: it stops
 * sound, tweens and the scheduled sink, snaps down and returns it to the pool at once.
 */
using UnityEngine;
using DG.Tweening;

public class Leviathan : MonoBehaviour
{
    private float uptimeduration = 3;
    private float tweenDuration = 1;
    private float upHeight = 1.5f;
    private HFX_Base hfxBase;
    private float hideHeight;

    private Transform cameraTargetPosition;

    public AudioSource audioSource;

    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        hfxBase = GetComponent<HFX_Base>();
        hideHeight = transform.position.y;
    }

    void OnEnable()
    {
        audioSource.Play();
        transform.DOMoveY(upHeight, tweenDuration);
        // `GoDown` starts 4 s after enable: 1 s rising plus 3 s at the top.
        Invoke("GoDown", tweenDuration + uptimeduration);
    }
    private void Update()
    {
        transform.LookAt(Vector3.zero);
    }


    void GoDown()
    {
        transform.DOMoveY(hideHeight, tweenDuration).OnComplete(SendToPool);
    }

    public void Hit()
    {
        audioSource.Stop();
        transform.DOKill();
        CancelInvoke("GoDown");
        // A zero-duration tween snaps it straight back to the hidden height.
        transform.DOMoveY(hideHeight, 0);

        SendToPool();
    }

    void SendToPool()
    {
        hfxBase.Reset();
        // The parent is deactivated, so the pooled object is the parent, not this transform.
        transform.parent.gameObject.SetActive(false);

    }
}
