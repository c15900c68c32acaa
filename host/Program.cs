// Host: starts the game on the stand-in engine and plays the commands read from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        int scene = 0;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--scene") scene = int.Parse(args[i + 1]);
            else if (args[i] == "--platform") Scenes.Platform = Enum.Parse<DeviceSetup.PLATFORM>(args[i + 1], true);
        }
        Scenes.Register();
        Engine.SceneLoaded += (index, name) => Console.WriteLine("scene " + index + " " + name);
        Engine.LoadScene(scene);
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}
