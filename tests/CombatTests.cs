/*
 * Runs the combat rules end to end. Each fact loads a scene with Play.Start and advances time with
 * Host.Frame and Host.Run. It feeds keys, touches and clicks, fires shells with Play.Shoot, and
 * then checks scene objects, logged sounds and the static counters and flags on
 * GameControllerScript, EnemyBulletCollision and CannonBulletCollision. Those counters are static
 * and outlive a scene, so every fact, and every new case within a fact, starts with Play.Start or
 * Host.Load before reading them. editor: true is passed where a fact drives input by key or click
 * rather than by touch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Offset handed to Play.Shoot for most shots; shots at the launcher, Enemy7, the helicopter,
    /// the machine gun's bullets and the player tank pass their own.
    /// </summary>
    static readonly Vector3 Near = new Vector3(0, 0, -5);

    [Fact]
    public void PlayerFiresByKeyOrTouchOncePerFireRate()
    {
        Play.Start("Level 1", editor: true);
        // Holding LeftControl for one second is expected to fire exactly once. That takes the
        // stock from the 5000 a load sets down to 4999 and destroys one tank.
        Host.Hold(KeyCode.LeftControl, true);
        Host.Run(1);
        Assert.Equal(4999, GameControllerScript.cannonRocket);
        Assert.Contains(Host.Sounds, s => s.clip == "shot");
        Assert.Equal(1, GameControllerScript.tankDestroyedCount);
        // After 2.1 s of holding in all, a second shot has gone out but no third, so holding the
        // key cannot fire faster than the fire rate.
        Host.Run(1.1f);
        Assert.Equal(4998, GameControllerScript.cannonRocket);
        Host.Hold(KeyCode.LeftControl, false);

        // A non-editor start shows one fire button, and a 0.1 s touch at (1180, 150) is expected
        // to fire one shell that again destroys one tank.
        Play.Start("Level 1");
        Assert.Single(Play.Drawn("fire 1"));
        Host.TouchAt(1180, 150, 0.1f);
        Host.Run(0.8f);
        Assert.Equal(4999, GameControllerScript.cannonRocket);
        Assert.Equal(1, GameControllerScript.tankDestroyedCount);

        Play.Start("Level 1", editor: true);
        // With the stock at zero, holding the key through a frame must spawn no Bullet_AP clone.
        GameControllerScript.cannonRocket = 0;
        Host.Hold(KeyCode.LeftControl, true);
        Host.Frame();
        Host.Hold(KeyCode.LeftControl, false);
        Assert.Null(Play.Clone("Bullet_AP"));
    }

    [Fact]
    public void ShellHitsTankAndCountsKill()
    {
        Play.Start("Level 1");
        // One player shell kills Tank 0 for 5 XP. The tank object itself stays findable but is
        // left with no children; the wave fact removes tanks the same way, through their first
        // child.
        Play.Shoot(Play.PlayerShell, "Tank 0", Near);
        Assert.Equal(1, GameControllerScript.tankDestroyedCount);
        Assert.Equal(5, GameControllerScript.xpPoint);
        Assert.Equal(0, Play.Find("Tank 0").transform.childCount);
        Assert.Contains(Host.Sounds, s => s.clip == "explosion");
    }

    [Fact]
    public void ShellBranchesScoreByTag()
    {
        Play.Start("Level 1");
        // Friendly fire is held so that only the shells fired here change the counters.
        Play.HoldFriendsFire();
        Play.Shoot(Play.PlayerShell, "Cannon", Near);
        // Each tag raises its own counter, and the cannon also leaves a Wreck clone behind.
        Assert.Equal(1, GameControllerScript.cannonGunDestroyedCount);
        Assert.NotNull(Play.Clone("Wreck(Clone)"));
        Play.Shoot(Play.PlayerShell, "Oil Tanker", Near);
        Assert.Equal(1, GameControllerScript.oilTankerDestroyedCount);
        // MachBox1's position is read before the shot so that the wreck can be checked against its
        // z once the machine gun falls.
        Vector3 box = Play.Find("MachBox1").transform.position;
        Play.Shoot(Play.PlayerShell, "MachineGun", new Vector3(0, 0, 5));
        Assert.Equal(1, GameControllerScript.machineGunDestroyedCount);
        Assert.True(CannonBulletCollision.isMachineDestroy);
        Assert.Contains(Host.Objects, g => g.name == "Wreck(Clone)" && g.transform.position.z == box.z);
        // The cannon, the oil tanker and the machine gun together bring XP to 11.
        Assert.Equal(11, GameControllerScript.xpPoint);
        // A tree takes the shell, which is destroyed, but it gives no XP and stays in the scene.
        Play.Shoot(Play.PlayerShell, "Tree", Near);
        Assert.Equal(11, GameControllerScript.xpPoint);
        Assert.NotNull(Play.Find("Tree"));
        Assert.Null(Play.Find("Bullet_AP"));
        // The launcher survives two hits and falls to the third, which adds 30 XP for a total of
        // 41.
        for (int i = 1; i <= 3; i++)
        {
            Assert.False(GameControllerScript.isRocketLanucherDestroyed);
            Play.Shoot(Play.PlayerShell, "Launcher_enemy", new Vector3(0, 0, -4));
        }
        Assert.True(GameControllerScript.isRocketLanucherDestroyed);
        Assert.Null(Play.Find("Launcher_enemy"));
        Assert.Equal(41, GameControllerScript.xpPoint);

        // On a replay the launcher again falls to 3 hits, whatever hits the last one took.
        Host.Load("Level 1");
        Play.Shoot(Play.PlayerShell, "Launcher_enemy", new Vector3(0, 0, -4));
        Host.Load("Level 1");
        for (int i = 1; i <= 3; i++)
        {
            Assert.False(GameControllerScript.isRocketLanucherDestroyed);
            Play.Shoot(Play.PlayerShell, "Launcher_enemy", new Vector3(0, 0, -4));
        }
        Assert.True(GameControllerScript.isRocketLanucherDestroyed);
    }

    [Fact]
    public void SmallEnemiesRespawnAtCampsAndEnemy7Rotates()
    {
        Play.Start("Level 1");
        // Killing Enemy3 a writes 1 to the XPPoint preference and respawns an Enemy3 clone at x =
        // -20.
        Play.Shoot(Play.PlayerShell, "Enemy3 a", Near);
        Assert.Null(Play.Find("Enemy3 a"));
        Assert.Equal(1, PlayerPrefs.GetInt("XPPoint"));
        Assert.Contains(Host.Objects, g => g.name == "Enemy3(Clone)" && g.transform.position.x == -20);
        // A shell fired with these two vectors and no target name is expected, one frame later, to
        // report Camp as its closest enemy.
        var shell = Play.Shoot(Play.PlayerShell, new Vector3(0, 50, 0), new Vector3(0, 100, 0));
        Host.Frame();
        Assert.Equal("Camp", shell.GetComponent<CannonBulletCollision>().FindClosestEnemy().name);

        // With xpPoint set to 4 beforehand, the Enemy3 b respawn is expected at x = 20 rather than
        // -20.
        GameControllerScript.xpPoint = 4;
        Play.Shoot(Play.PlayerShell, "Enemy3 b", Near);
        Assert.Contains(Host.Objects, g => g.name == "Enemy3(Clone)" && g.transform.position.x == 20);

        // Killing Enemy7 moves its spawn index to 1, and its clone appears within one unit of z =
        // 52.79.
        Play.Shoot(Play.PlayerShell, "Enemy7", new Vector3(0, 0, -3));
        Assert.Equal(1, CannonBulletCollision.enemy7SpawnPoint);
        Assert.Contains(Host.Objects, g => g.name == "Enemy7(Clone)" && System.Math.Abs(g.transform.position.z - 52.79f) < 1);
    }

    [Fact]
    public void EnemyTurretFiresInRangeAndDiesOnPlayerShell()
    {
        Play.Start("Level 1");
        var a = Play.Find("Enemy3 a");
        // While both friends live, each turret picks a different friend tank as its nearest.
        Assert.Equal("friend1", a.GetComponent<TargetEnemyTank>().nearest().name);
        Assert.Equal("friend2", Play.Get<TargetEnemyTank>("Enemy3 b").nearest().name);
        // Only the flag is set here, and friend2 is still in the scene, yet Enemy3 b switches to
        // friend1. So nearest() goes by the destroyed flags.
        EnemyBulletCollision.isfriend2destroyed = true;
        Assert.Equal("friend1", Play.Get<TargetEnemyTank>("Enemy3 b").nearest().name);
        // With both flags set, a single frame moves the shared navTarget to the player tank.
        EnemyBulletCollision.isfriend1destroyed = true;
        Host.Frame();
        Assert.Equal("Player Tank", TargetEnemyTank.navTarget.name);

        // Left alone, the turrets and those respawned at the camp bring down both friends, then hit
        // the player tank.
        Play.Start("Level 1");
        // Health is expected at 80 after seven seconds, which matches two enemy-shell hits of 10
        // each taken from the full 100.
        Play.Get<MachineGunScript>("MachineGun").enabled = false;
        Host.Run(7);
        Assert.True(EnemyBulletCollision.isfriend1destroyed && EnemyBulletCollision.isfriend2destroyed);
        Assert.Equal("Player Tank", TargetEnemyTank.navTarget.name);
        Assert.Equal(80, GameControllerScript.playerHealth);

        Play.Start("Level 1");
        a = Play.Find("Enemy3 a");

        // Friends hold fire so that Enemy3 a lives long enough to shoot; its shot is logged at x =
        // -24.
        Play.HoldFriendsFire();
        Host.Run(2.2f);
        Assert.Contains(Host.Sounds, s => s.clip == "enemy gun" && s.position.x == -24);
        // A player shell then kills it, counting one enemy hit by the player and leaving a
        // destroyed object that converts to false.
        Play.Shoot(Play.PlayerShell, "Enemy3 a", Near);
        Assert.Equal(1, GameControllerScript.enemyhitbyplayer);
        Assert.False(a);

        // Too far above the target, or out of range: no fire once a target is known.
        Play.Start("Level 1");
        // The first 2.1 s act as a warm-up; the sound log is then cleared so that only the
        // following three seconds are checked.
        Play.Find("Enemy3 a").transform.position = new Vector3(-24, 5, 20);
        Play.Find("Enemy3 b").transform.position = new Vector3(26, 0, 80);
        Host.Run(2.1f);
        Host.Sounds.Clear();
        Host.Run(3);
        Assert.DoesNotContain(Host.Sounds, s => s.clip == "enemy gun");
    }

    [Fact]
    public void EnemyShellsCountFriendHitsAndHurtPlayer()
    {
        Play.Start("Level 1");
        // The first enemy shell only counts, giving hitf1 = 1. The second reaches hitf1 == 2, sets
        // the flag and destroys friend1, and the shell is gone after the hit.
        Play.Shoot(Play.EnemyShell, "friend1", Near);
        Assert.Equal(1, EnemyBulletCollision.hitf1);
        Assert.NotNull(Play.Find("friend1"));
        Play.Shoot(Play.EnemyShell, "friend1", Near);
        Assert.True(EnemyBulletCollision.isfriend1destroyed);
        Assert.Null(Play.Find("friend1"));
        Assert.Null(Play.Clone("EnemyBullet(Clone)"));

        // From 15, one hit leaves 5 and sets isHealthFall. The next hit gives -5, which is at or
        // below zero, so the player tank is destroyed.
        GameControllerScript.playerHealth = 15;
        Play.Shoot(Play.EnemyShell, "Player Tank", new Vector3(6, 0, 0));
        Assert.Equal(5, GameControllerScript.playerHealth);
        Assert.True(GameControllerScript.isHealthFall);
        Play.Shoot(Play.EnemyShell, "Player Tank", new Vector3(6, 0, 0));
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.Null(Play.Find("Player Tank"));
    }

    [Fact]
    public void MachineGunTracksAndFiresAtMostFiveTimesASecond()
    {
        Play.Start("Level 1");
        var gun = Play.Find("MachineGun").transform;
        Host.Run(1);
        // After one second, the gun's -forward points within 2° of the origin, which these facts
        // treat as the player's position.
        Assert.True(Vector3.Angle(-gun.forward, -gun.position) < 2);
        Assert.Contains(Host.Sounds, s => s.clip == "machine gun");
        // The counter is zeroed, and the next two seconds must land 9 or 10 bullets, so no more
        // than five a second.
        MachineGunBulletCollision.countBulletCollision = 0;
        Host.Run(2);
        Assert.InRange(MachineGunBulletCollision.countBulletCollision, 9, 10);
        Assert.True(Host.Sounds.Count(s => s.clip == "machine gun") > 1);

        // Once moved to (40, 0, -10), the gun gets 0.5 s to settle, and the following second must
        // add no hits.
        gun.position = new Vector3(40, 0, -10);
        Host.Run(0.5f);
        int hits = MachineGunBulletCollision.countBulletCollision;
        Host.Run(1);
        Assert.Equal(hits, MachineGunBulletCollision.countBulletCollision);
    }

    [Fact]
    public void EveryFourteenthGunHitTakesHealthAndKillsAtZero()
    {
        Play.Start("Level 1");
        var bullet = Play.Get<MachineGunScript>("MachineGun").bullet.transform;
        Play.Get<MachineGunScript>("MachineGun").enabled = false;
        // Health 2 survives thirteen hits because only the fourteenth counts. That hit resets the
        // counter to 0 and takes health to zero or below, destroying the player tank.
        GameControllerScript.playerHealth = 2;
        for (int i = 1; i <= 13; i++) Play.Shoot(bullet, "Player Tank", new Vector3(3, 0, 0), 0.1f);
        Assert.Equal(2, GameControllerScript.playerHealth);
        Assert.Equal(13, MachineGunBulletCollision.countBulletCollision);
        Play.Shoot(bullet, "Player Tank", new Vector3(3, 0, 0), 0.1f);
        Assert.Equal(0, MachineGunBulletCollision.countBulletCollision);
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.Null(Play.Find("Player Tank"));
    }

    [Fact]
    public void EnemyTanksDriveToTargetsAndFriendsAimAtEnemies()
    {
        Play.Start("Level 1");
        Host.Load("Level 1");
        var target = Play.Find("tank1 target").transform;
        var tank = Play.Find("Tank 0").transform;
        // With the target far off at z = 200, Tank 0 is at z = 40 after a second. Retargeted to z
        // = 130, it moves about 3.5 units in the next second, the same distance tank1 covers in
        // its first active second.
        target.position = new Vector3(0, 0, 200);
        Host.Run(1);
        Assert.Equal(40, tank.position.z);
        target.position = new Vector3(0, 0, 130);
        Host.Run(1);
        Assert.InRange(tank.position.z, 43.4f, 43.6f);
        var tank1 = Play.Get<autospawn>("autospawn").tankArray[1];
        tank1.SetActive(true);
        Vector3 before = tank1.transform.position;
        Host.Run(1);
        Assert.InRange(Vector3.Distance(before, tank1.transform.position), 3.4f, 3.6f);

        Play.Start("Level 1");
        var friend = Play.Find("friend1").transform;
        Host.Run(0.5f);
        Assert.True(Vector3.Angle(friend.forward, new Vector3(-24, 0, 20) - friend.position) < 2);
        // Hiding every Enemy3 leaves the friends nothing to aim at, and that must log no
        // exception. Once the enemies are shown again, the friends kill Enemy3 a within 1.8 s.
        var enemies = GameObject.FindGameObjectsWithTag("Enemy3");
        foreach (var g in enemies) g.SetActive(false);
        Host.Frame();
        Assert.False(Play.Logged("Exception"));
        foreach (var g in enemies) g.SetActive(true);
        Host.Run(1.8f);
        Assert.Null(Play.Find("Enemy3 a"));
    }

    [Fact]
    public void LauncherFacesPlayerAndFiresRocketsEveryFourSeconds()
    {
        Play.Start("Level 1");
        var launcher = Play.Find("Launcher_enemy");
        // Within 0.35 s the launcher fires a rocket and logs its attack animation, and its
        // rigidbody is frozen in rotation and on all three axes.
        Host.Run(0.35f);
        Assert.NotNull(Play.Clone("Rocket(Clone)"));
        Assert.True(Play.Logged("animation model plays attack"));
        Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ, launcher.rigidbody.constraints);
        Vector3 toPlayer = -launcher.transform.position;
        // Only the horizontal part of the direction to the origin is compared, so the launcher is
        // expected to turn about the vertical axis alone.
        Assert.True(Vector3.Angle(launcher.transform.forward, new Vector3(toPlayer.x, 0, toPlayer.z)) < 1);
        // No rocket is in the scene 1.85 s in, but a new one is there by 4.35 s, so rockets come
        // about every four seconds.
        Host.Run(1.5f);
        Assert.Null(Play.Clone("Rocket(Clone)"));
        Host.Run(2.5f);
        Assert.NotNull(Play.Clone("Rocket(Clone)"));

        Host.Load("Level 1");
        // With attackDist cut to 10, no rocket appears within a second and the attack clip sits on
        // layer -1.
        Play.Get<LauncherEnemy>("Launcher_enemy").attackDist = 10;
        Host.Run(1);
        Assert.Null(Play.Clone("Rocket(Clone)"));
        Assert.Equal(-1, Play.Get<LauncherEnemy>("Launcher_enemy").model.animation["attack"].layer);
    }

    [Fact]
    public void HelicopterClosesInFiresBobsAndCrashesAfterThreeHits()
    {
        Play.Start("Level 1");
        var heli = Play.Find("Helicopter").transform;
        var rotor = Play.Find("top rotor").transform;
        // low and high start at 9 and -9, so the first frame replaces both. Over 250 frames they
        // track the bob, which must stay within -1.1 to 2.1 and span more than one unit.
        float low = 9, high = -9;
        for (int i = 0; i < 250; i++)
        {
            Host.Frame();
            low = System.Math.Min(low, heli.position.y); high = System.Math.Max(high, heli.position.y);
        }
        // The helicopter closes to between 21 and 26 units from the origin and fires its gun.
        Assert.InRange(Vector3.Distance(heli.position, Vector3.zero), 21, 26);
        Assert.Contains(Host.Sounds, s => s.clip == "heli gun");
        Assert.True(low >= -1.1f && high <= 2.1f && high - low > 1);
        // Placed at z = 10, closer than that band, it moves back about one unit in a single frame.
        heli.position = new Vector3(0, 0, 10);
        Host.Frame();
        Assert.InRange(heli.position.z, 10.9f, 11.1f);

        // Three hits crash it. The rotor turns more than 20° in one frame, an explosion appears
        // near the helicopter within two seconds, and no further explosion follows in the next
        // second.
        for (int i = 0; i < 3; i++) Play.Shoot(Play.PlayerShell, "Helicopter", new Vector3(0, 0, 4), 0.1f);
        Assert.Equal(3, CannonBulletCollision.helihitcount);
        Vector3 spin = rotor.forward;
        Host.Frame();
        Assert.True(Vector3.Angle(spin, rotor.forward) > 20);
        Host.Run(2);
        Assert.Contains(Host.Objects, g => g.name == "Explosion(Clone)" && Vector3.Distance(g.transform.position, heli.position) < 1.5f);
        int effects = Host.Objects.Count(g => g.name == "Explosion(Clone)");
        Host.Run(1);
        Assert.Equal(effects, Host.Objects.Count(g => g.name == "Explosion(Clone)"));

        // A replayed level has a new helicopter, unhurt.
        Host.Load("Level 1");
        // The new helicopter is above y = 1.5 after a second, and no explosion sits near (20, 1,
        // 60).
        heli = Play.Find("Helicopter").transform;
        Host.Run(1);
        Assert.True(heli.position.y > 1.5f);
        Assert.DoesNotContain(Host.Objects, g => g.name == "Explosion(Clone)" && Vector3.Distance(g.transform.position, new Vector3(20, 1, 60)) < 1);
    }

    [Fact]
    public void PickupsRefillAmmoHealthFuelAndFenceTurnsSolid()
    {
        Play.Start("Level 1");
        // Six seconds of play collect the AmmoPickup, adding 10 to the 5000 rounds a load sets.
        Host.Run(6);
        Assert.Equal(5010, GameControllerScript.cannonRocket);
        Assert.Null(Play.Find("AmmoPickup"));
        GameControllerScript.playerHealth = 40;
        fpsturret.fuel = 30;
        // The three pickups are moved next to the origin. Within a second, health and fuel are
        // back at 100, the power pickup and the oil drum are gone, and the fence's collider is no
        // longer a trigger.
        Play.Find("PowerPickup").transform.position = new Vector3(1, 0, -3.2f);
        Play.Find("OilDrum").transform.position = new Vector3(0, 0, -3.2f);
        Play.Find("Fench").transform.position = new Vector3(-1, 0, -3.2f);
        Host.Run(1);
        Assert.Equal(100, GameControllerScript.playerHealth);
        Assert.Equal(100, fpsturret.fuel);
        Assert.Null(Play.Find("PowerPickup") ?? Play.Find("OilDrum"));
        Assert.False(Play.Find("Fench").collider.isTrigger);
    }

    [Fact]
    public void TurretAimsAtEnemyInViewAndMarksIt()
    {
        Play.Start("Level 1");
        var gun = Play.Find("Main_Turre").transform;
        var a = Play.Find("Enemy3 a");
        // With the tree moved to (0, 0, 10) in the way, the gun stays facing forward, marks
        // nothing and logs no exception.
        Play.Find("Tree").transform.position = new Vector3(0, 0, 10);
        Host.Run(0.3f);
        Assert.True(Vector3.Angle(Vector3.forward, gun.forward) < 1);
        Assert.Equal(0, turretraycast.autotex);
        Assert.False(Play.Logged("Exception"));
        // Moved to (-5, 0, 20), Enemy3 a comes into view. The gun turns to it, its
        // TextureOnObjects is switched on and autotex becomes 1.
        a.transform.position = new Vector3(-5, 0, 20);
        Host.Run(0.5f);
        Assert.True(Vector3.Angle(gun.forward, a.transform.position - gun.position) < 2);
        Assert.True(a.GetComponent<TextureOnObjects>().enabled);
        Assert.Equal(1, turretraycast.autotex);
        // GUI rects count y from the top of a 720-pixel screen. So the marker's corner is the
        // screen point less 32 on x, and 720 - y - 32 on y.
        Vector3 p = Camera.main.WorldToScreenPoint(a.transform.position);
        Assert.Contains(Play.Drawn("marker"), d => System.Math.Abs(d.rect.x - (p.x - 32)) < 0.5f && System.Math.Abs(d.rect.y - (720 - p.y - 32)) < 0.5f);
        var top = Play.Find("Top Down Camera").transform;
        Host.Run(1.5f);
        Assert.True(Vector3.Angle(top.forward, gun.position - top.position) < 2);
    }

    [Fact]
    public void DroneButtonRaisesViewOnceAndStrikeHidesTarget()
    {
        Play.Start("Level 1");
        var drone = Play.Get<Drone>("Drone");
        // One drone button is drawn, and touching (1233, 421) switches to the drone view and the
        // drone's camera.
        Assert.Single(Play.Drawn("droneBtn"));
        Host.TouchAt(1233, 421, 0.1f);
        Host.Run(0.2f);
        Assert.True(GunScript.isDroneView && GunScript.isDroneActive && !Play.Logged("Exception"));
        Assert.True(drone.SDroneMoving.gamePlayCamObj.activeSelf && !drone.SDroneMoving.defaultCam.activeSelf);
        var gun = Play.Find("MachineGun");
        // The touch lands half a unit above the gun's position, projected through the drone
        // camera.
        Vector3 p = drone.SDroneMoving.gamePlayCam.WorldToScreenPoint(gun.transform.position + new Vector3(0, 0.5f, 0));
        Host.TouchAt(p.x, p.y, 0.1f);
        Host.Run(0.1f);
        // The strike hides the gun, ends the active drone and counts one machine-gun kill. After
        // 3.1 s the drone view closes, the default camera returns and the button is no longer
        // drawn.
        Assert.False(gun.activeSelf || GunScript.isDroneActive);
        Assert.Equal(1, GameControllerScript.machineGunDestroyedCount);
        Host.Run(3.1f);
        Assert.False(GunScript.isDroneView || drone.gameObject.activeSelf || drone.SDroneMoving.gamePlayCamObj.activeSelf);
        Assert.True(drone.SDroneMoving.defaultCam.activeSelf);
        Assert.Empty(Play.Drawn("droneBtn"));
    }

    [Fact]
    public void DroneStrikeHidesByTagAndMisses()
    {
        // Each target gets a fresh editor-mode level so the counters start from zero. The launcher
        // and a tank body are hidden and the body also counts a tank kill, while the camp stays
        // visible with no explosion.
        foreach (var target in new[] { "Launcher_enemy", "body", "Camp" })
        {
            Play.Start("Level 1", editor: true);
            var drone = Play.Get<Drone>("Drone");
            Host.Click(1233, 421);
            Host.Frame();
            var hit = Play.Find(target);
            Vector3 p = drone.SDroneMoving.gamePlayCam.WorldToScreenPoint(hit.transform.position + new Vector3(0, 0.5f, 0));
            Host.Click(p.x, p.y);
            Host.Frame();
            Assert.Equal(target == "Camp", hit.activeSelf);
            Assert.Equal(target == "body" ? 1 : 0, GameControllerScript.tankDestroyedCount);
            Host.Run(2.1f);
            // For the hidden targets, an explosion must also be found above y = 0.4.
            Assert.Equal(target != "Camp", Play.Clone("Explosion(Clone)") != null && Host.Objects.Any(g => g.name == "Explosion(Clone)" && g.transform.position.y > 0.4f));
            Host.Run(1);
            Assert.False(GunScript.isDroneView || drone.gameObject.activeSelf);
        }

        // A click where the ray meets nothing at all is a miss too.
        Play.Start("Level 1", editor: true);
        // With the terrain off, the click at (300, 600) finds nothing, and the drone must still
        // close within 3.1 s without logging an exception.
        Play.Find("Terrain").SetActive(false);
        Host.Click(1233, 421);
        Host.Frame();
        Host.Click(300, 600);
        Host.Run(3.1f);
        Assert.False(GunScript.isDroneView || Play.Logged("Exception"));
    }

    [Fact]
    public void WavesComeInAsEachWaveLosesItsColliders()
    {
        Play.Start("Level 1");
        var tanks = Play.Get<autospawn>("autospawn").tankArray;
        // Each batch destroys the first child of the listed tanks and then runs two frames; the
        // tank roots stay active.
        System.Action<int[]> destroy = wave => { foreach (int i in wave) Object.Destroy(tanks[i].transform.GetChild(0).gameObject); Host.Frame(); Host.Frame(); };
        // Lists the active tanks as comma-separated indices from 0 to 11.
        System.Func<string> active = () => string.Join(",", Enumerable.Range(0, 12).Where(i => tanks[i].activeSelf));
        destroy(new[] { 0 });
        // Wave one is tanks 0, 1 and 5. Losing one or two of them brings in nothing new, losing
        // all three brings in 2, 3, 4 and 6, and clearing those brings in 7 to 11.
        Assert.Equal("0,1,5", active());
        destroy(new[] { 1 });
        Assert.Equal("0,1,5", active());
        destroy(new[] { 5 });
        Assert.Equal("0,1,2,3,4,5,6", active());
        destroy(new[] { 2, 3, 4, 6 });
        Assert.Equal("0,1,2,3,4,5,6,7,8,9,10,11", active());
    }
}
