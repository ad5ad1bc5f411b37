// The scenes, as the scripts' LoadLevel calls number them, built in code: the engine's own scene
// files are not written. Textures, sounds and clips are blank placeholders named after their fields.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    public static void Install() => Engine.Scenes = new Action[] { Title, Menu, Selection, Hunt };

    /// <summary>Gives every empty texture, sound and clip field a placeholder named after the field.</summary>
    static T Fill<T>(T c) where T : Component
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(128, 128) { name = f.Name });
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(AnimationClip)) f.SetValue(c, new AnimationClip { name = f.Name });
        }
        return c;
    }

    static T Add<T>(GameObject go) where T : Component => Fill(go.AddComponent<T>());

    static GUISkin Skin(params string[] styles)
        => new GUISkin { customStyles = styles.Select((s, i) => new GUIStyle { name = s == "" ? "style" + i : s }).ToArray() };

    static GameObject Model(string name, params string[] clips)
    {
        var go = new GameObject(name);
        var anim = go.AddComponent<Animation>();
        foreach (var clip in clips) anim.AddClip(new AnimationClip { name = clip }, clip);
        return go;
    }

    static void Title() => Add<test>(new GameObject("test"));

    static void Menu()
    {
        var go = new GameObject("MainMenu");
        go.AddComponent<AudioSource>();
        Add<MainMenu>(go).mySkin = Skin("", "play", "soundOn", "moreGames", "share", "", "", "", "yes", "no", "", "soundOff");
    }

    static void Selection()
    {
        var go = new GameObject("SelectionMenuControl");
        go.AddComponent<AudioSource>();
        var menu = Add<SelectionMenuControl>(go);
        menu.skin = Skin(Enumerable.Range(0, 15).Select(i => "").Concat(new[] {
            "right", "left", "play", "lock", "nameStag", "nameBoar", "nameWolf", "nameBear", "nameElephant", "nameLion" }).ToArray());
        GameObject Animal(string name) { var m = Model(name, "idle1"); m.SetActive(false); return m; }
        menu.Stag = Animal("Stag");
        menu.Boar = Animal("Boar");
        menu.Wolf = Animal("Wolf");
        menu.Bear = Animal("Bear");
        menu.Elephant = Animal("Elephant");
        menu.Lion = Animal("Lion");
    }

    static void Hunt() { }
}
