// The scene files' stand-in: each builder creates the objects the editor would have saved, adds
// the game's scripts, sets their serialized fields and wires the buttons. Art is a bare Renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Build points at Build, so each scene load calls it while Engine.building is set:
/// AddComponent sends no Awake during it, and the engine sends Awake to every new in-scene
/// component afterwards, in creation order. Builders may therefore add scripts and set their fields
/// in any order before any Awake runs.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Number of the scene last built; show prints it.
    /// </summary>
    public static int Current;

    /// <summary>Touch down and up on the steering buttons, by name.</summary>
    public static readonly Dictionary<string, (Action down, Action up)> Touch = new Dictionary<string, (Action down, Action up)>();

    /// <summary>
    /// Order matters: index i here lines up with the garage health and power arrays, the garage
    /// Cars array and the road's player prefabs, where i of 9 or more (Ambulance, Police) gets the
    /// siren parts.
    /// </summary>
    static readonly string[] CarNames = { "Taxi", "Sedan", "Mustang", "Audi", "BlackViper", "Pickup", "MiniVan", "MiniTruck", "Truck", "Ambulance", "Police" };

    public static void Build(int scene)
    {
        Current = scene;
        if (scene == 0)
            Menu();
        else if (scene == 1)
            Garage();
        else if (scene == 2)
            Road();
        else
        {
            Camera(0, 0);
            // Scenes 3 and up are benchmarks: SpawnType is scene - 3, so scene 3 gives 0 with no
            // font and scene 4 gives 1 with a Font carrying a Material.
            Add<Benchmark03>(Obj("Benchmark"), "SpawnType", scene - 3, "TheFont", scene == 3 ? null : new Font { name = "Font", material = new Material() });
        }
    }

    static void Menu()
    {
        Camera(0, 0);
        var play = Button("Play");
        var reset = Button("ResetScore");
        // The listeners are added after the script exists because they call its methods.
        var menu = Add<MainMenuManagerScript>(Obj("MainMenuManager"), "ResetScoreButton", reset);
        play.onClick.AddListener(menu.PlayGame);
        reset.onClick.AddListener(menu.ResetScore);
        Sound();
        var music = Obj("BackGroundMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<BackGroundMusicScript>();
    }

    static void Garage()
    {
        Camera(0, 0);
        var numbers = Add<CarSpecsNumberScripts>(Obj("CarSpecs"));
        numbers.gameObject.AddComponent<CarSpecsScript>();
        float[] health = { 2, 3, 3, 4, 4, 5, 6, 7, 8, 8, 9 }, power = { 3, 3, 5, 5, 7, 6, 5, 6, 7, 8, 10 };
        for (int i = 0; i < CarNames.Length; i++)
            Set(numbers, CarNames[i] + "S", 100 * i, CarNames[i] + "H", health[i], CarNames[i] + "P", power[i]);
        // The eleven car models are built inactive with a Renderer, in CarNames order, so the Cars
        // index matches the spec numbers.
        var level = Add<LevelManagerScript>(Obj("LevelManager"), "ShieldPowerFill", Image("ShieldPower"), "GunPowerFill", Image("GunPower"),
            "ScoreText", Text("HighScore"), "CarScore", Text("CarScore"), "Cars", CarNames.Select(n => Art(Obj(n), false)).ToArray());
        Button("Next").onClick.AddListener(level.NextCar);
        Button("Previous").onClick.AddListener(level.PreviousCar);
        Button("Select").onClick.AddListener(level.SelectCar);
    }

    static void Road()
    {
        // Managers first: GameManager's Start spawns the player that the other Starts look up,
        // and PointManager's Awake fills the statics that EnergyManager's Awake reads.
        var gameManager = Obj("GameManager");
        gameManager.AddComponent<AudioSource>();
        var game = Add<GameManagerScript>(gameManager);
        var ads = Add<GameAdsScript>(gameManager);
        var effects = Add<EffectManagerScript>(Obj("EffectManager"), "CarCrash", new AudioClip { name = "CarCrash" },
            "CarDestroy", new AudioClip { name = "CarDestroy" }, "Siren", new AudioClip { name = "Siren" });
        Add<PointManagerScript>(Obj("PointManager"), "CoinPoint", 5, "EnergyPoint", 1, "MissilePoint", 10, "EnergyBallsPoint", 15,
            "PointsPerSecondPoint", 10, "EnergyShieldPoint", 20, "EnergyBallConsumePoint", 3, "EnergyPowerBallConsumePoint", 5, "EnergyShieldConsumePoint", 8);
        var energy = Add<EnergyManagerScript>(Obj("EnergyManager"));
        var creater = Add<CreaterManagerScript>(Obj("CreaterManager"));
        var menu = Add<MenuControllScript>(Obj("MenuControll"));
        var emergency = Add<EmergencyControllScript>(Obj("Canvas"), "ReloadTime", 10, "SirenTime", 5);

        // The screen.
        Set(game, "TimerText", Text("Timer"), "ScoreText", Text("Score"));
        var controller = Obj("Controller");
        var buttons = controller.AddComponent<ButtonController>();
        // hold and release look these up by name; the Left and Right buttons get no click
        // listener, so clicking them only runs a frame.
        Touch["Left"] = (buttons.LeftButtonDown, buttons.LeftButtonUp);
        Touch["Right"] = (buttons.RightButtonDown, buttons.RightButtonUp);
        Button("Left", controller);
        Button("Right", controller);
        var fireButton = Button("Fire", controller);
        var fire = Add<FireButtonScript>(fireButton.gameObject);
        fireButton.onClick.AddListener(fire.MissileFire);
        // The Siren button calls EmergencyButtonClick on click and is also stored, as a
        // GameObject, in the controller's EmergencyButton field.
        Set(buttons, "EmergencyButton", Button("Siren", controller, buttons.EmergencyButtonClick).gameObject);
        var panel = Add<ForcePanelScript>(Obj("ForcePanel"));
        panel.gameObject.AddComponent<Animator>();
        Button("Force", panel.gameObject, panel.ForceButtonClick);
        var shieldBar = Obj("ShieldBar");
        Image("ShieldIcon", shieldBar);
        Image("ShieldFill", shieldBar);
        // Built active so its children can be created and wired, then hidden; its children count
        // as inactive through the hierarchy.
        shieldBar.SetActive(false);
        Set(energy, "EnergyText", Text("Energy"), "ShieldBar", shieldBar, "ShieldTimer", 10,
            "e_BallB", Button("Ball", panel.gameObject, energy.BallButton), "e_BallT", Text("BallCost"),
            "e_PowerBallB", Button("PowerBall", panel.gameObject, energy.PowerBallButton), "e_PowerBallT", Text("PowerBallCost"),
            "e_ShieldB", Button("Shield", panel.gameObject, energy.ShieldButton), "e_ShieldT", Text("ShieldCost"));
        var positions = Obj("EnergyButtonCreateManager");
        // Position1 to Position3 sit at x = -20 + 3i, so -17, -14 and -11, all at y -18; the three
        // buttons pair with them by index.
        Add<EnergyButtonCreateManagerScript>(positions, "Buttons", new[] { energy.e_BallB.gameObject, energy.e_PowerBallB.gameObject, energy.e_ShieldB.gameObject },
            "ButtonPositions", new[] { 1, 2, 3 }.Select(i => Obj("Position" + i, positions, -20 + 3 * i, -18)).ToArray());
        var emergencyBar = Obj("EmergencyBar");
        Set(emergency, "EmergencyBar", emergencyBar, "EmergencyTime", Image("SirenTime", emergencyBar), "ReloadTimer", Image("ReloadTime", emergencyBar));
        emergencyBar.SetActive(false);
        Add<HpScript>(Image("Hp").gameObject);
        var gameOver = Obj("GameOverPanel");
        // The high-score field takes the text's GameObject, not the text component.
        Set(menu, "GameOverPanel", gameOver, "HighScoreText", Text("NewHighScore", gameOver, "New High Score").gameObject,
            "ScoreText", Text("GameOverScore", gameOver), "EnergyText", Text("GameOverEnergy", gameOver), "FinalScoreText", Text("FinalScore", gameOver));
        Button("PlayAgain", gameOver, menu.PlayAgain);
        Button("MainMenu", gameOver, menu.MainMenu);
        // Listeners run in the order given, so the ad starts before menu.Continue runs.
        Set(ads, "ContinueButton", Button("Continue", gameOver, ads.StartAd, menu.Continue));
        // The text is parented to the Continue button, read back through the field just set.
        Set(ads, "ContinueButtonText", Text("ContinueText", ads.ContinueButton.gameObject, "Continue"));
        gameOver.SetActive(false);
        Sound();

        // The world: the camera carries the road, the lanes and the walls along.
        var camera = Camera(5, -8.92f);
        camera.AddComponent<MainCamera>();
        // Parenting keeps the given world position, so the road sits at the camera's centre and
        // moves with it.
        Art(Obj("Road", camera, 5, -8.92f)).AddComponent<TextureMovement>();
        // Four lanes 3.6 apart. Each lane object sits at x 30, but its 70-wide trigger box is
        // offset by -55, so the box centre is at x -25 and it spans -60 to 10; the Warning art
        // child starts hidden at x -13.
        var lanes = new[] { -3.5f, -7.1f, -10.7f, -14.3f }.Select((y, i) =>
        {
            var lane = Obj("Lane" + (i + 1), camera, 30, y);
            Box(lane, 70, 1.6f, true).offset = new Vector2(-55, 0);
            lane.AddComponent<WarningLaneScript>();
            Art(Obj("Warning", lane, -13, y), false);
            return lane;
        }).ToArray();
        // Walls above and below the lanes, tagged Limit, with solid boxes; the Rigidbody2D matters
        // because the engine skips pairs where neither box has one.
        foreach (var (name, y) in new[] { ("TopWall", 0.5f), ("BottomWall", -17.7f) })
            Body(Box(Obj(name, camera, 5, y, "Limit"), 60, 2, false).gameObject);
        // The spawn point is a root object at Lane2's height, y -7.1, so it does not move with the
        // camera.
        Set(game, "Spawn", Obj("Spawn", null, 0, -7.1f).transform, "Controller", controller);

        // Prefabs.
        var explosion = Prefab("Explosion");
        explosion.AddComponent<ExplosionScript>();
        var shield = Prefab("EnergyShield", "Untagged", 4, 1.6f, true);
        shield.AddComponent<AudioSource>();
        shield.AddComponent<EnergyShieldScript>();
        Set(effects, "Explosion", explosion, "E_Shield", shield);
        var missile = Body(Prefab("Missile", "Untagged", 1, 0.5f, true));
        missile.AddComponent<MissileScript>();
        fire.Missile = missile;
        var balls = new[] { ("EnergyBall", 1f), ("EnergyPowerBall", 2f) }.Select(((string name, float size) b) =>
        {
            var ball = Body(Prefab(b.name, "Untagged", b.size, b.size, true));
            ball.AddComponent<AudioSource>();
            ball.AddComponent<EnergyBallScript>();
            return ball;
        }).ToArray();
        Set(energy, "e_Ball", balls[0], "e_PowerBall", balls[1], "e_Shield", shield);
        var players = CarNames.Select((n, i) =>
        {
            // Player cars get a solid box but no Rigidbody2D; FirePosition lands 3.5 units ahead
            // of the car's origin, and the HpBar is a child image.
            var car = Prefab(n, "Player", 4, 1.6f, false);
            car.AddComponent<PlayerController>();
            Obj("FirePosition", car, 3.5f, 0, "FirePosition");
            Add<HpBarScript>(Image("HpBar", car).gameObject);
            if (i >= 9)
            {
                car.AddComponent<Animator>();
                car.AddComponent<EmergencyScript>();
            }
            return car;
        }).ToArray();
        Set(game, "Cars", players);
        // Car1 to Car8 keep their health bar hidden at first; the Trap is appended last, so
        // obstacles has nine entries and index 8 is the trap.
        var obstacles = Enumerable.Range(1, 8).Select(i =>
        {
            var car = Body(Prefab("Car" + i, "Car", 4, 1.6f, false));
            var bar = Image("HpBar", car);
            bar.gameObject.SetActive(false);
            Add<CarsScript>(car, "HpBarImage", bar.gameObject, "HpBar", bar);
            return car;
        }).Append(Body(Prefab("Trap", "Trap", 2, 1.6f, false))).ToArray();
        obstacles[8].AddComponent<TrapScript>();
        var truck = Body(Prefab("Truck", "Truck", 6, 1.6f, false));
        truck.AddComponent<AudioSource>();
        truck.AddComponent<TruckScript>();
        var coin = Body(Prefab("Coin", "Untagged", 1, 1, true));
        coin.AddComponent<CoinScript>();
        var energyPickup = Body(Prefab("EnergyPickup", "Untagged", 1, 1, true));
        energyPickup.AddComponent<EnergyScript>();
        Set(creater, "CarCreateTime", 1f, "CoinCreateTime", 2f, "EnergyCreateTime", 3f, "TruckCreateTime", 8f,
            "Obstacles", obstacles, "Lines", lanes, "Truck", truck, "Coin", coin, "Energy", energyPickup);
        // Must run last: Engine.Prefab removes each tree from the scene and marks it out, so the
        // Awake pass after Build skips it, Find and the frame loop never see it, and Instantiate
        // copies it back in. The list is static, so it is cleared for the next road build.
        prefabs.ForEach(Engine.Prefab);
        prefabs.Clear();
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        // Parent first, then position: Transform stores the offset from the parent, so x and y are
        // world coordinates either way.
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Camera(float x, float y)
    {
        var camera = Obj("Main Camera", null, x, y, "MainCamera").AddComponent<UnityEngine.Camera>();
        camera.orthographicSize = 10;
        camera.aspect = 2;
        return camera.gameObject;
    }

    /// <summary>
    /// Only a bare Renderer; hidden objects are skipped by the engine's visibility pass until
    /// shown.
    /// </summary>
    static GameObject Art(GameObject g, bool active = true)
    {
        g.AddComponent<Renderer>();
        g.SetActive(active);
        return g;
    }

    /// <summary>Prefab roots, taken out of the scene once their trees are built.</summary>
    static readonly List<GameObject> prefabs = new List<GameObject>();

    /// <summary>
    /// Width 0, the default, adds no collider; trigger decides whether overlaps send trigger or
    /// collision messages.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged", float width = 0, float height = 0, bool trigger = false)
    {
        var g = Art(Obj(name, null, 0, 0, tag));
        prefabs.Add(g);
        if (width > 0)
            Box(g, width, height, trigger);
        return g;
    }

    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Body(GameObject g)
    {
        g.AddComponent<Rigidbody2D>();
        return g;
    }

    static TextMeshProUGUI Text(string name, GameObject parent = null, string text = "")
    {
        var t = Obj(name, parent).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Image Image(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Image>();

    /// <summary>
    /// Every button sits on an Image; the given clicks become listeners in the order given.
    /// </summary>
    static Button Button(string name, GameObject parent = null, params Action[] clicks)
    {
        var button = Image(name, parent).gameObject.AddComponent<Button>();
        foreach (var click in clicks)
            button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The sound toggle, built the same way on the menu and the road, with On and Off sprites.
    /// </summary>
    static void Sound() => Add<SoundOnOffScript>(Button("Sound").gameObject, "On", new Sprite { name = "On" }, "Off", new Sprite { name = "Off" });

    static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        Set(c, fields);
        return c;
    }

    /// <summary>Sets serialized fields by name, private ones too, as the scene file would.</summary>
    static void Set(object target, params object[] fields)
    {
        // fields alternates a field name and its value. GetField with NonPublic finds private
        // fields declared on the type itself but not private fields of a base class; a name that
        // matches nothing gives null and throws, and a value of the wrong type makes SetValue
        // throw.
        for (int i = 0; i < fields.Length; i += 2)
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
    }
}
