/*
 * Drives the game's splash, menu, pause and audio scripts through the Play helper and asserts on
 * what they leave behind: active GameObjects, static flags, PlayerPrefs, Time.timeScale,
 * AudioListener.volume and the loaded level. Each fact opens a scene with Play.Start, which
 * restores every mutable static field first, so flags set in one fact do not carry into the next.
 * Buttons are pressed by sending a message to a named object, and each press or key runs one
 * frame. Many assertions rely on the frame that runs after the preceding press.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashDrawsFullScreenAndLoadsSceneOne()
    {
        Play.Start("splash");
        // After 0.5 s the splash is drawn over the full 1280x720 screen and the activity indicator
        // is on. After another 0.6 s, or 1.1 s in all, level index 1 is loaded.
        Host.Run(0.5f);
        Assert.Contains(Play.Drawn("splash"), d => d.rect.width == 1280 && d.rect.height == 720);
        Assert.True(Host.activityIndicator);
        Host.Run(0.6f);
        Assert.Equal(1, Application.loadedLevel);

        Play.Start("splash");
        // With StartupSplash disabled, another timer still runs. At 4.9 s level index 3 is loaded,
        // and 0.2 s later, 5.1 s in all, level 1 is loaded.
        Play.Get<StartupSplash>("Splash").enabled = false;
        Host.Run(4.9f);
        Assert.Equal(3, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuScriptSwitchesScreensAndEscapeOrder()
    {
        Play.Start("menu level");
        var menu = Play.Get<MenuScript>("Menu");
        // Opening the menu scene writes these defaults, with the flags stored as the strings
        // "True" and "False".
        Assert.Equal(1, PlayerPrefs.GetInt("show"));
        Assert.Equal("True", PlayerPrefs.GetString("sharebutton"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.True(menu.menuscreen.activeSelf);
        Assert.False(menu.quitdialog.activeSelf || menu.levelscreen.activeSelf);

        // The first Escape opens the quit dialog, stops time and hides sharing. The second Escape
        // reverses all three.
        Play.Key(KeyCode.Escape);
        Assert.True(MenuScript.isQuit && menu.quitdialog.activeSelf && !menu.menuscreen.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("False", PlayerPrefs.GetString("sharebutton"));
        Play.Key(KeyCode.Escape);
        Assert.True(!MenuScript.isQuit && !menu.quitdialog.activeSelf && menu.menuscreen.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // From the level screen Escape only goes back to the menu.
        MenuScript.showlevelscreen = true;
        // Screens follow the static flag on the next frame, not when it is assigned.
        Host.Frame();
        Assert.True(menu.levelscreen.activeSelf && !menu.menuscreen.activeSelf);
        // From the level screen, Escape clears showlevelscreen without setting isQuit. The menu
        // screen reappears only after one more frame.
        Play.Key(KeyCode.Escape);
        Assert.False(MenuScript.showlevelscreen || MenuScript.isQuit);
        Assert.Equal("True", PlayerPrefs.GetString("sharebutton"));
        Host.Frame();
        Assert.True(menu.menuscreen.activeSelf && !menu.levelscreen.activeSelf);
    }

    [Fact]
    public void MenuControlRebuildsDialogsFromFlags()
    {
        Play.Start("menu level");
        var c = Play.Get<MenuControl>("Menu");
        // MenuControl hides a dialog by moving it: the shown one sits at x 0 and the other at x
        // 10.
        Assert.True(c.PlayDialog.activeSelf && !c.QuitDilaog.activeSelf && c.soundon.activeSelf && !c.soundoff.activeSelf);
        Assert.Equal(0, c.PlayDialog.transform.position.x);
        Assert.Equal(10, c.LevelDialog.transform.position.x);
        Assert.Equal(1, AudioListener.volume);

        Play.Key(KeyCode.Escape);
        // Quitting also mutes the listener. Closing the quit dialog brings the sound back.
        Assert.True(MenuControl.QuitGame && c.QuitDilaog.activeSelf && !c.PlayDialog.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Play.Key(KeyCode.Escape);
        Assert.True(!MenuControl.QuitGame && !c.QuitDilaog.activeSelf);

        // One Escape closes the level menu without opening the quit dialog.
        MenuControl.LevelMenu = true;
        Host.Frame();
        // LevelMenu swaps the two positions, so the level dialog moves to 0 and the play dialog to
        // 10.
        Assert.Equal(0, c.LevelDialog.transform.position.x);
        Assert.Equal(10, c.PlayDialog.transform.position.x);
        Play.Key(KeyCode.Escape);
        Assert.False(MenuControl.LevelMenu || MenuControl.QuitGame);

        MenuControl.GameSound = false;
        Host.Frame();
        Assert.True(!c.soundon.activeSelf && c.soundoff.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        // Clearing first means only sounds started by Level 1 are checked. The music plays there,
        // but at volume 0, because GameSound stays false across scenes.
        Host.Sounds.Clear();
        Host.Load("Level 1");
        Host.Run(1);
        Assert.Contains(Host.Sounds, s => s.clip == "music");
        Assert.All(Host.Sounds, s => Assert.Equal(0, s.volume));
    }

    [Fact]
    public void ButtonclickActsByButtonName()
    {
        Play.Start("menu level");
        // Buttonclick picks its action from the object's name: soundonm turns sound off and
        // soundoffm turns it back on.
        Play.Press("soundonm");
        Assert.False(MenuControl.GameSound);
        Play.Press("soundoffm");
        Assert.True(MenuControl.GameSound);
        // Escape opens the quit dialog so that "no" has something to close. Later, "yes" quits the
        // host.
        Play.Key(KeyCode.Escape);
        Play.Press("no");
        Assert.False(MenuControl.QuitGame);
        MenuControl.LevelMenu = true;
        Play.Press("back");
        Assert.False(MenuControl.LevelMenu);
        // The store page is checked only through the OpenURL log entry.
        Play.Press("more");
        Assert.True(Play.Logged("OpenURL https://play.google.com/store/apps/developer"));
        Play.Key(KeyCode.Escape);
        Play.Press("yes");
        Assert.True(Host.quit);

        Play.Start("Level 1");
        Play.Press("pbtn");
        Assert.True(GameControllerScript.isPause);
        Play.Press("resume");
        Assert.False(GameControllerScript.isPause);
        // Both reload buttons reload level index 1 and reset cannonRocket from 7 to 5000. The
        // extra frame after the press is needed before the level is read.
        foreach (var reload in new[] { "retrymf", "restart" })
        {
            GameControllerScript.cannonRocket = 7;
            Play.Press(reload);
            Host.Frame();
            Assert.Equal(1, Application.loadedLevel);
            Assert.Equal(5000, GameControllerScript.cannonRocket);
        }
        foreach (var toMenu in new[] { "menumf", "menu" })
        {
            // The scene restarts on every pass because each button leaves Level 1 for the menu,
            // index 0, with LevelMenu set.
            Play.Start("Level 1");
            Play.Press(toMenu);
            Assert.True(MenuControl.LevelMenu);
            Assert.Equal(0, Application.loadedLevel);
        }
    }

    [Fact]
    public void PauseButtonsCarryOutTheirCommands()
    {
        Play.Start("Level 2");
        // An OnClick sent to the pause dialog object stops time even before pbtn is pressed.
        Play.Find("pausedialog").SendMessage("OnClick");
        Assert.Equal(0, Time.timeScale);
        Play.Press("pbtn");
        var layers = Play.Get<activeGuiLayers>("GameController");
        Assert.True(layers.pausedialog.activeSelf && !layers.pausebutton.activeSelf);
        // While paused, the zoom pref is the lowercase string "false". Resume sets it to "true".
        Assert.Equal("false", PlayerPrefs.GetString("zoom"));
        Play.Press("resume");
        Assert.True(!layers.pausedialog.activeSelf && layers.pausebutton.activeSelf);
        Assert.Equal("true", PlayerPrefs.GetString("zoom"));
        Play.Key(KeyCode.Escape);
        Assert.True(layers.quitbox.activeSelf && !layers.pausebutton.activeSelf);
        Play.Press("no");
        Assert.False(layers.quitbox.activeSelf);
        PlayerPrefs.SetInt("pref_Tank_Health", 5);
        // Restart zeroes the stored tank health and reloads the same scene by name.
        Play.Press("restart");
        Assert.Equal(0, PlayerPrefs.GetInt("pref_Tank_Health"));
        Assert.Equal("Level 2", Application.loadedLevelName);

        Play.Start("Level 1");
        // With enemyhitbyplayer at 45, restartmf loads Level 2 instead of reloading Level 1. Menu
        // then sets activeVar to 3 and opens the menu scene.
        GameControllerScript.enemyhitbyplayer = 45;
        Host.Frame();
        Play.Press("restartmf");
        Assert.Equal("Level 2", Application.loadedLevelName);
        Host.Frame();
        Play.Press("menu");
        Assert.Equal(3, activeGuiLayers.activeVar);
        Assert.Equal("menu level", Application.loadedLevelName);

        // Only pausebuttons answers here, not Buttonclick beside it.
        foreach (var name in new[] { "soundonm", "soundoffm" })
        {
            var sounds = Play.Get<pausebuttons>(name);
            // The coroutine is started directly and given one frame. soundoffm ends with sound on
            // and volume 1, and soundonm with sound off and volume 0.
            sounds.StartCoroutine(sounds.OnClick());
            Host.Frame();
            Assert.Equal(name == "soundoffm", MenuControl.GameSound);
            Assert.Equal(name == "soundoffm" ? 1 : 0, AudioListener.volume);
        }
        var menu = Play.Get<MenuScript>("Menu");
        MenuScript.showlevelscreen = true;
        Host.Frame();
        MenuControl.LevelMenu = true;
        // Back clears both MenuScript.showlevelscreen and MenuControl.LevelMenu and brings the
        // menu screen back.
        Play.Press("back");
        Assert.False(MenuScript.showlevelscreen);
        Assert.True(menu.menuscreen.activeSelf && !menu.levelscreen.activeSelf);
        Play.Press("level1");
        Assert.Equal(1, Application.loadedLevel);
        Play.Start("menu level");
        Play.Press("playm");
        Assert.Equal("Level 2", Application.loadedLevelName);
    }

    [Fact]
    public void MenuControllerHandlers()
    {
        Play.Start("Level 1");
        // The optional method name lets Press call these handlers instead of OnClick. Rate and
        // MoreGames are checked only through their log entries.
        Play.Press("GameController", "PauseGame");
        Assert.True(GameControllerScript.isPause);
        Play.Press("GameController", "ResumeGame");
        Assert.False(GameControllerScript.isPause);
        Play.Press("GameController", "Rate");
        Play.Press("GameController", "MoreGames");
        Assert.True(Play.Logged("OpenURL market://details?id=tank.battle") && Play.Logged("OpenURL market://search?q=pub:tank.battle"));
        GameControllerScript.cannonRocket = 7;
        // Retry resets cannonRocket to 5000 one frame later and turns on the activity indicator.
        Play.Press("GameController", "Retry");
        Host.Frame();
        Assert.Equal(5000, GameControllerScript.cannonRocket);
        Assert.True(Host.activityIndicator);
        Play.Press("GameController", "GotoMainMenu");
        Assert.True(MenuControl.LevelMenu);
        Assert.Equal(0, Application.loadedLevel);
        MenuControl.LevelMenu = false;
        Play.Press("Menu", "PlayGame");
        Assert.True(MenuControl.LevelMenu);
        Play.Press("Menu", "LoadLevel1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void AudioSettingsMuteTanksAndStoreSoundToggle()
    {
        Play.Start("Level 1");
        // Tank 0's AudioSource starts silent in Level 1. In the menu, the "s" pref holds "son"
        // until soundonm stores "soff" a frame later.
        Assert.Equal(0, Play.Get<AudioSource>("Tank 0").volume);
        Play.Start("menu level");
        Assert.Equal("son", PlayerPrefs.GetString("s"));
        Play.Press("soundonm");
        Host.Frame();
        Assert.Equal("soff", PlayerPrefs.GetString("s"));
    }
}
