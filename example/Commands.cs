// The example's typed commands: tap X Y [SECONDS], key NAME [SECONDS], wait SECONDS, screen, show NAME.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Commands
{
    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    /// <summary>The frames of the optional SECONDS word at index i, one when it is absent.</summary>
    static int Frames(string[] w, int i) => w.Length > i ? (int)Math.Round(Num(w[i]) / Engine.Step) : 1;

    public static void Run(string line, TextWriter output)
    {
        // A null separator array splits on any whitespace and empty entries are dropped, so extra
        // spaces or tabs between words do not make empty words.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line is ignored rather than reported as an unknown command.
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "tap":
                // For "tap 100 200 0.3" the touch is held round(0.3 / 0.05) = 6 frames; without
                // the third number it lasts one frame.
                Engine.Tap(Num(w[1]), Num(w[2]), Frames(w, 3));
                break;
            case "key":
                // The name must match a KeyCode member exactly, case included, or Enum.Parse
                // throws.
                Engine.Key(Enum.Parse<KeyCode>(w[1]), Frames(w, 2));
                break;
            case "wait":
                Engine.Wait(Num(w[1]));
                break;
            case "screen":
                foreach (var drawn in Engine.Drawn) output.WriteLine("  " + drawn);
                break;
            case "show":
                // The remaining words are rejoined with single spaces, so "show Main Camera" finds
                // the object named Main Camera.
                string name = string.Join(" ", w.Skip(1));
                GameObject go = Engine.Objects().FirstOrDefault(g => g.name == name);
                if (go == null) { output.WriteLine("  no object " + name); break; }
                var playing = go.animation == null ? "" : string.Join(" ", go.animation.Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name));
                output.WriteLine($"  {name} active={go.activeInHierarchy} position={go.transform.position} rotation={go.transform.eulerAngles} playing=[{playing}]");
                break;
            default:
                output.WriteLine("  unknown command: " + line);
                break;
        }
    }
}
