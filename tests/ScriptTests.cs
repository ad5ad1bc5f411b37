/*
 * Puts scripts that no test scene holds onto objects built in each test, and lets the frame loop
 * run them over scripted waits. Make, Body and Clips build the minimum each script reads: a named
 * object at a position, a capsule collider of a given radius, and animation clips by name.
 * Assertions sample state at chosen times around each script's timers and thresholds. Static flags
 * such as FireButton.stagExcited and GameController fields are set before a run and, where other
 * code reads them, reset afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The scripts that no scene holds, on objects each test builds; the frame loop calls them.</summary>
public class ScriptTests : GameTest
{
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static T Body<T>(GameObject go, float radius, bool trigger = false) where T : Collider
    {
        // Despite the Collider constraint, radius is set on the result, so every call in this file
        // uses CapsuleCollider.
        var c = go.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    static void Clips(GameObject go, params string[] names)
    {
        var anim = go.AddComponent<Animation>();
        // Each clip is registered under its own name, so scripts can play it by that name.
        foreach (var n in names) anim.AddClip(new AnimationClip { name = n }, n);
    }

    [Fact]
    public void EpFliesStopsNearTheCameraFallsAndHurtsThePlayer()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        GameController.playerHealth = 5;
        GameController.isSnipper = true;
        var fire = Make("_FireButton").AddComponent<FireButton>();
        // FireButton is turned off so its Update does not run; the object is made only for Ep to
        // find.
        fire.enabled = false;
        var archer = Make("ArcherPlayer", -1.5f, -1, 0);
        Clips(archer, "shoot");
        // The archer's shoot speed starts at 0; the hit is later expected to set it back to 1.
        archer.animation["shoot"].speed = 0;
        Body<CapsuleCollider>(archer, 0.5f);
        var arrow = Make("arrow", -20, 1, 0);
        arrow.transform.eulerAngles = new Vector3(0, 180, 0);
        arrow.AddComponent<Renderer>();
        arrow.AddComponent<Rigidbody>().useGravity = false;
        Body<CapsuleCollider>(arrow, 0.1f).enabled = false;
        arrow.AddComponent<AudioSource>();
        var ep = arrow.AddComponent<Ep>();
        ep.camm = Make("camm", 0, 1, 0);
        ep.bloodPrefab = Engine.Prefab(new GameObject("blood"));
        ep.arrowHitPlayer = new AudioClip { name = "arrowHitPlayer" };
        ep.arrowHitPlayer1 = new AudioClip { name = "arrowHitPlayer1" };
        ep.isDrawTex = new Texture { name = "isDrawTex" };

        Run("wait 0.45");
        Assert.False(arrow.collider.enabled);
        Run("wait 0.1");
        Assert.True(arrow.collider.enabled);
        // The collider turns on between 0.45 s and 0.55 s. By then the arrow has moved from x -20
        // to -14.5, which is 5.5 units in 0.55 s, about 10 units per second.
        Assert.Equal(-14.5f, arrow.transform.position.x, 3);
        Assert.False(Drawn("isDrawTex"));
        Run("wait 1.3");
        Assert.False(ep.enabled);
        // Ep turns itself off by 1.85 s, with the arrow stopped at x -1.5, the archer's x.
        Assert.Equal(-1.5f, arrow.transform.position.x, 3);
        Run("wait 0.2");
        Assert.Equal(1f, arrow.transform.position.y, 3);
        Assert.True(Drawn("isDrawTex"));
        Run("wait 0.55");
        // About 2.6 s in, the hit takes one health (5 to 4), drops sniper zoom, plays both hit
        // sounds and spawns blood. playerHit clears 0.9 s later, and the blood is gone 0.2 s after
        // that.
        Assert.Equal(4, GameController.playerHealth);
        Assert.True(Ep.playerHit);
        Assert.False(GameController.isSnipper);
        Assert.True(Printed("sound arrowHitPlayer") && Printed("sound arrowHitPlayer1"));
        Assert.NotNull(GameObject.Find("blood(Clone)"));
        Run("wait 0.9");
        Assert.False(Ep.playerHit);
        Assert.True(Ep.check);
        Assert.Equal(1, archer.animation["shoot"].speed);
        Run("wait 0.2");
        Assert.Null(GameObject.Find("blood(Clone)"));
    }

    [Fact]
    public void EnemyCamerasIntroThenTheSideCameraOnceAllEnemiesAreDown()
    {
        var holder = Make("enemies");
        var enemies = new[] { Make("e1"), Make("e2") };
        // The enemies are children of the holder, so the activation script can watch them; each
        // gets a collider.
        foreach (var e in enemies) { e.transform.parent = holder.transform; e.AddComponent<CapsuleCollider>(); }
        var act = holder.AddComponent<enemiesCameraActivation>();
        act.enemy1Camera = Make("enemy1Camera");
        act.enemy1Camera.SetActive(false);
        act.mainCamera = Make("mainCamera");
        act.fireButtonGO = Make("fire");
        act.sideCamera = Make("side");
        act.sideCamera.SetActive(false);
        var control = Make("control");
        act.controllerScript = control.AddComponent<PlayerRelativeControl>();
        act.patrolbehaviorNext2Script = control.AddComponent<PatrolBehaviorNext2>();
        act.patrolbehaviorNext3Script = control.AddComponent<petrolbehaviornext3>();
        act.horseRunScript = control.AddComponent<OnlyHorseRun>();
        // The follow-up patrol and horse scripts start off so their switching on can be seen.
        act.patrolbehaviorNext2Script.enabled = act.patrolbehaviorNext3Script.enabled = act.horseRunScript.enabled = false;

        Run("wait 0.1");
        Assert.False(act.controllerScript.enabled || act.fireButtonGO.activeSelf);
        // The intro: the player controls are off at once, the enemy camera takes over by 3.1 s,
        // and the main camera and controls return by 5.1 s.
        Run("wait 3");
        Assert.True(act.enemy1Camera.activeSelf);
        Assert.False(act.mainCamera.activeSelf);
        Run("wait 2");
        Assert.True(act.mainCamera.activeSelf && act.controllerScript.enabled && act.fireButtonGO.activeSelf);
        Assert.True(act.patrolbehaviorNext2Script.enabled);
        Assert.False(act.enemy1Camera.activeSelf);
        enemies[0].SetActive(false);
        Run("wait 0.1");
        Assert.False(act.sideCamera.activeSelf);
        // The side camera turns on only when both enemies are inactive. It replaces the main
        // camera, and the script turns itself off within one more second.
        enemies[1].SetActive(false);
        Run("wait 0.1");
        Assert.True(act.patrolbehaviorNext3Script.enabled && act.horseRunScript.enabled && act.sideCamera.activeSelf);
        Assert.False(act.mainCamera.activeSelf);
        Assert.True(act.enabled);
        Run("wait 1");
        Assert.False(act.enabled);
    }

    [Fact]
    public void LookatTurnsToEachPointInTurnAndSlowsTime()
    {
        var look = Make("camera").AddComponent<lookat>();
        look.FirstPoint = Make("p1", 0, 0, 10);
        look.SecondPoint = Make("p2", 10, 0, 0);
        look.ThirdPoint = Make("p3", -10, 0, 0);
        // The camera faces the first point (yaw 0, along +z) until about 3 s. It then faces the
        // second point at +x (yaw 90), and by 5.1 s the third at -x (yaw 270) with time slowed to
        // 0.7.
        Run("wait 2.9");
        Assert.Equal(0, look.transform.eulerAngles.y, 2);
        Run("wait 0.2");
        Assert.Equal(90, look.transform.eulerAngles.y, 2);
        Assert.Equal(1, Time.timeScale);
        Run("wait 2");
        Assert.Equal(270, look.transform.eulerAngles.y, 2);
        Assert.Equal(0.7f, Time.timeScale);
    }

    [Fact]
    public void MoveawayRunsOffOnThePlayersHeadingAndPatrolsOnceFarAway()
    {
        FireButton.stagExcited = false;
        var player = Make("player");
        player.tag = "Player";
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        // At z 20 the stag is far from the player at the origin and only walks.
        var animal = Make("stag", 0, 0, 20);
        animal.AddComponent<CharacterController>();
        Clips(animal, "idle1", "walk", "run");
        var flee = animal.AddComponent<moveaway>();
        flee.patrolB = animal.AddComponent<PatrolBehaviorAHH>();
        Run("wait 0.1");
        Assert.True(animal.animation.IsPlaying("walk"));
        // Moving it to z 2 brings it close. It turns to the player's heading (yaw 90), stops
        // patrolling, runs, and is at x 7.5 after 0.05 s.
        animal.transform.position = new Vector3(0, 0, 2);
        Run("wait 0.1");
        Assert.Equal(90, animal.transform.eulerAngles.y, 2);
        Assert.False(flee.patrolB.enabled);
        Assert.True(animal.animation.IsPlaying("run"));
        Run("wait 0.05");
        Assert.Equal(7.5f, animal.transform.position.x, 2);
        // Once far enough away it patrols again and walks. Setting stagExcited makes it run, and
        // the flag is then cleared for other tests.
        Run("wait 2.5");
        Assert.True(flee.patrolB.enabled);
        Assert.True(animal.animation.IsPlaying("walk"));
        Assert.False(animal.animation.IsPlaying("run"));
        FireButton.stagExcited = true;
        Run("wait 0.1");
        Assert.True(animal.animation.IsPlaying("run"));
        FireButton.stagExcited = false;
    }

    [Fact]
    public void SnowLevelSpawnsItsWolvesBearsAndQuivers()
    {
        var snow = Make("snow").AddComponent<snowLevelControl>();
        // Each public GameObject field gets a prefab named after the field. Each Transform field
        // gets a point 10 units further along x, in the order GetFields returns them. Distinct
        // positions let each clone's position show which point it was spawned at.
        foreach (var f in typeof(snowLevelControl).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(snow, Engine.Prefab(new GameObject(f.Name)));
        int i = 0;
        foreach (var f in typeof(snowLevelControl).GetFields().Where(f => f.FieldType == typeof(Transform)))
            f.SetValue(snow, Make(f.Name, 10 * i++).transform);
        Run("wait 0.1");
        Vector3 At(string point) => GameObject.Find(point).transform.position;
        for (int w = 1; w <= 6; w++)
            Assert.Equal(At($"wolf{w}T"), GameObject.Find($"wolf{w}(Clone)").transform.position);
        // Spawned lists the positions of one prefab's clones. The expected strings show wolf11 and
        // quiver11 spawned twice each and the two bears once each.
        string Spawned(string name) => string.Join(" ", GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == name + "(Clone)").Select(g => g.transform.position));
        Assert.Equal($"{At("wolf11T")} {At("wolf22T")}", Spawned("wolf11"));
        Assert.Equal($"{At("quiver11T")} {At("quiver22T")}", Spawned("quiver11"));
        Assert.Equal($"{At("bear11T")}", Spawned("bear11"));
        Assert.Equal($"{At("bear22T")}", Spawned("bear22"));
    }

    [Fact]
    public void StagiTakesTurnsBetweenIdleAndHornAttackAndItsSound()
    {
        var stag = Make("stag");
        Clips(stag, "idle1", "hornAttack1");
        foreach (AnimationState s in stag.animation) s.wrapMode = WrapMode.Loop;
        var sound = stag.AddComponent<AudioSource>();
        stag.AddComponent<stagi>();
        // The stag idles with its sound on until about 2.4 s, and the sound is off by 2.6 s. The
        // horn attack plays by 4.1 s, the sound is back by 7.6 s, and idle resumes by 8.1 s.
        Run("wait 2.4");
        Assert.True(stag.animation.IsPlaying("idle1") && sound.enabled);
        Run("wait 0.2");
        Assert.False(sound.enabled);
        Run("wait 1.5");
        Assert.True(stag.animation.IsPlaying("hornAttack1"));
        Assert.False(stag.animation.IsPlaying("idle1"));
        Run("wait 3.5");
        Assert.True(sound.enabled);
        Run("wait 0.5");
        Assert.True(stag.animation.IsPlaying("idle1"));
    }

    [Fact]
    public void ProjectileEnableSwitchesTheProjectileOffForTwoSecondsOnACube()
    {
        var arrow = Make("arrow");
        var enable = arrow.AddComponent<ProjectileEnable>();
        enable.projectileScript = arrow.AddComponent<projectile>();
        // The arrow's trigger collider is what detects the cube; the cube at z 5 is out of reach.
        Body<CapsuleCollider>(arrow, 0.5f, true);
        var cube = Make("cube", 0, 0, 5);
        cube.tag = "cube";
        Body<CapsuleCollider>(cube, 0.5f);
        Run("wait 0.1");
        Assert.True(enable.projectileScript.enabled);
        // Moving the cube onto the arrow switches the projectile off. It stays off at 2.0 s and is
        // back on by 2.2 s.
        cube.transform.position = Vector3.zero;
        Run("wait 0.1");
        Assert.False(enable.projectileScript.enabled);
        Run("wait 1.8");
        Assert.False(enable.projectileScript.enabled);
        Run("wait 0.2");
        Assert.True(enable.projectileScript.enabled);
    }

    [Fact]
    public void WallrepellPushesTheEntrantBackAlongItsOwnZ()
    {
        Body<CapsuleCollider>(Make("wall"), 1, true).gameObject.AddComponent<wallrepell>();
        var walker = Make("walker", 0.5f, 0, 0);
        // At yaw 90 the walker's local z is world +x, so a push back along its own z lowers x from
        // 0.5 to 0.498.
        walker.transform.eulerAngles = new Vector3(0, 90, 0);
        Body<CapsuleCollider>(walker, 0.5f);
        Run("wait 0.1");
        Assert.Equal(0.498f, walker.transform.position.x, 4);
        Assert.True(Printed("wall Trigger......."));
    }

    [Fact]
    public void ScrollviewShowsFourImageButtonsOverTallerContent()
    {
        var view = Make("view").AddComponent<scrollview>();
        view.image1 = new Texture2D(100, 100) { name = "image1" };
        Run("wait 0.1");
        // The view is a 400-square window over content 800 tall. The first button is at y 0, and
        // the y field (second comma part) of the next three buttons reads 100, 200 and 300.
        Assert.Equal("scrollview (0, 0, 400, 400) over (0, 0, 400, 800)", Engine.Drawn[0]);
        Assert.Equal("button (0, 0, 100, 100) image1", Engine.Drawn[1]);
        Assert.Equal(new[] { 100f, 200f, 300f }, Engine.Drawn.Skip(2).Select(d => float.Parse(d.Split(',')[1])).ToArray());
    }
}
