/*
 * At startup, attaches each gun to its hand, places it at the hand's origin and tilts it 45° about
 * X.
 */
using UnityEngine;

public class HandCollectorVive : MonoBehaviour
{
    public Transform gunLeft;
    public Transform gunRight;
    public Transform leftHand;
    public Transform rightHand;
    // Use this for initialization
    void Start() {
        gunLeft.parent = leftHand;
        gunLeft.localPosition = Vector3.zero;
        gunLeft.localRotation = Quaternion.Euler(45, 0, 0);

        gunRight.parent = rightHand;
        gunRight.localPosition = Vector3.zero;
        gunRight.localRotation = Quaternion.Euler(45, 0, 0);
    }
}
