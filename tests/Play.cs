// Test helpers: each test starts a fresh engine with the host's scenes and plays commands as a user does.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected Play()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "duck-tests", Guid.NewGuid().ToString("N")));
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        Scenes.Platform = DeviceSetup.PLATFORM.CARDBOARD;
        Scenes.Register();
    }

    // Loads a scene as the host does and runs its first frame (Start).
    protected void Load(int scene, DeviceSetup.PLATFORM platform = DeviceSetup.PLATFORM.CARDBOARD)
    {
        Scenes.Platform = platform;
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    // What `show` prints.
    protected static string Shown() { return Printed(Commands.Show); }

    // What the game prints to standard output while it plays.
    protected static string Printed(Action play)
    {
        StringWriter o = new StringWriter();
        TextWriter was = Console.Out;
        Console.SetOut(o);
        try { play(); }
        finally { Console.SetOut(was); }
        return o.ToString();
    }

    protected static T Get<T>(string name = null) where T : Component
    {
        return Object.FindObjectsOfType<T>(true).First(c => name == null || c.name == name);
    }

    protected static GameObject Obj(string name) { return Get<Transform>(name).gameObject; }

    public virtual void Dispose() { Assert.Equal(0, Engine.Exceptions); }
}
