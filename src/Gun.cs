using System;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(AudioSource))]
public class Gun : MonoBehaviour
{
    // the main class for the gun functionality

    AudioSource audioSource;
    public AudioClip[] fireClips;

    public Transform tip;
    public GameObject bullet;
    public int handID;
    private RaycastHit hit;
    private float damage = 20;
    private bool canShoot = true;
    private float charged = 1;    // only used for the cooldown - NOT the actual charge time 
    public float rechargeTime = 0.1f;            // the time between each shot
    public ObjectPool bulletPool;

	// Use this for initialization
	void Start () {
        // assign the audiosource
        audioSource = GetComponent<AudioSource>();
    }

    // fireing function
    public bool DoFire()
    {
        // if the gun has had enough time to 'charge' and the holster hasn't been touched
        if (charged == 1 && canShoot && transform.parent.parent.tag != "Holster")
        {
            charged = 0;
            ShootBullet();
            // fire a ray to determine hit on enemy
            DoRaycast();

            return true;
        }
        else
        {
            return false;
        }
    }
    void ShootBullet()
    {
        // take a bullet object from the pool
        GameObject b = bulletPool.GetPooledObject();
        b.transform.position = tip.transform.position;
        b.transform.rotation = tip.transform.rotation;
        b.SetActive(true);
        audioSource.PlayOneShot(fireClips[UnityEngine.Random.Range(0,fireClips.Length)]);

        // tween the cooldown
        DOTween.To(() => charged, x => charged = x, 1, rechargeTime);
    }
    void DoRaycast()
    {
        // do ray and check on hit with the duck

        if (Physics.Raycast(tip.transform.position, tip.transform.forward, out hit, 100))
        {
            // -- Achievement
            // reset streak if player hits something
            Achievements.Instance.f_ResetShootnmiss();

            // get the duck/enemy component if player is targeting one of these
            HFX_Base h = hit.collider.gameObject.GetComponent<HFX_Base>();
            Basebutton button = hit.collider.GetComponent<Basebutton>();

            if ( button != null)
            {
                button.SendMessage("f_PressButton", SendMessageOptions.DontRequireReceiver);
                Logger.Log("Buttonpress is called from gun class.");
            }
            // run the hit method on the enemy if player targeted one
            if (h != null)
            {
                
                h.DoHit(damage, hit.point);
                // check to apply force to the killed object ( gives a nice chain-reaction effect )
                if (h.body)
                {
                    h.body.AddForceAtPosition((h.transform.position - hit.point).normalized * 3, hit.point, ForceMode.Impulse);
                }
            }
        }
        else
        {
            // -- Achievement
            Achievements.Instance.shotstreakMissed++;
        }
        
    }
}
