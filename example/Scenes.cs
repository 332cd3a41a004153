// The scenes of the game's build list, built as the engine's scene files would hold them, with
// fields set as the Inspector would; the sample values are this example's choice.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Scenes are numbered in the order they are added here, which Engine.SceneIndex and
    /// Program.Main rely on. Splash is 0 and opens when no scene name is given, NightMenuScene is
    /// 1, stor2 2, MissionsNew 3, tm 4, GamePlay1n to GamePlay5n 5 to 9, and GamePlay1nCut to
    /// GamePlay5nCut 10 to 14.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("NightMenuScene", Menu);
        Engine.AddScene("stor2", Store);
        Engine.AddScene("MissionsNew", Missions);
        Engine.AddScene("tm", MainCamera);
        for (int n = 1; n <= 5; n++)
        {
            // A for loop has one variable n for every pass, so a lambda capturing it would see 6
            // once the loop ends; this copy gives each scene its own number, e.g. GamePlay3n
            // builds Mission(3).
            int mission = n;
            Engine.AddScene("GamePlay" + n + "n", () => Mission(mission));
        }
        for (int n = 1; n <= 5; n++)
            Engine.AddScene("GamePlay" + n + "nCut", Cut);
    }

    /// <summary>
    /// The parent is set before localPosition, so the position is relative to the parent. SetActive
    /// comes last; while Engine.Load runs a builder, the Awaken it triggers returns at once, and
    /// Load wakes the scene's objects after the build.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 position = default)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.localPosition = position;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each component gets an object of its own, named after it, with the Untagged tag and zero
    /// local position.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Engine.Prefab takes the object out of the scene list, so Find, Show and the frame loop skip
    /// it and only Instantiate's clones take part; components added to it afterwards stay outside
    /// too.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        Engine.Prefab(g);
        return g;
    }

    static void MainCamera() => Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();

    static AudioSource Audio(string name, float volume)
    {
        var a = Add<AudioSource>(name);
        a.volume = volume;
        return a;
    }

    /// <summary>
    /// The slider's new value is dropped, so the handler is called with no arguments.
    /// </summary>
    static Slider Bar(string name, GameObject parent, Action handler)
    {
        var s = Add<Slider>(name, parent);
        s.onValueChanged = v => handler();
        return s;
    }

    /// <summary>
    /// The Image sits on the button's own object, where Show prints its sprite.
    /// </summary>
    static Button ImageButton(string name)
    {
        var b = Add<Button>(name);
        b.gameObject.AddComponent<Image>();
        return b;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static void Splash()
    {
        // Set through Program.SetMember, which also reaches non-public fields by reflection, as
        // the Inspector sets serialized ones.
        var ads = Add<adInitialize>("AdsInit");
        Program.SetMember(ads, "BannerId", "banner-id");
        Program.SetMember(ads, "InterstitialId", "interstitial-id");
        Program.SetMember(ads, "unityid", "unity-id");
        Program.SetMember(ads, "heyzappid", "heyzap-id");
        Program.SetMember(ads, "admobRewardedVideo", "rewarded-id");
    }

    static void Menu()
    {
        MainCamera();
        Audio("BGMusic", 0.8f);
        // Soun below gets one slot per entry of this array: 2 here, 1 in Store.
        var sounds = new[] { Audio("ButtonSound", 1), Audio("WindSound", 0.5f) };
        var menuObject = Obj("Menu");
        // The two bars are made children of Setting, so while it is inactive they are not active
        // in hierarchy, and Show and GameObject.Find skip them.
        var setting = Obj("Setting", active: false);
        var menu = Add<MainMenuControllern>("MenuController");
        menu.Soundaudio = sounds;
        menu.Soun = new float[2];
        menu.Menu = menuObject;
        menu.Setting = setting;
        menu.soundBar = Bar("soundBar", setting, menu.SoundVolumeChanged);
        menu.musicBar = Bar("musicBar", setting, menu.MusicVolumeChanged);
        menu.quitdialog = Obj("quitdialog", active: false);
        menu.Help = Obj("Help", active: false);
        menu.HelpButton = Obj("HelpButton", active: false);
        menu.DollarText = Add<Text>("DollarText");
        menu.joystickButton = ImageButton("joystickButton");
        menu.simpleButton = ImageButton("simpleButton");
        menu.joystickButtonOn = Art("joystickButtonOn");
        menu.joystickButtonOff = Art("joystickButtonOff");
        menu.simpleButtonOn = Art("simpleButtonOn");
        menu.simpleButtonOff = Art("simpleButtonOff");
        menu.click = new AudioClip { name = "click" };
    }

    static void Store()
    {
        MainCamera();
        Audio("BGMusic", 0.8f);
        var sounds = new[] { Audio("ButtonSound", 1) };
        var store = Add<StoreController1>("StoreController");
        store.Soundaudio = sounds;
        store.Soun = new float[1];
        // Five inactive objects, heli0 to heli4, each with a Vibration; Awaken skips them until
        // they are activated.
        store.helis = Enumerable.Range(0, 5).Select(i => Add<Vibration>("heli" + i, active: false).gameObject).ToArray();
        store.dollartext = Add<Text>("dollartext");
        store.JetName = Add<Text>("JetName");
        store.jetPrice = Add<Text>("jetPrice");
        store.play = Obj("play");
        store.buy = Obj("buy");
        store.PurchaseBundle = Obj("PurchaseBundle", active: false);
        store.NextButton = Obj("NextButton");
        store.PreviousButton = Obj("PreviousButton");
        store.TopBar = Obj("TopBar");
        store.Speed = Add<Image>("Speed");
        store.Sheild = Add<Image>("Sheild");
        store.Missiles = Add<Image>("Missiles");
        store.ButtonClick = new AudioClip { name = "click" };
    }

    static void Missions()
    {
        MainCamera();
        Add<back>("Back");
        Add<testeeee>("Mission1Button");
    }

    static void Mission(int n)
    {
        MainCamera();
        // Booster reads GameHud with GetComponent on its own object, so both must sit on this GUI
        // object.
        var hud = Add<GameHud>("GUI");
        var gui = hud.gameObject;
        gui.AddComponent<Booster>();
        gui.AddComponent<AmmoUsedCost>();
        hud.TopBar = Obj("TopBar", gui);
        hud.PauseMenu = Obj("PauseMenu", gui, false);
        hud.MissionCompletePanel = Obj("MissionCompletePanel", gui, false);
        hud.MissionFailPanel = Obj("MissionFailPanel", gui, false);
        hud.GMissileBundle = Obj("GMissileBundle", gui, false);
        hud.BoostBundle = Obj("BoostBundle", gui, false);
        hud.PlayerHealth = Add<Image>("PlayerHealth", gui);
        hud.PlayerHealthTex = Add<Text>("PlayerHealthTex", gui);
        Obj("Crosshair", tag: "Crosshair");

        // At (0, 50, 150) the player is about 158.1 from the turret at the origin (sqrt(50² +
        // 150²)), under the Range of 400 set below.
        var player = Obj("Player", tag: "Player", position: new Vector3(0, 50, 150));
        player.AddComponent<Collider>().radius = 5;
        player.AddComponent<DamageManager>().HP = 100;
        player.AddComponent<AudioSource>();
        player.AddComponent<soundController>();
        var guided = Prefab("GuidedMissile");
        guided.AddComponent<ammocontroller>().ammoPrice = 100;
        guided.AddComponent<missile>().maxExplosion = Prefab("Explosion");
        // A child of the player with zero local position, so its world position follows the
        // player's.
        var launcher = Add<WeaponLauncher>("GuidedMissileLauncher", player);
        launcher.Ammo = 2;
        launcher.Round = guided;

        var turret = Add<Turretfire>("Turret");
        turret.TargetTag = "Player";
        turret.Range = 400;
        turret.delay = 2;
        turret.weapon = turret.gameObject.AddComponent<WeaponLauncher>();
        turret.weapon.Ammo = 10;
        turret.weapon.Round = Prefab("Shell");
        turret.weapon.Round.AddComponent<WaterCollision>().Effect = Prefab("Splash");

        Obj("Water", tag: "water", position: new Vector3(0, -5, 0));
        // Cube1 and Cube2 lie about 11.2 apart (sqrt(10² + 5²)); Cube3 is far from both.
        Obj("Cube1", tag: "cub", position: new Vector3(100, 0, 300));
        Obj("Cube2", tag: "cub", position: new Vector3(110, 0, 305));
        Obj("Cube3", tag: "cub", position: new Vector3(600, 0, 900));
        Obj("Arms", tag: "arms", position: new Vector3(-100, 0, 300));
        Add<Collider>("Ground").transform.localPosition = new Vector3(0, -20, 0);
        var carrier = Add<Vibration1>("Carrier").gameObject;
        carrier.transform.localPosition = new Vector3(500, 0, -500);
        var jets = Add<jetsInstantiation>("JetSpawner");
        jets.F16 = Prefab("F16");
        jets.carrier = carrier;
        jets.Quantity = 3;
        Add<fuelControler>("Fuel").t1 = 300;
        // Only mission 2 has an object tagged base.
        if (n == 2) Obj("base", tag: "base");
    }

    static void Cut()
    {
        MainCamera();
        // The typewriter's text target is a Text on its own Briefing object.
        Add<TypeWriter>("TypeWriter").textComp = Add<Text>("Briefing");
    }
}
