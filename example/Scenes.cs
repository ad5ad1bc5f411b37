// The scenes, as the scripts' LoadLevel calls number them, built in code: the engine's own scene
// files are not written. Textures, sounds and clips are blank placeholders named after their fields.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The position in this array is the build index: Engine.Load(n) runs Scenes[n], so title is 0,
    /// menu 1, selection 2 and hunt 3, and reordering it changes what each LoadLevel number opens.
    /// </summary>
    public static void Install() => Engine.Scenes = new Action[] { Title, Menu, Selection, Hunt };

    /// <summary>Gives every empty texture, sound and clip field a placeholder named after the field.</summary>
    static T Fill<T>(T c) where T : Component
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A field that already holds a value is kept, so a caller assigns any clip it wants
            // before calling Fill, as Hunt does with dieAnim.
            if (f.GetValue(c) != null) continue;
            // Texture and Texture2D fields both get a 128 by 128 Texture2D; fields of any other
            // type, such as skins or GameObjects, stay null.
            if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(128, 128) { name = f.Name });
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(AnimationClip)) f.SetValue(c, new AnimationClip { name = f.Name });
        }
        return c;
    }

    static T Add<T>(GameObject go) where T : Component => Fill(go.AddComponent<T>());

    /// <summary>
    /// Styles keep their positions in customStyles; an empty name becomes style plus its index, so
    /// Skin("", "play") gives style0 and play.
    /// </summary>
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
        // Positions here matter: play is at index 1, yes and no at 8 and 9, soundOff at 11.
        Add<MainMenu>(go).mySkin = Skin("", "play", "soundOn", "moreGames", "share", "", "", "", "yes", "no", "", "soundOff");
    }

    static void Selection()
    {
        var go = new GameObject("SelectionMenuControl");
        go.AddComponent<AudioSource>();
        var menu = Add<SelectionMenuControl>(go);
        // Fifteen placeholder styles come first, so right is at index 15 and nameLion at 24.
        menu.skin = Skin(Enumerable.Range(0, 15).Select(i => "").Concat(new[] {
            "right", "left", "play", "lock", "nameStag", "nameBoar", "nameWolf", "nameBear", "nameElephant", "nameLion" }).ToArray());
        // These display models have only an idle clip, start inactive and stay in the scene,
        // unlike the prefabs that the Animal method below makes.
        GameObject Animal(string name) { var m = Model(name, "idle1"); m.SetActive(false); return m; }
        menu.Stag = Animal("Stag");
        menu.Boar = Animal("Boar");
        menu.Wolf = Animal("Wolf");
        menu.Bear = Animal("Bear");
        menu.Elephant = Animal("Elephant");
        menu.Lion = Animal("Lion");
    }

    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A touch control: a joystick on a GUITexture whose pixel inset (screen pixels, y up) it reads.</summary>
    static GameObject Control(string name, float x, float y, float w, float h)
    {
        var go = new GameObject(name);
        go.AddComponent<Joystick>();
        go.guiTexture.pixelInset = new Rect(x, y, w, h);
        return go;
    }

    static GameObject Animal(string name, string tag)
    {
        var go = Model(name, "idle1", "getHit", "death");
        // checkHit in FireButton picks the kill or hit-count path from this tag.
        go.tag = tag;
        var body = go.AddComponent<CapsuleCollider>();
        // Every collider in this engine is a sphere, so this is a ball of radius 1.5 centred 1.2
        // above the animal's origin, the same height as the player's camera pivot.
        body.center = new Vector3(0, 1.2f, 0);
        body.radius = 1.5f;
        go.AddComponent<healthbar>().enabled = false;
        go.AddComponent<PatrolBehaviorAHH>();
        go.AddComponent<wolfAI>().enabled = false;
        go.AddComponent<PatrolToplayer>().enabled = false;
        // Prefab takes the animal and its children out of the scene; only copies that Instantiate
        // makes take part.
        return Engine.Prefab(go);
    }

    /// <summary>
    /// GetField returns null for a name the type lacks, so a misspelt field name throws
    /// NullReferenceException here.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    /// <summary>Start point field, animal tag and prefab fields for each selection count 1..6.</summary>
    static readonly (string start, string tag, string[] prefabs)[] Levels = {
        ("player1", "enemy", new[] { "stag1", "stag2", "stag5" }),
        ("player2", "enemy1", new[] { "boar1", "boar2", "boar3" }),
        ("player3", "enemy2", new[] { "wolf1", "wolf2", "wolf3" }),
        ("player4", "enemy3", new[] { "bear1", "bear2", "bear3" }),
        ("player45", "enemy4", new[] { "Elephant1", "Elephant2", "Elephant3" }),
        ("player5", "enemy5", new[] { "lion1", "lion2", "lion3" }),
    };

    /// <summary>The hunt. Each level's start point is 100 apart on x; its first animal stands 20 ahead, the others 20 to the right and to the left.</summary>
    static void Hunt()
    {
        var blood = Engine.Prefab(new GameObject("blood"));

        var player = new GameObject("Player") { tag = "Player" };
        var pivot = Child(player, "CameraPivot", 0, 1.2f);
        var camera = Child(pivot, "Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        Child(player, "RayPoint", 0, 1.2f, 1);
        var archer = Child(player, "ArcherPlayer");
        var moves = archer.AddComponent<Animation>();
        var hand = Child(archer, "Bip01 R Hand", 0.3f, 1.3f, 0.4f);
        var leftHand = Child(archer, "Bip01 L Hand", -0.3f, 1.3f, 0.6f);
        var bow = Child(leftHand, "bow");
        var stringHand = Child(leftHand, "bowStringHand", 0, 0, -0.1f);
        // stickTo moves the string to the right hand's position while its disabled flag is false.
        stringHand.AddComponent<stickTo>().target = hand.transform;
        var quiver = Child(archer, "quiver", -0.2f, 1.4f, -0.2f);
        var arrows = Enumerable.Range(1, 3).Select(i => Child(quiver, "arrow" + i, 0.05f * i)).ToArray();

        // Pixel inset is in screen pixels with y up: the joystick's square spans x and y 40 to
        // 240, and the touchpad starts at x 320, so the two do not overlap.
        var joystick = Control("joystick", 40, 40, 200, 200);
        var touchpad = Control("touchpad", 320, 100, 600, 500);
        var roundTex = new GameObject("roundTex");
        roundTex.AddComponent<GUITexture>();
        var look = player.AddComponent<HorizontalMovementScript>();
        look.rotateJoystick = touchpad.GetComponent<Joystick>();
        look.moveJoystick = joystick.GetComponent<Joystick>();
        look.cameraPivot = pivot.transform;

        var fireButton = new GameObject("_FireButton");
        var fire = Add<FireButton>(fireButton);
        fire.animcheck = moves;
        fire.arrows = arrows;
        fire.quiver = quiver.transform;
        fire.rightHand = hand.transform;
        fire.bow = bow.transform;
        // Only the first arrow gets the projectile script, which records its place in the quiver
        // on Start.
        fire.projectileScript = arrows[0].AddComponent<projectile>();
        fire.MainCamera = camera;
        fire.Actioncam = new GameObject("Actioncam");
        fire.Actioncam.AddComponent<Camera>();
        fire.Actioncam.SetActive(false);
        fire.touchpad = touchpad;
        fire.joystick = joystick;
        fire.prefebBlood = blood;
        // Add already gave every AnimationClip field of FireButton a clip named after the field;
        // adding those names gives the archer a state for each, since Play and CrossFade of an
        // unknown name do nothing.
        var clips = typeof(FireButton).GetFields().Where(f => f.FieldType == typeof(AnimationClip)).Select(f => ((AnimationClip)f.GetValue(fire)).name);
        foreach (var clip in new[] { "shoot", "die1", "hit1", "idleHorseBowShoot" }.Concat(clips))
            moves.AddClip(new AnimationClip { name = clip }, clip);

        var controller = new GameObject("GameController");
        controller.AddComponent<AudioSource>();
        var game = controller.AddComponent<GameController>();
        // dieAnim is set before Fill so it keeps the name die1 instead of the field name.
        game.dieAnim = new AnimationClip { name = "die1" };
        Fill(game);
        // As with the other skins, the order sets the index: restart is 1, next is 5, count is 10.
        game.guiSkin = Skin("hud", "restart", "menu", "resume", "", "next", "", "", "", "", "count");
        game.timeReload = 3;
        game.joystick = joystick;
        game.touchpad = touchpad;
        game.roundTex = roundTex;
        game.fireButton = fireButton;
        game.callUnityAdScript = new GameObject("callUnityAdScript");
        game.callUnityAdScript.AddComponent<AdMediation>();

        Add<manyHits>(new GameObject("manyHits")).prefebBlood = blood;

        var spawner = new GameObject("newController").AddComponent<newController>();
        spawner.Player = player;
        Vector3[] around = { new Vector3(0, 0, 20), new Vector3(20, 0, 0), new Vector3(-20, 0, 0) };
        for (int level = 0; level < Levels.Length; level++)
        {
            var start = new GameObject(Levels[level].start);
            // Starts lie 100 apart on x: level 2, the wolves, starts at (200, 0, 0).
            start.transform.position = new Vector3(100 * level, 0, 0);
            Set(spawner, Levels[level].start, start);
            for (int i = 0; i < 3; i++)
            {
                string field = Levels[level].prefabs[i];
                // Level 4 names its animals ELEPHANT1 to ELEPHANT3 while the fields are Elephant1
                // to Elephant3; every other animal is named after its field.
                Set(spawner, field, Animal(level == 4 ? "ELEPHANT" + (i + 1) : field, Levels[level].tag));
                var spot = new GameObject(field + "T");
                // With around, the wolves' spots are wolf1T at (200, 0, 20), wolf2T at (220, 0, 0)
                // and wolf3T at (180, 0, 0).
                spot.transform.position = start.transform.position + around[i];
                Set(spawner, field + "T", spot.transform);
            }
        }
    }
}
