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
        gunLeft.position = Vector3.zero;
        gunLeft.rotation = Quaternion.Euler(45, 0, 0);

        gunRight.parent = rightHand;
        gunRight.position = Vector3.zero;
        gunRight.rotation = Quaternion.Euler(45, 0, 0);
    }
}
