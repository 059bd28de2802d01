// The host's part: the game's scenes, built in code through the stand-in's host-facing part
// (UnityEngine.Host), with the objects, names, tags and inspector values that the scripts look up.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Host.Load and Application.LoadLevel find scenes by these indices and names. Level 1 and
    /// Level 2 run the same builder, so the two levels hold identical objects and differ only in
    /// loadedLevel and loadedLevelName.
    /// </summary>
    public static void Register()
    {
        Host.AddScene(0, "menu level", Menu);
        Host.AddScene(1, "Level 1", Level);
        Host.AddScene(2, "Level 2", Level);
        Host.AddScene(3, "splash", Splash);
    }

    /// <summary>
    /// A null tag leaves the object's default tag, which show leaves out when it is Untagged.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = null)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.parent = parent.transform;
        // Set after the parent and as position, not localPosition, so the numbers are scene
        // coordinates: the barrel at (15, 0, -11.5) under a gun at (15, 0, -10) lies 1.5 toward -z
        // from it.
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static BoxCollider Box(GameObject g, float x, float y, float z)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    static Rigidbody Body(GameObject g, bool kinematic)
    {
        var body = g.AddComponent<Rigidbody>();
        // Gravity is always off; a kinematic body is left for scripts to move, and the others move
        // by their velocity, as the pickups below do.
        body.useGravity = false;
        body.isKinematic = kinematic;
        return body;
    }

    static Texture2D Tex(string name) { return new Texture2D(64, 64) { name = name }; }
    static AudioClip Clip(string name, float length = 1) { return new AudioClip { name = name, length = length }; }

    // A button as the UI has it: both button scripts answer OnClick by the object's name.
    static GameObject Button(string name, GameObject parent, bool active = true)
    {
        var b = Obj(name, 0, 0, 0, parent);
        b.AddComponent<pausebuttons>().buttonClick = Clip("click");
        b.AddComponent<Buttonclick>();
        // An inactive button and its scripts get no Awake or updates until it is shown: of the two
        // sound buttons, soundonm starts shown and soundoffm hidden.
        b.SetActive(active);
        return b;
    }

    static void Splash()
    {
        var g = Obj("Splash", 0, 0, 0);
        g.AddComponent<SplashScreen>().splashTexture = Tex("splash");
        g.AddComponent<StartupSplash>().splashTexture = Tex("splash");
    }

    static void Menu()
    {
        // Tagged MainCamera; in the levels that tag goes to the turret camera instead.
        Obj("Main Camera", 0, 1, -10, null, "MainCamera").AddComponent<Camera>();
        Obj("menu turret", 0, 0, 0).AddComponent<menuturrentmovement>();
        var menuscreen = Obj("menuscreen", 0, 0, 0);
        var levelscreen = Obj("levelscreen", 0, 0, 0);
        var quitdialog = Obj("quitdialog", 0, 0, 0);
        var play = Obj("PlayDialog", 0, 0, 0);
        var levels = Obj("LevelDialog", 10, 10, 10);
        var quit = Obj("QuitDilaog", 0, 0, 0);
        var soundon = Button("soundonm", play);
        soundon.AddComponent<stogleon>();
        var soundoff = Button("soundoffm", play, false);
        soundoff.AddComponent<stogle>();
        Button("more", play);
        Button("playm", play);
        Button("level1", levels);
        Button("no", quit);
        Button("yes", quit);
        // Only back, soundonm and soundoffm get these five references; every other button's
        // pausebuttons keeps just its click clip.
        foreach (var p in new[] { Button("back", levels).GetComponent<pausebuttons>(), soundon.GetComponent<pausebuttons>(), soundoff.GetComponent<pausebuttons>() })
        {
            p.menuscreen = menuscreen; p.levelscreen = levelscreen; p.quitbox = quitdialog; p.soundon = soundon; p.soundoff = soundoff;
        }

        var menu = Obj("Menu", 0, 0, 0);
        var script = menu.AddComponent<MenuScript>();
        script.menuscreen = menuscreen; script.levelscreen = levelscreen; script.quitdialog = quitdialog;
        script.mySkin = new GUISkin();
        var control = menu.AddComponent<MenuControl>();
        control.soundon = soundon; control.soundoff = soundoff;
        control.PlayDialog = play; control.LevelDialog = levels; control.QuitDilaog = quit;
        var ui = menu.AddComponent<MenuController>();
        // Application.OpenURL in this engine only writes OpenURL and the address to the log, so
        // any address the menu opens can be read with the log command.
        ui.rateURL = "market://details?id=tank.battle"; ui.moreURL = "market://search?q=pub:tank.battle";
        var sounds = menu.AddComponent<soundbtnmenu>();
        sounds.gamesoundonbtn = soundon; sounds.gamesoundoffbtn = soundoff;
        var java = menu.AddComponent<testjava>();
        java.soundon = soundon; java.soundoff = soundoff;
        menu.AddComponent<soundeffectsjava>().soundbtnc = Clip("click");
    }

    static void Level()
    {
        // Prefabs: the effects, the wrecks and the shells.
        var effect = Host.Prefab(Obj("Explosion", 0, 0, 0)).transform;
        // Prefabs get no Awake, Start or updates and are left out of show; only copies made from
        // them take part. The one Explosion prefab serves as every effect in the level.
        var wreck = Host.Prefab(Obj("Wreck", 0, 0, 0));
        var enemyShell = Host.Prefab(Obj("EnemyBullet", 0, 0, 0));
        Box(enemyShell, 0.2f, 0.2f, 0.2f);
        Body(enemyShell, false);
        enemyShell.AddComponent<EnemyBulletCollision>().dieEffectsPrefab = effect;
        var gunBullet = Host.Prefab(Obj("MachineGunBullet", 0, 0, 0));
        Box(gunBullet, 0.1f, 0.1f, 0.1f);
        Body(gunBullet, false);
        var gunHit = gunBullet.AddComponent<MachineGunBulletCollision>();
        gunHit.dieEffectsPrefab = effect; gunHit.sparkEffect = effect;

        // The player tank; its turret carries the gun, the aim and the turret camera.
        var player = Obj("Player Tank", 0, 0, 0, null, "Player");
        Box(player, 3, 2, 4);
        Body(player, true);
        player.AddComponent<PlayerPickUp>();
        // The turret sits at the tank's centre, with the gun 3 ahead, the aim reference 20 ahead
        // and the camera 3 up and 8 back along z, all below it in the hierarchy.
        var turret = Obj("TankTurret", 0, 0, 0, player);
        var gun = Obj("Main_Turre", 0, 0, 3, turret);
        var reference = Obj("turret reference", 0, 0, 20, turret);
        var cam = Obj("Main Camera", 0, 3, -8, turret, "MainCamera");
        // This turret camera holds the MainCamera tag in the level; the top-down and back cameras
        // are untagged.
        var mainCamera = cam.AddComponent<Camera>();
        cam.AddComponent<forTurrentOnCamera>();
        var aim = gun.AddComponent<forturrentadil>();
        aim.refernce = reference;
        gun.AddComponent<turretraycast>();
        var top = Obj("Top Down Camera", 0, 40, -20);
        top.AddComponent<Camera>();
        top.AddComponent<lookattank>();
        var back = Obj("Back Camera", 0, 4, -12);
        back.AddComponent<Camera>();
        var health = player.AddComponent<Healthsystemplayer>();
        health.camMain = mainCamera; health.col = Color.green;

        var pad = Obj("Joystick", 0, 0, 0);
        // The GUITexture goes on first: Joystick reads its pixelInset on every Update to decide
        // which touches fall on the pad.
        pad.AddComponent<GUITexture>();
        pad.AddComponent<TxturePostionJoy>().guiJoy = Tex("joystick");
        var movePad = pad.AddComponent<Joystick>();
        var turretPad = Obj("Joystickforturret", 0, 0, 0);
        turretPad.AddComponent<GUITexture>();
        turretPad.AddComponent<TxturePostionJoy1>().guiJoy = Tex("joystick");
        // fpsturret gets both pads, the plain Joystick for moving and the Joystickforturret for
        // turning; each sets its own static isPlayerMoveActive, so the two touches are reported
        // apart.
        var fuel = player.AddComponent<fpsturret>();
        fuel.moveTouchPad = movePad;
        fuel.rotateTouchPad = turretPad.AddComponent<Joystickforturret>();
        fuel.smokeL = Obj("smokeL", -1, 1, -2, player);
        fuel.smokeL.AddComponent<ParticleEmitter>();
        fuel.smokeR = Obj("smokeR", 1, 1, -2, player);
        fuel.smokeR.AddComponent<ParticleEmitter>();
        fuel.explosion = effect.gameObject;
        fuel.turnSpeed = 100;

        // The ground, below everything, for what misses every target.
        Box(Obj("Terrain", 0, -3.5f, 0, null, "Terrain"), 1000, 1, 1000);

        // The targets: small enemies, a tank ahead, the gun, the cannon, the tanker, the launcher.
        Obj("Camp", -20, 0, -25, null, "Camp");
        Obj("camp2", 20, 0, 60, null, "camp2");
        // Two Enemy3 prefabs at the origin, told apart only by their child marker gb1 or gb2; the
        // scene also gets one placed enemy of each kind, Enemy3 a and Enemy3 b.
        var smallEnemy1 = Host.Prefab(SmallEnemy("Enemy3", "gb1", 0, 0, 0, enemyShell.transform, effect)).transform;
        var smallEnemy2 = Host.Prefab(SmallEnemy("Enemy3", "gb2", 0, 0, 0, enemyShell.transform, effect)).transform;
        SmallEnemy("Enemy3 a", "gb1", -24, 0, 20, enemyShell.transform, effect);
        SmallEnemy("Enemy3 b", "gb2", 26, 0, 24, enemyShell.transform, effect);

        Obj("tank1 target", 0, 0, 40);
        Obj("tank1 target2", 30, 0, 70);
        // Ten tags for twelve tanks: i % 10 wraps, so Tank 10 and Tank 11 take Enemy1 and Enemy2
        // again, like Tank 0 and Tank 1.
        string[] tankTags = { "Enemy1", "Enemy2", "Enemy4", "Enemy5", "Enemy6", "Enemy8", "Enemy9", "Enemy10", "Enemy11", "Enemy12" };
        var tanks = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            // Tank 0 stands alone at z 40; the rest form a row at z 90, eight apart, from x -42
            // for Tank 1 to x 38 for Tank 11.
            tanks[i] = i == 0 ? Obj("Tank 0", 0, 0, 40) : Obj("Tank " + i, -50 + 8 * i, 0, 90);
            Vector3 at = tanks[i].transform.position;
            // The tag and the MeshCollider are on the body child, scaled 3 by 2 by 4, not on the
            // tank object itself.
            var body = Obj("body", at.x, at.y, at.z, tanks[i], tankTags[i % tankTags.Length]);
            body.AddComponent<MeshCollider>();
            body.transform.localScale = new Vector3(3, 2, 4);
            Obj("hatch", at.x, at.y + 1, at.z, body);
            tanks[i].AddComponent<AudioSource>();
            tanks[i].AddComponent<MuteEnemyTanksAudio>();
            // Only Tank 0 and Tank 1 get a NavMeshAgent and a driving script, EnemyScriptm and
            // EnemyScriptm1 in turn; Tanks 2 to 11 keep just the body, the sound and the muting
            // script.
            if (i > 1) continue;
            var agent = tanks[i].AddComponent<NavMeshAgent>();
            if (i == 0) tanks[i].AddComponent<EnemyScriptm>().navObj = agent;
            else tanks[i].AddComponent<EnemyScriptm1>().navObj = agent;
        }
        // Every tank but Tank 0 starts inactive; autospawn gets the whole array of twelve and a
        // three-entry tankActive of false, true, true.
        for (int i = 1; i < 12; i++) tanks[i].SetActive(false);
        var spawn = Obj("autospawn", 0, 0, 0).AddComponent<autospawn>();
        spawn.tankArray = tanks;
        spawn.tankActive = new[] { false, true, true };

        var machineGun = Obj("MachineGun", 15, 0, -10, null, "MachineGun");
        Box(machineGun, 2, 1, 2);
        machineGun.AddComponent<AudioSource>();
        var mg = machineGun.AddComponent<MachineGunScript>();
        mg.bulletPosition = mg.bulletRotation = Obj("barrel", 15, 0, -11.5f, machineGun).transform;
        mg.bullet = gunBullet; mg.machineGunSound = Clip("machine gun"); mg.speed = 5; mg.bulletSpeed = 80;
        Obj("MachBox1", 15, 0, -13, null, "MachBox1");
        // Cannon, Oil Tanker, Launcher_enemy and MachineGun are also handed to the player's shell
        // below, so changing these objects changes what that script holds.
        var cannon = Obj("Cannon", -10, 0, 35, null, "CannonNormal1");
        Box(cannon, 2, 1, 3);
        var tanker = Obj("Oil Tanker", 10, 0, 45, null, "OilTanker1");
        Box(tanker, 2, 2, 5);
        Box(Obj("Tree", -10, 0, 15, null, "TreeA"), 1, 3, 1);

        var launcher = Obj("Launcher_enemy", -30, 0, 60, null, "RocketLanucher");
        Box(launcher, 3, 2, 3);
        Body(launcher, false);
        var rocketLauncher = launcher.AddComponent<LauncherEnemy>();
        var model = Obj("model", -30, 0, 60, launcher);
        model.AddComponent<Animation>();
        Obj("Rocket", -30, 1, 60, launcher);
        rocketLauncher.model = model.transform;
        rocketLauncher.rocketPostion = Obj("rocketPostion", -30, 2, 63, launcher);
        rocketLauncher.attackAnim = new AnimationClip { name = "attack" };

        // Enemy7 is made twice: a prefab at the origin that the player's shell gets as spawnenemy,
        // and a walker already placed at (-30, 0, 45).
        var enemy7Prefab = Host.Prefab(Obj("Enemy7", 0, 0, 0, null, "Enemy7"));
        Box(enemy7Prefab, 1, 1, 1);
        enemy7Prefab.AddComponent<enemy7>();
        var walker = Obj("Enemy7", -30, 0, 45, null, "Enemy7");
        Box(walker, 1, 1, 1);
        walker.AddComponent<enemy7>();

        // The player's shell.
        var shell = Host.Prefab(Obj("Bullet_AP", 0, 0, 0));
        Box(shell, 0.3f, 0.3f, 0.3f);
        Body(shell, false);
        var hit = shell.AddComponent<CannonBulletCollision>();
        hit.explosionSound = Clip("explosion");
        hit.dieEffectsPrefab = hit.smallExplosion = hit.fireEffect = effect;
        // Fields share objects: all four normal cannons are the one Cannon, all four destroyed
        // forms are the Wreck prefab, and the six small-enemy fields alternate between the two
        // Enemy3 prefabs, odd numbers gb1 and even gb2.
        hit.normalCannon1 = hit.normalCannon2 = hit.normalCannon3 = hit.normalCannon4 = cannon;
        hit.cannonlDestroy = hit.oilTankerDestroyed = hit.rocketLanucherDestroy = hit.destroyMachine = wreck;
        hit.oilTanker1 = tanker;
        hit.rocketLanucherNormal = launcher;
        hit.normalMachineGun = machineGun;
        hit.spawnenemy = enemy7Prefab.transform;
        hit.sEnemy1 = hit.sEnemy3 = hit.sEnemy5 = smallEnemy1;
        hit.sEnemy2 = hit.sEnemy4 = hit.sEnemy6 = smallEnemy2;
        var fire = gun.AddComponent<TurretPosition1>();
        // The gun fires the Bullet_AP prefab at bulletspeed 60, with the Explosion prefab as
        // tankCannonParticle.
        fire.bullet = shell.transform; fire.tankCannonParticle = effect; fire.Shot = Clip("shot"); fire.bulletspeed = 60;
        fire.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle() } };

        // The friends, whose turrets fire the player's shells at the nearest small enemy.
        Friend("friend1", -6, 0, -42, shell).AddComponent<Healthsystem>().camMain = mainCamera;
        Friend("friend2", 12, 6, 38, shell).AddComponent<Healthsystemf2>().camMain = mainCamera;

        // The helicopter.
        var heli = Obj("Helicopter", 20, 1, 60, null, "level2heli");
        Box(heli, 4, 2, 6);
        var bob = heli.AddComponent<heliupdown>();
        bob.targetplayer = player.transform; bob.dieEffectsPrefab = effect.gameObject; bob.targetheli = heli;
        var follow = heli.AddComponent<helifollowplayer>();
        // The helicopter fires the enemy shell prefab through its Rigidbody, from a gun 0.5 below
        // its centre and 3 toward -z.
        follow.navTarget = player; follow.bullet = enemyShell.rigidbody; follow.bulletSound = Clip("heli gun");
        follow.enemyTurretPosition = Obj("heli gun", 20, -0.5f, 57, heli).transform;
        heli.AddComponent<helidestoryscript>().dieEffectsPrefab = effect;
        Obj("top rotor", 20, 2, 60, heli).AddComponent<HelicopterRotorSpin>();
        Obj("tail rotor", 20, 1.5f, 64, heli).AddComponent<HelicopterTailRotor>();

        // The pickups roll in toward the tank from behind.
        string[] pickups = { "AmmoPickup", "PowerPickup", "OilDrum", "Fench" };
        for (int i = 0; i < pickups.Length; i++)
        {
            // Each pickup starts 15 further back: z -8, -23, -38, -53. Moving at 1 along z, a
            // pickup's front face, 0.5 ahead of its centre, meets the back face of a still tank at
            // z -2 after 5.5, 20.5, 35.5 and 50.5 seconds.
            var p = Obj(pickups[i], 0, 0, -8 - 15 * i, null, pickups[i]);
            Box(p, 1, 1, 1).isTrigger = true;
            Body(p, false).velocity = new Vector3(0, 0, 1);
        }

        // The drone.
        var droneCam = Obj("Drone Camera", 0, 90, 25);
        // Pitched 90 degrees, so the drone camera looks straight down from 90 up; it starts
        // inactive.
        droneCam.transform.rotation = Quaternion.Euler(90, 0, 0);
        var droneView = droneCam.AddComponent<Camera>();
        droneCam.SetActive(false);
        var control = Obj("DroneControl", 0, 0, 0).AddComponent<DroneMoveing>();
        control.gamePlayCamObj = droneCam; control.gamePlayCam = droneView; control.defaultCam = back;
        var droneObject = Obj("Drone", 0, 60, 0);
        var drone = droneObject.AddComponent<Drone>();
        // GunScript's two flags are static, so all scripts share one isDroneView and one
        // isDroneActive whichever GunScript instance exists.
        drone.SDroneMoving = control; drone.SGunScript = droneObject.AddComponent<GunScript>(); drone.droneExplosion = effect.gameObject;

        // The level's controller, its dialogs and its buttons.
        var pauseButton = Button("pbtn", null);
        var pausePanel = Obj("PausePanel", 10, 10, 10);
        Button("resume", pausePanel);
        Button("restart", pausePanel);
        Button("menumf", pausePanel);
        var failDialog = Obj("failDialog", 10, 10, 10);
        Button("retry", failDialog);
        Button("retrymf", failDialog);
        Button("menu", failDialog);
        var complete = Obj("missioncompletedialog", 0, 0, 0);
        Button("restartmf", complete);
        var quitbox = Obj("quitbox", 0, 0, 0);
        Button("no", quitbox);
        Button("yes", quitbox);
        // Deactivated after its buttons are made, so its no and yes get no updates and press
        // cannot find them until the quit box is shown.
        quitbox.SetActive(false);
        var dialog = Button("pausedialog", null);
        var fireButton = Obj("FireButton", 0, 0, 0);

        var controller = Obj("GameController", 0, 0, 0);
        var game = controller.AddComponent<GameControllerScript>();
        game.missioncompletedialog = complete; game.backCamera = back.GetComponent<Camera>(); game.topDownCamera = top.GetComponent<Camera>();
        var pause = controller.AddComponent<pauseDialog>();
        pause.PausePanel = pausePanel; pause.pauseButton = pauseButton; pause.failDialog = failDialog;
        pause.joyStickObject = pad; pause.fireButtonN = fireButton; pause.myStyle = new GUIStyle();
        pause.healthbgTexture = Tex("health bg"); pause.healthbarTexture = Tex("health bar"); pause.ScoreTexture = Tex("score");
        var layers = controller.AddComponent<activeGuiLayers>();
        layers.pausebutton = pauseButton; layers.quitbox = quitbox; layers.pausedialog = dialog;
        layers.missionfaildialog1 = failDialog; layers.missioncomplete1 = complete;
        // The GUIText must be added before HealthBarScript is wired, since bar.cash reads it back
        // with GetComponent.
        controller.AddComponent<GUIText>();
        var bar = controller.AddComponent<HealthBarScript>();
        bar.clockBG = Tex("clock bg"); bar.clockFG = Tex("clock fg"); bar.HealthBarFill = Tex("health fill"); bar.cash = controller.GetComponent<GUIText>();
        var ui = controller.AddComponent<MenuController>();
        ui.rateURL = "market://details?id=tank.battle"; ui.moreURL = "market://search?q=pub:tank.battle";
        var music = Obj("Music", 0, 0, 0).AddComponent<AudioSource>();
        music.clip = Clip("music", 120);
        music.gameObject.AddComponent<sound>();
        music.Play();
        Obj("radar", 0, 2, -1, player).AddComponent<rotate>();
        Obj("flag", 5, 0, 5).AddComponent<ContinuousSpin>();
    }

    static GameObject SmallEnemy(string name, string marker, float x, float y, float z, Transform shell, Transform effect)
    {
        var g = Obj(name, x, y, z, null, "Enemy3");
        Box(g, 1, 1, 1);
        g.AddComponent<AudioSource>();
        Obj(marker, x, y, z, g);
        var enemy = g.AddComponent<EnemyScript1>();
        enemy.bullet = shell; enemy.smallExplosion = effect; enemy.bulletSound = Clip("enemy gun");
        enemy.enemyTurretPosition = Obj("muzzle", x, y, z + 1.2f, g).transform;
        g.AddComponent<TargetEnemyTank>();
        var mark = g.AddComponent<TextureOnObjects>();
        // The marker texture is aimed at its own enemy and starts disabled.
        mark.tex = Tex("marker"); mark.target = g.transform; mark.enabled = false;
        return g;
    }

    static GameObject Friend(string name, float x, float z, float look, GameObject shell)
    {
        var g = Obj(name, x, 0, z, null, "Friend");
        Box(g, 2, 2, 2);
        var turret = g.AddComponent<EnemyScript>();
        turret.bullet = shell.rigidbody; turret.bulletSound = Clip("friend gun");
        turret.enemyTurretPosition = Obj("muzzle", x, 0, z + 2, g).transform;
        // The reference is top-level, not a child: it is turned to the heading and then put 5
        // along its forward from the friend. For friend1, heading -42 gives forward (-0.67, 0,
        // 0.74), so the reference lands near (-9.35, 0, 3.72).
        turret.refernce = Obj(name + " reference", 0, 0, 0);
        turret.refernce.transform.rotation = Quaternion.Euler(0, look, 0);
        turret.refernce.transform.position = g.transform.position + turret.refernce.transform.forward * 5;
        return g;
    }
}
