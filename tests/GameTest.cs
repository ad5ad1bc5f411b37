using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes on a fresh engine with a temporary prefs file.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.OnEvent = null;
        Application.platform = RuntimePlatform.Android;
        Engine.Reset(prefs);
        Scenes.Install();
    }

    protected void Start(int scene, params string[] commands)
    {
        Engine.Load(scene);
        Run(commands);
    }

    protected void Run(params string[] commands)
    {
        foreach (var line in commands) Commands.Run(line, output);
    }

    protected static bool Printed(string text) => Engine.Events.Contains(text);
    protected static bool Drawn(string text) => Engine.Drawn.Any(d => d.Contains(text));
    protected static T Script<T>() where T : Component => Engine.Objects().Select(g => g.GetComponent<T>()).First(c => c != null);
    protected static GameObject Obj(string name) => Engine.Objects().First(g => g.name == name);

    public void Dispose()
    {
        File.Delete(prefs);
        Assert.DoesNotContain(Engine.Events, e => e.StartsWith("exception in"));
    }
}
