// The game's scenes and prefabs, built in code as the editor's scene and prefab files would hold
// them: objects, names, tags, positions, the scripts of src/ with their Inspector values. There is
// no art or sound: models are empty objects and colliders are plain spheres.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Builds the game's content in code: Register puts three scene-building methods into Engine.scenes
/// in build order and adds the prefabs. Make underlies every object made here: it names, tags,
/// parents and places an object, and Enemy, Soldier, Heli and Marker build on it to add a collider,
/// audio, an animator, a rope or a position on a circle. Each scene method then attaches the
/// scripts and fills their public fields with child objects made just for them. Because these are
/// real references, Instantiate can later remap them to a copy's own children. Creation order is
/// kept where scripts depend on which object is found first.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the scenes in build order (0 Splash, 1 Menu, 2 Game) and the prefabs.</summary>
    public static void Register()
    {
        // Clearing first keeps the scene list starting at index 0 if Register is called again.
        Engine.scenes.Clear();
        // Each entry pairs a scene name with the method that builds it, not with built objects.
        Engine.scenes.Add(("Splash", Splash));
        Engine.scenes.Add(("Menu", Menu));
        Engine.scenes.Add(("Game", Game));
        Prefabs();
    }

    /// <summary>An object at a position local to its parent.</summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        // The default tag matches GameObject's own default, so untagged objects compare equal to
        // Unity's "Untagged".
        var go = new GameObject(name) { tag = tag };
        // The parent is set before localPosition, so x, y, z are relative to the parent; with a
        // null parent they are the world position.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>An enemy body, tagged "Enemy", with a collider and an AudioSource.</summary>
    static GameObject Enemy(string name, float radius, float x, float y, float z, GameObject parent = null)
    {
        var go = Make(name, x, y, z, parent, "Enemy");
        // The radius is the sphere that rays and contacts test against.
        go.AddComponent<Collider>().radius = radius;
        go.AddComponent<AudioSource>();
        return go;
    }

    static GameObject Soldier(string name, GameObject parent = null)
    {
        // A soldier given a parent, as the jeep riders are, stands 1.5 above it; a free one, as in
        // the prefabs, starts at the origin until instantiated.
        var go = Enemy(name, 1, 0, parent == null ? 0 : 1.5f, 0, parent);
        go.AddComponent<Animator>();
        return go;
    }

    /// <summary>A helicopter body with the rope that a troop drop lowers.</summary>
    static GameObject Heli(string name, float x, float y, float z)
    {
        var go = Enemy(name, 3, x, y, z);
        // The rope hangs one unit below the helicopter body, keeping the tag string exactly as
        // written.
        Make("rope", 0, -1, 0, go, "roop");
        return go;
    }

    static GameObject Marker(string name, float radius, float degrees)
    {
        // Degrees become radians here; for example, radius 60 at 40 degrees gives x ≈ 45.96 and z
        // ≈ 38.57 on the plane y = 0.
        float angle = degrees * MathF.PI / 180;
        return Make(name, radius * MathF.Cos(angle), 0, radius * MathF.Sin(angle));
    }

    /// <summary>
    /// Each soldier prefab gets a child spawn point 1.5 up and 0.5 ahead, assigned to its script's
    /// field; Instantiate points that field at the copy's own child.
    /// </summary>
    static void Prefabs()
    {
        var running = Soldier("SoldierModel");
        running.AddComponent<NavMeshAgent>();
        running.AddComponent<EnemyAi>().Spawn = Make("Spawn", 0, 1.5f, 0.5f, running);
        // Prefabs are made as ordinary objects first and then handed to Engine.AddPrefab.
        Engine.AddPrefab(running);
        var standing = Soldier("Standsoldier");
        standing.AddComponent<StandAi>().spawnpoint = Make("spawnpoint", 0, 1.5f, 0.5f, standing);
        Engine.AddPrefab(standing);
        var dropped = Soldier("helisoldier");
        dropped.AddComponent<NavMeshAgent>();
        dropped.AddComponent<Rigidbody>();
        dropped.AddComponent<heliliftAi>().spawn = Make("spawn", 0, 1.5f, 0.5f, dropped);
        Engine.AddPrefab(dropped);
        var bullet = Make("Bullet");
        bullet.AddComponent<Bullet>();
        bullet.AddComponent<Collider>().radius = 0.1f;
        Engine.AddPrefab(bullet);
        // The four effect prefabs share one shape: an empty object carrying destroymuzzle.
        foreach (var flash in new[] { "Muzzle", "GunMuzzleBig", "Explosion", "WW2_Dead" })
        {
            var effect = Make(flash);
            effect.AddComponent<destroymuzzle>();
            Engine.AddPrefab(effect);
        }
    }

    static void Splash()
    {
        Make("Splash").AddComponent<spashload>();
    }

    static void Menu()
    {
        var menu = Make("MenuManager").AddComponent<MenuManager>();
        menu.Mainmenu = Make("Mainmenu");
        menu.Escape = Make("Escape");
        menu.levelselection = Make("levelselection");
        menu.settingpanel = Make("settingpanel");
        var locks = Make("locking").AddComponent<locking>();
        locks.levelselection = menu.levelselection;
        // Fills the fields level2lock to level10unlock by reflection from names built as "level" +
        // number + state; a name that locking lacks makes GetField return null and SetValue throw.
        // Every one is a child of levelselection.
        for (int level = 2; level <= 10; level++)
            foreach (var state in new[] { "lock", "unlock" })
            {
                string field = "level" + level + state;
                typeof(locking).GetField(field).SetValue(locks, Make(field, 0, 0, 0, menu.levelselection));
            }
        locks.loading = Make("loading");
        // The loading object starts inactive.
        locks.loading.SetActive(false);
        var music = Make("Menu music");
        music.AddComponent<AudioSource>();
        var musicManager = music.AddComponent<MusicManager>();
        // Both music toggles are children of the settings panel, so they are hidden together with
        // it.
        musicManager.MusicOn = Make("MusicOn", 0, 0, 0, menu.settingpanel);
        musicManager.MusicOff = Make("MusicOff", 0, 0, 0, menu.settingpanel);
        var guns = Make("Guns");
        var info = guns.AddComponent<Guninfo>();
        info.gun1panel = Make("gun1panel", 0, 0, 0, guns);
        info.gun2panel = Make("gun2panel", 0, 0, 0, guns);
        info.gun3panel = Make("gun3panel", 0, 0, 0, guns);
        info.gun4panel = Make("gun4panel", 0, 0, 0, guns);
        guns.AddComponent<Gunselect>();
        Make("Loading bar").AddComponent<loadingbar>();
        Make("Button");
        var cube = Make("Cube");
        // The lower-case "cube" child is what cuberotate is given, not the "Cube" object carrying
        // the script.
        cube.AddComponent<cuberotate>().cube = Make("cube", 0, 0, 0, cube);
        Make("Player model").AddComponent<rotateplayer>();
    }

    static void Game()
    {
        // Gamemanager comes first, so its Start hides the vehicles before their own Start can run.
        var gm = Make("Gamemaster").AddComponent<Gamemanager>();
        gm.TotalEnemy = 2;
        gm.standenemy1 = 1;
        gm.Gameplaypanel = Make("Gameplaypanel");
        // The score and enemy labels are children of the gameplay panel, so they hide with it.
        gm.enemyleft = Make("Enemy left", 0, 0, 0, gm.Gameplaypanel).AddComponent<Text>();
        gm.scorelabel = Make("Score", 0, 0, 0, gm.Gameplaypanel).AddComponent<Text>();
        Make("crosshair", 0, 0, 0, gm.Gameplaypanel).AddComponent<crosshair>();
        Make("cross", 0, 0, 0, gm.Gameplaypanel, "cross").AddComponent<GUITexture>();
        gm.pausepanel = Make("pausepanel");
        var music = Make("Music", 0, 0, 0, gm.pausepanel);
        music.AddComponent<AudioSource>();
        var musicSwitch = music.AddComponent<Music>();
        musicSwitch.musicon = Make("musicon", 0, 0, 0, music);
        musicSwitch.musicoff = Make("musicoff", 0, 0, 0, music);
        gm.completepanel = Make("completepanel");
        gm.gameoverpanel = Make("gameoverpanel");
        gm.cfpp = Make("CF-FPP");
        // The health slider starts full; Slider keeps its value within 0..1.
        Make("Health").AddComponent<Slider>().value = 1;

        // The first-person rig, which p hides during the intro, and the player's body, which the
        // soldiers that start meanwhile find as their target.
        gm.fpsplayer = Make("Player", 0, 1, 0, null, "Player");
        // The collider of radius 1 lets rays and contacts reach the player rig.
        gm.fpsplayer.AddComponent<Collider>().radius = 1;
        // The camera sits 0.6 above the rig, at world height 1.6, and is tagged MainCamera so
        // Camera.main finds it. The weapons are its children, so they turn with the view.
        var view = Make("Main Camera", 0, 0.6f, 0, gm.fpsplayer, "MainCamera");
        view.AddComponent<Camera>();
        var weapons = gm.fpsplayer.AddComponent<Haveweapon>();
        weapons.mp5 = Make("MP5", 0, 0, 0, view);
        weapons.m1911 = Make("M1911", 0, 0, 0, view);
        weapons.Ak47 = Make("AK47", 0, 0, 0, view);
        weapons.sniper = Make("Sniper", 0, 0, 0, view);
        foreach (var weapon in new[] { weapons.mp5, weapons.m1911, weapons.Ak47, weapons.sniper }) weapon.AddComponent<WeaponBehavior>();
        // FindGameObjectWithTag returns the first active object with the tag, so this body is the
        // one found whenever the rig is inactive.
        Make("Player body", 0, 1, 0, null, "Player").AddComponent<Collider>().radius = 1;

        // Nine spawn points lie on radius 60 every 40 degrees. Five stand points lie on radius 35
        // at 82, 154, 226, 298 and 370 degrees. Twelve targets lie on radius 25 every 30 degrees.
        for (int i = 1; i <= 9; i++) Marker("Spawnpoint" + i, 60, i * 40).AddComponent<DrawGizmos>();
        for (int i = 1; i <= 5; i++) Marker("standSpawnpoint" + i, 35, i * 72 + 10).AddComponent<DrawGizmos>();
        for (int i = 1; i <= 12; i++) Marker("target" + i, 25, i * 30);
        // p1 to p6 lie in a row at x = 20, 23, … 35 and z = 20.
        for (int i = 1; i <= 6; i++) Make("p" + i, 17 + 3 * i, 0, 20);
        Make("cube", 0, 0, 0, null, "cube");
        // The ground is a sphere of radius 5 centred at (40, 0, 40).
        Make("Ground", 40, 0, 40, null, "grounded").AddComponent<Collider>().radius = 5;

        // The troop-drop helicopters come before the others, so each finds its own rope.
        var lift = Heli("Z11W BF3 (3)", 60, 15, 60);
        // The lifting point is a child 2 below the body, so it follows the helicopter.
        lift.AddComponent<helienemylift>().lifting = Make("lifting", 0, -2, 0, lift);
        // Both lift helicopters start at the same point (60, 15, 60), the position of H.
        var lift1 = Heli("Z11W BF3 (4)", 60, 15, 60);
        lift1.AddComponent<helienemylift1>().lifting = Make("lifting", 0, -2, 0, lift1);
        Make("liftpoint", 40, 15, 40, null, "liftpoint");
        Make("H", 60, 15, 60);

        var attack = Heli("Z11W BF3", -30, 20, 90);
        var heliAi = attack.AddComponent<HeliAi>();
        // The two spawn points sit one unit to each side, one below and two ahead of the body.
        heliAi.spawn = Make("spawn", -1, -1, 2, attack);
        heliAi.spawn1 = Make("spawn1", 1, -1, 2, attack);
        var rotors = attack.AddComponent<Helicopter>();
        rotors.upper = Make("upper", 0, 2, 0, attack);
        rotors.back = Make("back", 0, 1, -5, attack);
        Make("helicube", -30, 20, 30, null, "helicube");
        Make("GameObject", -60, 20, 30);
        var attack1 = Heli("Z11W BF3 (1)", 90, 20, -30);
        var heliAi1 = attack1.AddComponent<HeliAi1>();
        heliAi1.spawn = Make("spawn", -1, -1, 2, attack1);
        heliAi1.spawn1 = Make("spawn1", 1, -1, 2, attack1);
        Make("helicube2", 30, 20, -30, null, "helicube2");
        var round = Heli("Z11W BF3 (2)", -50, 30, 50);
        round.AddComponent<helirounddestroy>().spawn = Make("spawn", 0, 0, 0, round);
        round.AddComponent<HELIMOVE>();
        Make("position1", 0, 30, 50, null, "position1");
        Make("position2", 50, 30, 50, null, "position2");

        var tank = Enemy("tank1", 3, 0, 0, -70);
        var tankAi = tank.AddComponent<TankAi>();
        // The tank script's tank field refers to the object that carries the script itself.
        tankAi.tank = tank;
        tankAi.spawn = Make("spawn", 0, 2, 3, tank);
        tank.AddComponent<Barrelrotate>().barrel = Make("barrel", 0, 2, 0, tank);
        // tank2 is a child of the first tank at local x 15, so it starts at world (15, 0, -70) and
        // moves with it.
        var tank2 = Enemy("tank2", 3, 15, 0, 0, tank);
        var tankAi1 = tank2.AddComponent<TankAi1>();
        tankAi1.tank = tank2;
        tankAi1.spawn = Make("spawn", 0, 2, 3, tank2);
        // Each tank point lies 10 ahead of its tank along z.
        Make("tankpoint", 0, 0, -60);
        Make("tankpoint2", 15, 0, -60);

        // Two jeeps stand at x = 20 and x = -20, both at z = -40, each with its own spawn, back
        // tyre and rider.
        foreach (var (name, x) in new[] { ("3ds file", 20f), ("3ds file (1)", -20f) })
        {
            var jeep = Enemy(name, 2, x, 0, -40);
            jeep.AddComponent<jeepdestroy>().spawn = Make("spawn", 0, 1, 0, jeep);
            jeep.AddComponent<tyrerotate>().backtyre = Make("backtyre", 0, 0.5f, -2, jeep);
            var rider = Soldier("Jeep soldier", jeep);
            rider.AddComponent<StandAi1>().spawnpoint = Make("spawnpoint", 0, 1.5f, 0.5f, rider);
        }

        // The intro helicopter starts 30 behind point1 at the same height of 20.
        var intro = Make("Helicopter", 0, 20, -30);
        intro.AddComponent<AudioSource>();
        intro.AddComponent<p>();
        Make("point1", 0, 20, 0);
        Make("Helicopter move", 0, 20, 0);
        Make("Car", 10, 0, 10).AddComponent<CarUserControl>();
    }
}
