// The start: builds the game's scenes in code and plays them from typed commands, one a line,
// printing the events as they happen. dotnet run --project example [-- PLATFORM]
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android;
        Engine.Reset("prefs.txt");
        Scenes.Install();
        Engine.Load(0);
        for (string line; !Engine.Quit && (line = Console.ReadLine()) != null;)
            Commands.Run(line, Console.Out);
    }
}
