/*
 * Checks level flow: the pause and fail dialogs, what a load resets, the kill total that completes
 * a level, stored preferences, on-screen health bars, turret and pad control with fuel, and small
 * motion scripts. Screen checks assume a 1280 by 720 screen, with sizes and positions written as
 * fractions of 1280.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void EscapePausesWhileAliveAndFailDialogAtZeroHealth()
    {
        Play.Start("Level 1");
        var pause = Play.Get<pauseDialog>("GameController");
        // At start the 0/ 40 label is drawn once, along with a health bar 21.8% of the 1280-pixel
        // width.
        Assert.Single(Play.Drawn("0/ 40"));
        Assert.Contains(Play.Drawn("health bar"), d => System.Math.Abs(d.rect.width - 1280 * 0.218f) < 0.1f);
        // Escape pauses. The pad, fire and pause buttons hide, time stops, the pause panel moves
        // to x = 0, music stops and the label is hidden. The & is 1 only when both pause
        // preferences have their low bit set.
        Play.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(GameControllerScript.isPause);
        Assert.False(pause.joyStickObject.activeSelf || pause.fireButtonN.activeSelf || pause.pauseButton.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.zero.x, pause.PausePanel.transform.position.x);
        Assert.Equal(1, PlayerPrefs.GetInt("pauseGame") & PlayerPrefs.GetInt("PauseForAds"));
        Assert.False(Play.Get<AudioSource>("Music").isPlaying);
        Assert.Empty(Play.Drawn("0/ 40"));
        // Unpausing shows at once, but the time scale is back to 1 only after the next frame.
        Play.Key(KeyCode.Escape);
        Assert.True(!GameControllerScript.isPause && pause.joyStickObject.activeSelf);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);

        // At zero health the fail dialog moves to x = 0, the pause button hides, and Escape no
        // longer pauses.
        GameControllerScript.playerHealth = 0;
        Host.Frame();
        Assert.Equal(0, pause.failDialog.transform.position.x);
        Assert.Equal(1, PlayerPrefs.GetInt("failForAds"));
        Assert.False(pause.pauseButton.activeSelf);
        Play.Key(KeyCode.Escape);
        Assert.False(GameControllerScript.isPause);
    }

    [Fact]
    public void LevelStartResetsAndFortyFiveHitsCompleteIt()
    {
        Play.Start("Level 1");
        GameControllerScript.cannonRocket = 3; GameControllerScript.playerHealth = 4; GameControllerScript.isPause = true;
        EnemyBulletCollision.hitf1 = 2; EnemyBulletCollision.isPlayerDestroyed = true;
        // Host.Load must put back the ammo at 5000 and health at 100, and clear the pause,
        // player-destroyed and friend-hit statics set just before.
        Host.Load("Level 1");
        Host.Frame();
        Assert.Equal(5000, GameControllerScript.cannonRocket);
        Assert.Equal(100, GameControllerScript.playerHealth);
        Assert.False(GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed);
        Assert.Equal(0, EnemyBulletCollision.hitf1);
        var dialog = Play.Get<GameControllerScript>("GameController").missioncompletedialog;
        Assert.False(dialog.activeSelf);

        // 44 enemy hits (40 by the player, 4 by tanks) do not finish the level. The 45th does: the
        // completion dialog shows, XPPoint is zeroed and levecleared is stored as 1.
        GameControllerScript.enemyhitbyplayer = 40;
        GameControllerScript.enemyhitbytanks = 4;
        PlayerPrefs.SetInt("XPPoint", 7);
        Host.Frame();
        Assert.False(dialog.activeSelf || GameControllerScript.showlevelcompletemenu);
        GameControllerScript.enemyhitbytanks = 5;
        // counter = 1, set in the same frame as completion, leaves isPlayerDestroyed false,
        // although on its own it fails the level, as the next fact shows.
        PlayerPrefs.SetInt("counter", 1);
        Host.Frame();
        Assert.True(dialog.activeSelf && GameControllerScript.showlevelcompletemenu);
        Assert.Equal(0, PlayerPrefs.GetInt("XPPoint"));
        Assert.Equal(1, PlayerPrefs.GetInt("levecleared"));
        Assert.False(EnemyBulletCollision.isPlayerDestroyed);
        Host.Run(0.1f);
        Assert.Equal(1, MenuScript.level);
    }

    [Fact]
    public void StoredCounterFailsLevelAndXpAddsToStoredTotal()
    {
        Play.Start("Level 1");
        // A stored counter of 1 marks the player destroyed on the next frame.
        PlayerPrefs.SetInt("counter", 1);
        Host.Frame();
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);

        // GetPreferencesData adds this level's xpPoint to the stored total, 120 + 30 = 150, and
        // keeps the sum in both XPPoint and xpEarn.
        PlayerPrefs.SetInt("XPPoint", 120);
        GameControllerScript.xpPoint = 30;
        Play.Get<GameControllerScript>("GameController").GetPreferencesData();
        Assert.Equal(150, PlayerPrefs.GetInt("XPPoint"));
        Assert.Equal(150, GameControllerScript.xpEarn);
    }

    [Fact]
    public void HealthBarsFollowHitsAndView()
    {
        Play.Start("Level 1");
        var cam = Play.Get<Camera>("Main Camera");
        var friend1 = Play.Find("friend1").transform;
        // Friend bars are 12.5% of 1280 wide and centred on the friend's screen x, so their left
        // edge picks out friend1's bar.
        float x = cam.WorldToScreenPoint(friend1.position).x - 1280 * 0.125f / 2;
        System.Func<string> bar = () => Host.Screen.Where(d => d.kind == "scrollbar" && System.Math.Abs(d.rect.x - x) < 0.5f).Select(d => d.content).SingleOrDefault();
        // Each counted enemy hit removes half: size 100, 50, then 0 as hitf1 goes 0, 1, 2,
        // matching the two-hit kill. friend2's health at hitf2 = 1 is 50.
        Assert.Equal("value 0 size 100 of 0..100", bar());
        EnemyBulletCollision.hitf1 = 1;
        Host.Frame();
        Assert.Equal("value 0 size 50 of 0..100", bar());
        EnemyBulletCollision.hitf1 = 2;
        EnemyBulletCollision.hitf2 = 1;
        Host.Frame();
        Assert.Equal("value 0 size 0 of 0..100", bar());
        Assert.Equal(50, Play.Get<Healthsystemf2>("friend2").health);
        // At (-6, 0, -40), friend1 gets no bar drawn.
        friend1.position = new Vector3(-6, 0, -40);
        Host.Frame();
        Assert.Null(bar());

        // Health 70 with isHealthFall set shows a bar of 70. The fill's x is 1280 × 0.189 + 0.7 ×
        // 720 / 2.2, so it moves with the health fraction.
        GameControllerScript.playerHealth = 70;
        GameControllerScript.isHealthFall = true;
        Host.Frame();
        Assert.Contains(Host.Screen, d => d.content == "value 0 size 70 of 0..100");
        Assert.Contains(Play.Drawn("health fill"), d => System.Math.Abs(d.rect.x - (1280 * .189f + 0.7f * 720 / 2.2f)) < 0.01f);
        // While the drone is active, the clock is not drawn.
        GunScript.isDroneActive = true;
        Host.Frame();
        Assert.Empty(Play.Drawn("clock fg"));
    }

    [Fact]
    public void TurretTurnsFromPadOrAxisAndFuelRunsOut()
    {
        Play.Start("Level 1", editor: true);
        var turret = Play.Find("TankTurret").transform;
        // In editor mode a full Horizontal axis turns the turret about 15° in half a second and
        // burns no fuel.
        Host.Axis("Horizontal", 1);
        Host.Run(0.5f);
        Assert.InRange(Vector3.Angle(Vector3.forward, turret.forward), 14, 16);
        Assert.Equal(100, fpsturret.fuel);

        Play.Start("Level 1");
        turret = Play.Find("TankTurret").transform;
        var game = Play.Get<GameControllerScript>("GameController");
        // A one-second touch at (160, 130) moves the pad to about (0.885, 0.815) and turns on
        // movement and the top-down camera. After that second, fuel is down by 0.5.
        Host.TouchAt(160, 130, 1);
        Host.Run(0.5f);
        var pad = Play.Get<Joystick>("Joystick");
        Assert.InRange(pad.position.x, 0.88f, 0.89f);
        Assert.InRange(pad.position.y, 0.81f, 0.82f);
        Assert.True(Joystick.isPlayerMoveActive && game.topDownCamera.gameObject.activeSelf && !game.backCamera.gameObject.activeSelf);
        Host.Run(0.5f);
        Assert.InRange(fpsturret.fuel, 99.49f, 99.51f);
        Assert.True(Vector3.Angle(Vector3.forward, turret.forward) > 10);
        // One frame after the touch ends, the pad is back at 0. A touch at (80, 50) then drives
        // the turret pad and brings back the back camera.
        Host.Frame();
        Assert.True(pad.position.x == 0 && !Joystick.isPlayerMoveActive);
        Host.TouchAt(80, 50, 0.1f);
        Host.Run(0.1f);
        Assert.True(Joystickforturret.isPlayerMoveActive && game.backCamera.gameObject.activeSelf && !game.topDownCamera.gameObject.activeSelf);

        // With no fuel the tank is still there at 4.5 s but gone by 5.6 s, and both pads are
        // disabled.
        fpsturret.fuel = 0;
        Host.Run(4.5f);
        Assert.NotNull(Play.Find("Player Tank"));
        Host.Run(1.1f);
        Assert.Null(Play.Find("Player Tank"));
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.False(pad.enabled || Play.Get<Joystickforturret>("Joystickforturret").enabled);

        // The end of the game stops the pads, but a pause does not.
        Play.Start("Level 1");
        var fuel = Play.Get<fpsturret>("Player Tank");
        // Game over set during a pause leaves everything enabled for that frame. Once the pause
        // ends, the tank's fpsturret and both of its pads switch off.
        GameControllerScript.isPause = GameControllerScript.gameOver = true;
        Host.Frame();
        Assert.True(fuel.enabled && fuel.moveTouchPad.enabled);
        GameControllerScript.isPause = false;
        Host.Frame();
        Assert.False(fuel.enabled || fuel.moveTouchPad.enabled || fuel.rotateTouchPad.enabled);
    }

    [Fact]
    public void MotionScripts()
    {
        // The menu turret reads about 20° from forward at both 1 s and 3 s.
        Play.Start("menu level");
        var menuTurret = Play.Find("menu turret").transform;
        Host.Run(1);
        Assert.InRange(Vector3.Angle(Vector3.forward, menuTurret.forward), 19.5f, 20.5f);
        Host.Run(2);
        Assert.InRange(Vector3.Angle(Vector3.forward, menuTurret.forward), 19.5f, 20.5f);

        Play.Start("Level 1");
        var flag = Play.Find("flag").transform;
        var radar = Play.Find("radar").transform;
        var walker = Play.Find("Enemy7").transform;
        Vector3 flagBefore = flag.forward, radarBefore = radar.forward, walkerBefore = walker.position;
        // The radar turns about 20° in one frame, the flag about 10° in a second, and Enemy7 moves
        // about 2.5 units in that second.
        Host.Frame();
        Assert.InRange(Vector3.Angle(radarBefore, radar.forward), 19.9f, 20.1f);
        Host.Run(1);
        Assert.InRange(Vector3.Angle(flagBefore, flag.forward), 10, 10.5f);
        Assert.InRange(Vector3.Distance(walkerBefore, walker.position), 2.5f, 2.6f);

        // With pauseDialog disabled, setting isPause directly must stop the radar from turning.
        Play.Get<pauseDialog>("GameController").enabled = false;
        GameControllerScript.isPause = true;
        radarBefore = radar.forward;
        Host.Frame();
        Assert.Equal(0, Vector3.Angle(radarBefore, radar.forward));
    }
}
