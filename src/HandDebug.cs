using System;
using UnityEngine;

public class HandDebug : MonoBehaviour
{
    public Transform handLeft;
    public Transform handRight;
    public Vector3 offset;
    public Vector3 rot;
    public bool showHands;
    public Transform head;
    public Transform crosshair;

    [Range(0.01f,1.0f)]
    public float smoothing = 0.8f;

    public Transform leftHandHolder;
    public Transform rightHandHolder;

    public Transform leftHandTarget;
    public Transform rightHandTarget;

void Start()
    {
        if (showHands)
        {
            ShowHands();
        }
    }

    void Update()
    {
        // G can only switch the hands on; there is no key to hide them again.
        if (Input.GetKeyDown(KeyCode.G)&&!showHands)
        {
            showHands = true;
            ShowHands();
        }
        if (showHands)
        {
            transform.position = head.position;
            // The lerp factor is `smoothing` × 50 × `deltaTime`, e.g. 0.8 at 60 fps ≈ 0.67 per
            // frame. `Lerp` clamps the factor at 1, so at low frame rates the rig snaps straight
            // to its target.
            transform.rotation = Quaternion.Lerp(transform.rotation, head.rotation, smoothing*50f * Time.deltaTime);
            // Aiming happens before the holders move, so the aim uses the previous frame's
            // positions.
            leftHandHolder.LookAt(crosshair);
            rightHandHolder.LookAt(crosshair);

            leftHandHolder.position = Vector3.Lerp(leftHandHolder.position, leftHandTarget.position, smoothing * 50f * Time.deltaTime);
            rightHandHolder.position = Vector3.Lerp(rightHandHolder.position, rightHandTarget.position, smoothing * 50f * Time.deltaTime); 

            // These rays are drawn only in the editor's Scene view.
            Debug.DrawRay(leftHandHolder.position, leftHandHolder.forward);
            Debug.DrawRay(rightHandHolder.position, rightHandHolder.forward);
        }
    }
    void ShowHands()
    {
        handLeft.parent = leftHandHolder;
        handRight.parent = rightHandHolder;
        handLeft.localRotation = Quaternion.Euler(rot);
        handRight.localRotation = Quaternion.Euler(rot);

        handLeft.localPosition = Vector3.zero;
        handRight.localPosition = Vector3.zero;
    }
}
