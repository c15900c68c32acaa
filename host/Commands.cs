// Host: the player's commands, one a line, as read from standard input (also called by the tests).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
    public static void Run(string line)
    {
        int hash = line.IndexOf('#');
        string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string arg = w.Length > 1 ? w[1].Trim() : "";
        try
        {
            switch (w[0])
            {
                case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); return;
                case "show": Show(); return;
                case "key": Input.Press(Enum.Parse<KeyCode>(arg, true)); break;
                case "click": Input.PressMouse(0); break;
                case "tap": Input.PressButton("Tap"); break;
                case "magnet": MagnetSensor.Pull(); break;
                case "touch": OVRTouchpad.Queue(Enum.Parse<OVRTouchpad.TouchEvent>(arg, true)); break;
                case "aim": Aim(arg); return;
                default: Console.WriteLine("error: unknown command: " + line.Trim()); return;
            }
            Engine.Frame();
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
        }
    }

    // Turns the head, both hands and both gun tips toward the first active object of that name
    // (one still standing, if any: a shot duck stays active until it goes back to its pool),
    // runs one frame and points again, as a player keeps pointing at a moving target.
    public static void Aim(string name)
    {
        Transform[] found = Object.FindObjectsOfType<Transform>().Where(t => t.name == name).ToArray();
        Transform target = found.FirstOrDefault(t => { HFX_Base h = t.GetComponentInChildren<HFX_Base>(); return h == null || h.health > 0; })
            ?? found.FirstOrDefault() ?? throw new ArgumentException("no active object named " + name);
        Point(target);
        Engine.Frame();
        Point(target);
    }

    static void Point(Transform target)
    {
        if (!target) return;
        Collider c = target.GetComponentInChildren<Collider>();
        Vector3 p = c != null ? c.bounds.center : target.position;
        if (Camera.main != null) Camera.main.transform.LookAt(p);
        foreach (Gun g in Object.FindObjectsOfType<Gun>())
        {
            g.transform.parent.LookAt(p);
            g.tip.LookAt(p);
        }
    }

    // What the player reads: every active TextMesh and UI Text.
    public static void Show()
    {
        foreach (TextMesh t in Object.FindObjectsOfType<TextMesh>()) Console.WriteLine(t.name + ": " + t.text?.Replace("\n", " "));
        foreach (Text t in Object.FindObjectsOfType<Text>()) Console.WriteLine(t.name + ": " + t.text?.Replace("\n", " "));
    }
}
