/*
 * Fires two guns in turn, left then right. It fires on a press of the "Tap" button (once per
 * press), on each mouse-button press, and on a Cardboard magnet pull when that platform is active.
 * Each successful shot plays a short recoil rotation on the firing hand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MobileGunController : MonoBehaviour
{
    public Transform leftHand;
    public Transform rightHand;
    public Gun leftGun;
    public Gun rightGun;

    public MagnetSensor scr_MagnetSensor;


    int fireIndex = 0;
    bool _tapped;


    private void Start()
    {
        if (DeviceSetup.Instance.Platform == DeviceSetup.PLATFORM.CARDBOARD)
        {
            MagnetSensor.OnCardboardTrigger += f_MagnetPullFire;
        }
    }

    void Update()
    {
        // `_tapped` stops a held tap from firing every frame; mouse presses are already one-frame
        // events.
        if ((Input.GetButton("Tap")&& !_tapped)|| Input.GetMouseButtonDown(0)){
            f_Fire();
        }
        // Released: the next tap fires again.
        if (!Input.GetButton("Tap")) _tapped = false;
    }

    private void OnDestroy()
    {
        // The magnet's event outlives the scene: a reloaded "Game" must not fire these guns.
        MagnetSensor.OnCardboardTrigger -= f_MagnetPullFire;
    }

    private void f_MagnetPullFire()
    {
        f_Fire();
        Logger.Log("Mobileguncontroller recieved request from Magnetsensor script.");
    }

    private void f_Fire()
    {
        _tapped = true;
        // The turn passes to the other gun even when this gun could not fire, e.g. during its
        // cooldown.
        if (fireIndex == 0)
        {
            FireGun(leftHand, leftGun, leftHand.parent.rotation * Quaternion.Euler(90, 0, 0));
        }
        else {
            FireGun(rightHand, rightGun, rightHand.parent.rotation * Quaternion.Euler(90, 0, 0));
        }
        fireIndex++;
        if (fireIndex >= 2)
        {
            fireIndex = 0;
        }
    }

    void FireGun(Transform hand, Gun gun, Quaternion dir)
    {
        if (gun.DoFire())
        {
            // The recoil lasts 80% of the gun's recharge time, e.g. 0.08 s for 0.1 s, so it ends
            // before the gun can fire again.
            hand.DOPunchRotation(new Vector3(-12, 0, 0), gun.rechargeTime * 0.8f, 3, 2);
        }
    }
}
