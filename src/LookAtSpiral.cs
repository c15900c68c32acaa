/*
 * Cancels the parent's rotation about Z by applying the opposite local angle. The sign flips when
 * the parent's X scale is negative. `StopLookAtSpiral` freezes it at its last angle.
 */
using UnityEngine;

public class LookAtSpiral : MonoBehaviour
{
    private float offset;
    private bool doLook = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (doLook)
        {
            if (transform.parent.localScale.x < 0)
            {
                offset = transform.parent.localRotation.eulerAngles.z;
            }else
            {
                // For example, a parent Z angle of 30° gives a local angle of -30°, so the child
                // appears unrotated.
                offset = transform.parent.localRotation.eulerAngles.z * -1;
            }
            
            transform.localRotation = Quaternion.Euler(0, 0, offset);
        }
        
    }

    public void StopLookAtSpiral()
    {
        doLook = false;
    }
}
