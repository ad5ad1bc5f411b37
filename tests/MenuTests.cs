/*
 * Covers the title, main menu and animal selection scenes: scene 0 loads scene 1, Play in scene 1
 * loads selection (scene 2), and Play there loads the hunt (scene 3). Checks come through engine
 * events (ads, URLs, share, sounds), the drawn GUI, PlayerPrefs and SelectionMenuControl.count.
 * Selection begins on the first animal (count 1), and left and right arrows step the count between
 * 1 and 6.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Screen tap points for the menu buttons; Yes and No belong to the quit dialog, and Left,
    /// Right and PickPlay to the selection scene.
    /// </summary>
    const string Play = "tap 1100 560", MoreGames = "tap 150 520", Share = "tap 150 650", Sound = "tap 1190 50";
    const string Yes = "tap 430 490", No = "tap 810 490", Left = "tap 120 420", Right = "tap 1120 420", PickPlay = "tap 600 560";

    [Fact]
    public void TitlePlayLoadsTheMainMenu()
    {
        Start(0, "wait 0.1", "tap 400 250");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuStartHidesTheInterstitialThenShowsTheBanner()
    {
        Start(1, "wait 1.1");
        // In the first 1.1 s the menu hides the interstitial, shows the banner, then hides the
        // interstitial again, in that order.
        Assert.Equal(new[] { "ads: HideAdmobInterstitial", "ads: ShowBanner", "ads: HideAdmobInterstitial" },
            Engine.Events.FindAll(e => e.StartsWith("ads:")));
    }

    [Fact]
    public void MenuPlayStartsTheIndicatorAndLoadsSelection()
    {
        Start(1, "wait 0.1", Play);
        Assert.True(Printed("activity indicator started"));
        Assert.True(Printed("sound buttonClick"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MoreGamesOpensTheStoreExceptInTheWindowsEditor()
    {
        Start(1, "wait 0.1", MoreGames);
        Assert.Contains(Engine.Events, e => e.StartsWith("open URL https://"));
        Engine.Events.Clear();
        // Switching the platform mid-scene shows the store link is skipped in the Windows editor,
        // while the click sound still plays.
        Application.platform = RuntimePlatform.WindowsEditor;
        Run(MoreGames);
        Assert.DoesNotContain(Engine.Events, e => e.StartsWith("open URL"));
        Assert.True(Printed("sound buttonClick"));
    }

    [Fact]
    public void ShareSendsTheStoreLink()
    {
        Start(1, "wait 0.1", Share);
        Assert.Contains(Engine.Events, e => e.StartsWith("share: ") && e.Contains("https://"));
    }

    [Fact]
    public void SoundToggleFlipsBothPrefsAndTheMusicSource()
    {
        // One toggle writes False to both MusicOn and SoundOn, turns off the menu music source and
        // draws the sound-off icon. A second toggle turns everything back on.
        Start(1, "wait 0.1", Sound, "wait 0.1");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.False(Obj("MainMenu").audio.enabled);
        Assert.True(Drawn("soundOff"));
        Run(Sound, "wait 0.1");
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.True(Obj("MainMenu").audio.enabled);
    }

    [Fact]
    public void EscapeOpensTheQuitDialogWhereNoClosesAndYesQuits()
    {
        Start(1, "wait 0.1", "key Escape 0.3", "wait 0.1");
        Assert.True(Drawn("texQuit"));
        Run(No, "wait 0.1");
        Assert.False(Drawn("texQuit"));
        // After No, a fresh Escape reopens the dialog, and Yes quits.
        Run("key Escape", Yes);
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void EscapeClosesSettingsBeforeTheQuitDialog()
    {
        Start(1, "wait 0.1");
        // While settings are open, Escape only closes them and does not open the quit dialog.
        Script<MainMenu>().isSetting = true;
        Run("key Escape", "wait 0.1");
        Assert.False(Script<MainMenu>().isSetting);
        Assert.False(Drawn("texQuit"));
    }

    [Fact]
    public void SelectionArrowsShowTheModelForCount()
    {
        // Two right taps move from count 1 to 3. The model for the current count is shown and the
        // others are hidden: count 3 shows the wolf and count 2 the boar.
        Start(2, "wait 0.1", Right, Right);
        Assert.Equal(3, SelectionMenuControl.count);
        Assert.True(Obj("Wolf").activeSelf);
        Assert.False(Obj("Stag").activeSelf);
        Run(Left);
        Assert.True(Obj("Boar").activeSelf);
        Assert.False(Obj("Wolf").activeSelf);
    }

    [Fact]
    public void LeftOnTheFirstAnimalGoesBackToTheMenu()
    {
        Start(2, "wait 0.1", Left, "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void NoRightArrowOnTheLastAnimal()
    {
        // Five right taps reach count 6, the lion. The right arrow is no longer drawn, and a
        // further tap leaves the count at 6.
        Start(2, "wait 0.1", Right, Right, Right, Right, Right, "wait 0.1");
        Assert.Equal(6, SelectionMenuControl.count);
        Assert.True(Obj("Lion").activeSelf);
        Assert.False(Drawn("right"));
        Run(Right);
        Assert.Equal(6, SelectionMenuControl.count);
    }

    [Fact]
    public void LockedAnimalShowsTheLockAndNoPlay()
    {
        // Count 2 needs LEVEL2 set to "true". Without it the lock is drawn, no play button is
        // drawn, and a tap on the play spot stays in scene 2.
        Start(2, "wait 0.1", Right, "wait 0.1");
        Assert.True(Drawn("lock"));
        Assert.False(Drawn("play"));
        Run(PickPlay, "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void PlayOnAnUnlockedAnimalLoadsTheHunt()
    {
        PlayerPrefs.SetString("LEVEL2", "true");
        Start(2, "wait 0.1", Right, "wait 0.1");
        Assert.False(Drawn("lock"));
        Run(PickPlay);
        Assert.True(Printed("activity indicator started"));
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void SelectionMarksLevel1AndPausesTheListenerWhenMusicIsOff()
    {
        // Entering selection always unlocks LEVEL1. With MusicOn False the audio listener is
        // paused.
        PlayerPrefs.SetString("MusicOn", "False");
        Start(2, "wait 0.1");
        Assert.Equal("true", PlayerPrefs.GetString("LEVEL1"));
        Assert.True(AudioListener.pause);
    }
}
