/*
 * When this object awakes, sets the OVRPlugin GPU level to 1 and CPU level to 3.
 */
using UnityEngine;

public class SetGPUCPU : MonoBehaviour
{
    void Awake()
    {
        OVRPlugin.gpuLevel = 1;
        OVRPlugin.cpuLevel = 3;

    }
}
