// Stand-in for the VR device plugins (magnet trigger, touchpad, CPU/GPU levels); the host pulls the magnet and queues touches.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MagnetSensor : MonoBehaviour
{
    public delegate void CardboardTrigger();
    // Static, so subscribers stay from scene to scene, as on the device.
    public static event CardboardTrigger OnCardboardTrigger;

    // Stand-in's own: the host pulls the magnet. A handler's exception is reported as the device's Update would.
    public static void Pull()
    {
        try { OnCardboardTrigger?.Invoke(); }
        catch (Exception e) { Engine.Report(e); }
    }

    internal static void ResetStatics() => OnCardboardTrigger = null;
}

public static class OVRTouchpad
{
    public enum TouchEvent { SingleTap, Left, Right, Up, Down }

    public class TouchArgs : EventArgs { public TouchEvent TouchType; }

    public static event EventHandler TouchHandler;

    static readonly List<TouchEvent> queued = new List<TouchEvent>();

    // Stand-in's own: Update calls so far, and the host's queue of touches.
    public static int Polls;
    public static void Queue(TouchEvent touch) => queued.Add(touch);

    public static void Update()
    {
        Polls++;
        TouchEvent[] touches = queued.ToArray();
        queued.Clear();
        foreach (TouchEvent t in touches) TouchHandler?.Invoke(null, new TouchArgs { TouchType = t });
    }

    public static void OnDisable() { }

    internal static void ResetStatics() { queued.Clear(); TouchHandler = null; Polls = 0; }
}

public static class OVRPlugin
{
    public static int gpuLevel { get; set; }
    public static int cpuLevel { get; set; }
}
