/*
 * Shows a short-lived shot tracer. On enable it moves this object 60 units along its forward
 * direction and draws a line from the old position to the new one. It then deactivates itself
 * after 0.15 s, so a pool can reuse it.
 */
using UnityEngine;

public class BulletLine : MonoBehaviour
{
    LineRenderer line;

    Vector3 startPos;
    int dist = 60;

    void OnEnable()
    {
        startPos = transform.position;
        line = GetComponent<LineRenderer>();
        transform.position = startPos + transform.forward.normalized * dist;
        line.SetPosition(0, startPos);
        line.SetPosition(1, transform.position);
        line.enabled = true;
        Invoke("KillNow", 0.15f);
    }
    void KillNow()
    {
        gameObject.SetActive(false);
    }
}
