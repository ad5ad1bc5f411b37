/*
 * Drives the hunting scene (scene 3) through scripted taps, key presses and waits, then checks
 * game state, the HUD and engine events. Hunt is the shared setup: it picks the platform, turns
 * music on, chooses the animal level through SelectionMenuControl.count and loads the scene. The
 * tap constants name screen spots that are reused across tests. The same tap means different
 * buttons on different screens: Resume is also Next on mission complete and Replay on time over.
 * Static GameController and FireButton fields are set before or between steps to reach states that
 * play would take long to reach.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests : GameTest
{
    /// <summary>
    /// Restart, Menu and Resume sit in one row at y 440, so each hits the first, second or third
    /// button on the pause, mission-complete or time-over screen.
    /// </summary>
    const string Release = "tap 1100 700", Restart = "tap 400 440", Menu = "tap 620 440", Resume = "tap 840 440";
    /// <summary>
    /// A third number after the coordinates keeps the touch down for that long. TurnRight's 1.8
    /// turns the view enough to face the next animal in the walk-through.
    /// </summary>
    const string Pause = "tap 100 60", Sniper = "tap 1090 430", TurnRight = "tap 919 450 1.8";
    /// <summary>
    /// One full shot: T starts the draw, one second reaches full draw, the tap releases, and 1.5
    /// seconds lets the arrow land.
    /// </summary>
    static readonly string[] Shot = { "key T", "wait 1", Release, "wait 1.5" };

    /// <summary>
    /// The count must be set before Start so the scene's spawn code sees it. The final 0.1 s wait
    /// lets the first frames place the player and spawn the animals.
    /// </summary>
    void Hunt(int count, RuntimePlatform platform = RuntimePlatform.Android)
    {
        Application.platform = platform;
        PlayerPrefs.SetString("MusicOn", "True");
        SelectionMenuControl.count = count;
        Start(3, "wait 0.1");
    }

    /// <summary>
    /// The archer's "shoot" state; its speed tells drawing (1), holding (0) and lowering (-1)
    /// apart.
    /// </summary>
    static AnimationState Shoot => Obj("ArcherPlayer").animation["shoot"];
    static GameObject[] Animals(string tag) => GameObject.FindGameObjectsWithTag(tag);

    [Fact]
    public void ExampleWalkShootsThreeStagsAndGoesOnToTheBoars()
    {
        // Title Play, menu Play, then selection Play on the first animal reaches the stag hunt
        // through the real menus.
        Start(0, "tap 400 250", "wait 0.1", "tap 1100 560", "wait 0.1", "tap 600 560", "wait 0.1");
        Run(Shot);
        Run(TurnRight);
        Run(Shot);
        // A 3.6 s touch on the left side turns back past the start to face the third stag.
        Run("tap 321 450 3.6");
        Run(Shot);
        Run("wait 3");
        Assert.Equal(3, Engine.Events.Count(e => e.StartsWith("sound DeerDeathSound")));
        Assert.Equal(3, GameController.arrowHitted);
        // After three kills the mission-complete screen is up; its third button is Next, which
        // unlocks LEVEL2 and spawns the boars (tag enemy1).
        Assert.True(Drawn("missionCom"));
        Run(Resume, "wait 0.1");
        Assert.Equal("true", PlayerPrefs.GetString("LEVEL2"));
        Assert.Equal(3, Animals("enemy1").Length);
    }

    [Theory]
    [InlineData(1, "enemy", 90, 0)]
    [InlineData(2, "enemy1", 90, 100)]
    [InlineData(3, "enemy2", 60, 200)]
    [InlineData(4, "enemy3", 90, 300)]
    [InlineData(5, "enemy4", 60, 400)]
    [InlineData(6, "enemy5", 60, 500)]
    public void LevelStartPlacesThePlayerAndSpawnsThreeAnimals(int count, string tag, float timer, float startX)
    {
        // Health is cleared first, so the value read afterwards is only what this level set.
        FireButton.health = 0;
        Hunt(count);
        Assert.Equal(startX, Obj("Player").transform.position.x);
        Assert.Equal(3, Animals(tag).Length);
        // After the 0.1 s wait the timer has dropped a little below its start, so the range is
        // [timer - 0.2, timer]; for count 3 that is 59.8 to 60.
        Assert.InRange(GameController.myTimer, timer - 0.2f, timer);
        // Expected health by level: count 4 gives 2, counts 5 and 6 give 3, and the stag, boar and
        // wolf levels give 0.
        Assert.Equal(count == 4 ? 2 : count >= 5 ? 3 : 0, FireButton.health);
    }

    [Fact]
    public void HudShowsTimerCrosshairIconCountAndSniperAfterReload()
    {
        Hunt(1);
        // 90 s minus 0.1 s shows as 01:29, since the display rounds down; after two more seconds
        // 87.9 s shows as 01:27.
        Assert.True(Drawn("\" 01:29\""));
        Assert.True(Drawn("targetPointer") && Drawn("stagTex") && Drawn("\" 3/3\"") && Drawn("texPause"));
        Run("wait 2");
        Assert.True(Drawn("\" 01:27\""));
        // The first sniper tap, about 2.1 s into the level, leaves sniper mode off; the same tap
        // after one more second turns it on.
        Run(Sniper);
        Assert.False(GameController.isSnipper);
        Run("wait 1", Sniper);
        Assert.True(GameController.isSnipper);
    }

    [Fact]
    public void TouchpadTurnsThePlayerAndTiltsTheCamera()
    {
        Hunt(1);
        Run("tap 919 201 1");
        // A one-second touch high on the right pad turns the player to about 50 degrees and
        // pitches the camera pivot to about 335, which is 25 degrees upward.
        Assert.InRange(Obj("Player").transform.eulerAngles.y, 49, 51);
        Assert.InRange(Obj("CameraPivot").transform.localEulerAngles.x, 334, 336);
    }

    [Fact]
    public void TStartsADrawThatHoldsAtFullDrawUntilTReleases()
    {
        // WindowsEditor is used so that the T key both starts and ends the draw.
        Hunt(2, RuntimePlatform.WindowsEditor);
        Run("key T", "wait 0.6");
        Assert.Equal("Bip01 R Hand", Obj("arrow1").transform.parent.name);
        Assert.False(Script<stickTo>().disabled);
        // While the draw is held, the bow-string hand is kept on the right hand's position;
        // positions are compared as strings so float noise below display precision is ignored.
        Assert.Equal(Obj("Bip01 R Hand").transform.position.ToString(), Obj("bowStringHand").transform.position.ToString());
        Run("wait 1");
        Assert.Equal(0, Shoot.speed);
        float held = Shoot.normalizedTime;
        // Speed 0 with normalizedTime past 0.7 means the clip is frozen near full draw, not
        // finished.
        Assert.True(held > 0.7f);
        Run("key T", "wait 0.1");
        Assert.Equal(1, Shoot.speed);
        // On the boar level, release spends one arrow (9 left) and hits the boar straight ahead;
        // the drawn arrow is put back into the quiver.
        Assert.Equal(9, GameController.totalArrows);
        Assert.Equal(1, GameController.arrowHitted);
        Assert.Equal("quiver", Obj("arrow1").transform.parent.name);
    }

    [Fact]
    public void YLowersTheDrawAndDropsSniperZoomFor2Point5Seconds()
    {
        Hunt(1);
        GameController.isSnipper = true;
        // Y pressed 0.3 s into the draw plays the shoot clip backward and turns off the
        // string-hand follow.
        Run("key T", "wait 0.3", "key Y");
        Assert.Equal(-1, Shoot.speed);
        Assert.True(Script<stickTo>().disabled);
        Run("wait 1");
        Assert.False(GameController.isSnipper);
        Assert.Equal(1, Shoot.speed);
        // Sniper zoom stays off for 2.5 s after the bow is down, then comes back by itself; no
        // arrow was fired, so no hit is counted.
        Run("wait 2.5");
        Assert.True(GameController.isSnipper);
        Assert.Equal(0, GameController.arrowHitted);
    }

    [Fact]
    public void YHeldAtFullDrawLowersTheBowAndPutsTheArrowBack()
    {
        Hunt(1);
        Run("key T", "wait 1", "key Y 0.6", "wait 1.5");
        Assert.Equal("quiver", Obj("arrow1").transform.parent.name);
        // The arrow returns to its fixed quiver spot and the shoot state is turned off once the
        // 0.6 s Y hold and the lowering have finished.
        Assert.Equal("(-0.15, 1.4, -0.2)", Obj("arrow1").transform.position.ToString());
        Assert.False(Shoot.enabled);
    }

    [Fact]
    public void AOneHitAnimalDiesWithSoundBloodAndIsGoneAfterThreeSeconds()
    {
        Hunt(3);
        Run("key T", "wait 1", Release, "wait 0.1");
        var wolf = Obj("wolf1(Clone)");
        Assert.True(wolf.animation.IsPlaying("death"));
        // On the wolf level the first wolf is hit and its death sound plays at its own position.
        Assert.True(Printed("sound WolfDeathSound at (200, 0, 20)"));
        Assert.NotNull(GameObject.Find("blood(Clone)"));
        Run("wait 3");
        // Three seconds after death the wolf and its blood are removed, and the HUD count drops
        // from 3/3 to 2/3.
        Assert.Equal(2, Animals("enemy2").Length);
        Assert.Null(GameObject.Find("blood(Clone)"));
        Assert.True(Drawn("\" 2/3\""));
    }

    [Fact]
    public void AMissDoesNothing()
    {
        Hunt(1);
        // A 0.9 s turn aims between animals, so the shot that follows hits nothing.
        Run("tap 919 450 0.9");
        Run(Shot);
        Assert.Equal(3, Animals("enemy").Length);
        Assert.Equal(0, GameController.arrowHitted);
        Assert.DoesNotContain(Engine.Events, e => e.StartsWith("sound DeerDeathSound"));
    }

    [Theory]
    [InlineData(4, "enemy3", "bear1(Clone)", 2)]
    [InlineData(5, "enemy4", "ELEPHANT1(Clone)", 3)]
    [InlineData(6, "enemy5", "lion1(Clone)", 3)]
    public void BigAnimalsTakeSeveralHitsAndChaseAfterEach(int count, string tag, string first, int hits)
    {
        Hunt(count);
        var animal = Obj(first);
        // Each shot before the last must leave the animal alive, with its health bar shown and its
        // chase scripts on in place of its patrol. A bear takes 2 hits; the elephant and lion take
        // 3.
        for (int i = 1; i < hits; i++)
        {
            Run(Shot);
            Assert.True(animal.GetComponent<healthbar>().enabled);
            Assert.True(animal.GetComponent<wolfAI>().enabled && animal.GetComponent<PatrolToplayer>().enabled);
            Assert.False(animal.GetComponent<PatrolBehaviorAHH>().enabled);
            Assert.False(animal.animation.IsPlaying("death"));
        }
        Run(Shot);
        Assert.True(animal.animation.IsPlaying("death"));
        Run("wait 3");
        Assert.Equal(2, Animals(tag).Length);
        // Every shot hit, so the hit counter equals the number of shots.
        Assert.Equal(hits, GameController.arrowHitted);
    }

    [Fact]
    public void AHitBearChasesEvenWhenTheAimMovesOff()
    {
        Hunt(4);
        // After the hit, a 0.9 s turn moves the aim off the bear; its chase script must stay on.
        Run("key T", "wait 1", Release, "wait 0.1", "tap 919 450 0.9", "wait 0.5");
        Assert.True(Obj("bear1(Clone)").GetComponent<wolfAI>().enabled);
    }

    [Theory]
    [InlineData(4, "bear2(Clone)", 2)]
    [InlineData(6, "lion2(Clone)", 3)]
    public void EachBearAndLionCountsItsOwnHits(int count, string second, int hits)
    {
        Hunt(count);
        // The first animal takes every hit but one. After turning, one shot at the second animal
        // must only wound it, so hits are not shared between the two.
        for (int i = 1; i < hits; i++) Run(Shot);
        Run(TurnRight);
        Run(Shot);
        Assert.True(Obj(second).GetComponent<healthbar>().enabled);
        Assert.False(Obj(second).animation.IsPlaying("death"));
    }

    [Fact]
    public void NextUnlocksTheNextAnimalAndReplays()
    {
        Hunt(5);
        // levelcomplete is called directly to reach the mission-complete screen without killing
        // the elephants.
        Script<FireButton>().levelcomplete();
        Run("wait 0.1", Resume, "wait 0.1");
        // Next on level 5 moves to count 6, writes the LEVEL6 and LEV unlock prefs, and spawns the
        // lions (tag enemy5).
        Assert.Equal(6, SelectionMenuControl.count);
        Assert.Equal("true", PlayerPrefs.GetString("LEVEL6"));
        Assert.Equal("true", PlayerPrefs.GetString("LEV"));
        Assert.Equal(3, Animals("enemy5").Length);
    }

    [Fact]
    public void MissionCompleteMenuAndRestart()
    {
        Hunt(2);
        // The timer is nearly out when the mission completes; the wait checks that completion
        // stops time-over from firing.
        GameController.myTimer = 0.1f;
        Script<FireButton>().levelcomplete();
        Run("wait 0.3");
        Assert.False(GameController.levelFailed || Drawn("TimeOver"));
        // Restart reloads the same animal level and clears missionComplete, so levelcomplete can
        // be reached again. Menu then loads scene 1.
        Run(Restart, "wait 0.1");
        Assert.Equal(2, SelectionMenuControl.count);
        Assert.False(GameController.missionComplete);
        Assert.Equal(3, Animals("enemy1").Length);
        Script<FireButton>().levelcomplete();
        Run("wait 0.1", Menu);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Theory]
    [InlineData(6)]
    [InlineData(-6)]
    public void TheLionStageShowsItsLastScreenOnceLedIsSet(int count)
    {
        Hunt(count);
        Script<FireButton>().levelcomplete();
        Run("wait 0.1");
        // The final screen does not appear at 0.1 s but is up by 1.1 s. It has restart but no
        // next, so the third tap replays the lions.
        Assert.False(Drawn("missionComLast") || Drawn("menu"));
        Run("wait 1");
        Assert.True(Drawn("missionComLast") && Drawn("restart"));
        Assert.False(Drawn("next"));
        Run(Resume, "wait 0.1");
        Assert.Equal(count, SelectionMenuControl.count);
        Assert.Equal(3, Animals("enemy5").Length);
    }

    [Fact]
    public void TimeOverFailsTheLevelAndItsButtonsReplay()
    {
        Hunt(1);
        // With 0.1 s left, 0.3 s is enough for time-over; the crosshair is hidden while the failed
        // screen shows.
        GameController.myTimer = 0.1f;
        Run("wait 0.3");
        Assert.True(Drawn("TimeOver"));
        Assert.False(Drawn("targetPointer"));
        Run(Restart, "wait 0.1");
        Assert.False(GameController.levelFailed);
        Assert.True(Drawn("\" 01:29\""));
        GameController.myTimer = 0.1f;
        // The third button on the time-over screen reloads scene 3 and leaves the level not
        // failed.
        Run("wait 0.3", Resume);
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(GameController.levelFailed);
    }

    [Fact]
    public void HealthAtZeroPlaysDieAndFailsOneAndAHalfSecondsLater()
    {
        Hunt(1);
        GameController.playerHealth = 0;
        // Health 0 with one second on the clock: at 0.3 s the die animation plays without the
        // failed screen, which appears by 1.6 s, after the 1.5 s delay.
        GameController.myTimer = 1;
        Run("wait 0.3");
        Assert.True(Obj("ArcherPlayer").animation.IsPlaying("die1"));
        Assert.False(Drawn("texlevelfailed"));
        Run("wait 1.3");
        Assert.True(Drawn("texlevelfailed"));
    }

    [Fact]
    public void PauseMutesCallsAdsOnceAndResumes()
    {
        Hunt(1);
        Run("key Escape", "wait 0.2");
        Assert.True(Drawn("pausetex"));
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Obj("touchpad").activeSelf);
        // Each entry into pause makes one mediation ad call: 1 after Escape and 2 after the
        // on-screen pause button.
        Assert.Equal(1, Engine.Events.Count(e => e == "ads: callMediation 1"));
        float left = GameController.myTimer;
        Run("wait 1");
        // The timer does not move while paused.
        Assert.Equal(left, GameController.myTimer);
        Run(Resume, "wait 0.1");
        Assert.False(GameController.isPause);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Obj("touchpad").activeSelf);
        Run(Pause, "wait 0.1");
        Assert.True(Drawn("pausetex"));
        Assert.Equal(2, Engine.Events.Count(e => e == "ads: callMediation 1"));
    }

    [Fact]
    public void PauseRestartAndMenu()
    {
        Hunt(1);
        Run(Pause, "wait 0.1", Restart, "wait 0.1");
        Assert.False(GameController.isPause);
        Assert.Equal(3, Application.loadedLevel);
        Run(Pause, "wait 0.1", Menu);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void DeActiveHidesTheHitObjectButNotTheIslandTop()
    {
        Hunt(1);
        var stag = Obj("stag1(Clone)");
        // deActive hides whatever FireButton.hit's collider belongs to. An object named
        // MEP_F_Isle_top is left shown.
        FireButton.hit = new RaycastHit { collider = stag.collider };
        Script<FireButton>().deActive();
        Assert.False(stag.activeSelf);
        stag.SetActive(true);
        stag.name = "MEP_F_Isle_top";
        Script<FireButton>().deActive();
        Assert.True(stag.activeSelf);
    }

    [Fact]
    public void MainCameraRestoresTheGuiAndExcitesStagsForTenSeconds()
    {
        Hunt(1);
        GameController.isGUI = false;
        Obj("Main Camera").SetActive(false);
        Script<FireButton>().maincamera();
        Assert.True(GameController.isGUI && FireButton.stagExcited);
        Assert.True(Obj("Main Camera").activeSelf);
        // stagExcited lasts ten seconds: still true at 9.9 s and false by 10.1 s.
        Run("wait 9.9");
        Assert.True(FireButton.stagExcited);
        Run("wait 0.2");
        Assert.False(FireButton.stagExcited);
    }

    [Fact]
    public void FlyDeactiveHidesTheActionCameraAndRestoresTheGuiUnlessAimingAtAnEnemyArcher()
    {
        Hunt(1);
        var fly = Obj("Actioncam");
        fly.SetActive(true);
        var stag = Obj("stag1(Clone)");
        // flyDeactive reads hit1. An EnemyArcher1 tag keeps the GUI off, an enemy tag brings it
        // back and sets setHealthbar, and a hit with no collider also brings the GUI back.
        FireButton.hit1 = new RaycastHit { collider = stag.collider };
        stag.tag = "EnemyArcher1";
        GameController.isGUI = false;
        Script<FireButton>().flyDeactive();
        Assert.False(fly.activeSelf);
        Assert.False(GameController.isGUI);
        stag.tag = "enemy";
        Script<FireButton>().flyDeactive();
        Assert.True(GameController.isGUI && FireButton.setHealthbar);
        FireButton.hit1 = new RaycastHit();
        GameController.isGUI = false;
        Script<FireButton>().flyDeactive();
        Assert.True(GameController.isGUI);
    }

    [Fact]
    public void GetHitSettingSwitchesTheHitAnimalToChaseOnce()
    {
        Hunt(1);
        var stag = Obj("stag1(Clone)");
        FireButton.hit1 = new RaycastHit { collider = stag.collider };
        // getHitSetting only acts while isHitOne is set and clears it. The second call therefore
        // leaves the turned-off wolfAI off.
        FireButton.isHitOne = true;
        Script<FireButton>().getHitSetting();
        Assert.False(stag.GetComponent<PatrolBehaviorAHH>().enabled);
        Assert.True(stag.GetComponent<wolfAI>().enabled && stag.GetComponent<PatrolToplayer>().enabled);
        Assert.False(FireButton.isHitOne);
        stag.GetComponent<wolfAI>().enabled = false;
        Script<FireButton>().getHitSetting();
        Assert.False(stag.GetComponent<wolfAI>().enabled);
    }

    [Fact]
    public void LastArrowPutsEveryArrowBackInItsQuiverPose()
    {
        Hunt(1);
        var arrows = Enumerable.Range(1, 3).Select(i => Obj("arrow" + i)).ToArray();
        // Quiver poses are recorded before the arrows are moved to the hand, so they can be
        // compared after lastArrow puts them back.
        var poses = arrows.Select(a => a.transform.localPosition.ToString()).ToArray();
        foreach (var a in arrows)
        {
            a.transform.parent = Obj("Bip01 R Hand").transform;
            a.transform.localEulerAngles = new Vector3(0, 90, 0);
        }
        var fire = Script<FireButton>();
        fire.StartCoroutine(fire.lastArrow());
        // At 0.9 s the third arrow is still in the hand; by 1.1 s every arrow is back in the
        // quiver with its first local position and zero rotation.
        Run("wait 0.9");
        Assert.Equal("Bip01 R Hand", arrows[2].transform.parent.name);
        Run("wait 0.2");
        Assert.All(arrows, a => Assert.Equal("quiver", a.transform.parent.name));
        Assert.Equal(poses, arrows.Select(a => a.transform.localPosition.ToString()).ToArray());
        Assert.All(arrows, a => Assert.Equal(Quaternion.identity.eulerAngles.ToString(), a.transform.localEulerAngles.ToString()));
    }
}
