// The host part that Unity's editor and player would be: it builds the objects of the two scenes,
// gives them the game's components and wires their fields, runs the stand-in's player loop, feeds
// it keys and clicks from standard input, one command a line, and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line.Trim());
    }

    /// <summary>Starts the player in the main menu, with the two scenes as its build settings.</summary>
    public static void Boot()
    {
        Engine.Start(new Action[] { MainMenu, Game }, 0);
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                GameObject target = GameObject.Find(rest);
                if (target == null)
                {
                    Console.WriteLine("no active object named " + rest);
                    break;
                }
                Engine.Click(target);
                Engine.Frame();
                break;
            case "hold":
                KeyCode[] keys = words[1].Select(k => Enum.Parse<KeyCode>(k.ToString(), true)).ToArray();
                Frames(int.Parse(words[2]), keys);
                break;
            case "wait":
                Frames(int.Parse(words[1]));
                break;
            case "show":
                Show(rest);
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: click NAME, hold KEYS N, wait N, show [PREFIX]");
                break;
        }
    }

    /// <summary>That many frames with the keys held.</summary>
    public static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(keys);
    }

    static void Show(string prefix)
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, frame {1}, time scale {2}", Application.loadedLevel, Engine.frameCount, Time.timeScale));
        foreach (GameObject obj in Engine.sceneObjects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix)))
        {
            TextMesh text = obj.GetComponent<TextMesh>();
            SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
            string look = text != null ? "\"" + text.text + "\"" : sprite != null ? sprite.sprite.name : "";
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: x {1:0.00}, y {2:0.00}, rotation {3:0.0}, scale {4:0.00} {5}",
                obj.name, obj.transform.position.x, obj.transform.position.y, obj.transform.eulerAngles.z, obj.transform.localScale.x, look));
        }
    }

    /// <summary>An object of the running scene, with its art, text and collider where given.</summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string sprite = null, string text = null, float radius = 0)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(active);
        if (parent != null)
            obj.transform.parent = parent.transform;
        if (sprite != null)
            obj.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        if (text != null)
        {
            obj.AddComponent<TextMesh>().text = text;
            obj.AddComponent<Renderer>();
        }
        if (radius > 0)
            obj.AddComponent<Collider2D>().radius = radius;
        return obj;
    }

    /// <summary>Inactive, so out of the running scene: Instantiate makes active copies.</summary>
    static GameObject Prefab(string name, float radius = 0)
    {
        return Make(name, active: false, sprite: name.ToLowerInvariant(), radius: radius);
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static AudioClip[] Clips(string name)
    {
        return new[] { Clip(name + " 1"), Clip(name + " 2") };
    }

    static void Audio()
    {
        GameObject obj = Make("AudioManager");
        AudioManager audio = obj.AddComponent<AudioManager>();
        audio.FXSource = obj.AddComponent<AudioSource>();
        audio.biteFX = Clips("bite");
        audio.hitFX = Clips("hit");
        audio.gunFX = Clips("gun");
        audio.screamFX = Clips("scream");
        audio.boatBoomFX = Clip("boat boom");
        audio.boomFX = Clip("boom");
        audio.cowboyFX = Clip("cowboy");
        audio.clickFX = Clip("click");
        audio.themeBGM = Clip("theme");
        audio.seaABM = Clip("sea");
    }

    static void Back(string name, GameObject menu, GameObject panel)
    {
        BackButton back = Make(name, panel).AddComponent<BackButton>();
        back.menuObject = menu;
        back.currectmenuObeject = panel;
    }

    static void Resume(string name, GameObject parent, GameObject upgradeScreen, GameObject pauseScreen)
    {
        ResumeButton resume = Make(name, parent).AddComponent<ResumeButton>();
        resume.upgradeScreenObject = upgradeScreen;
        resume.pauseScreenObject = pauseScreen;
    }

    /// <summary>Scene 0.</summary>
    public static void MainMenu()
    {
        Audio();
        GameObject menu = Make("Main Menu");
        GameObject controls = Make("Controls", active: false);
        GameObject credits = Make("Credits", active: false);
        Make("Start Button", menu).AddComponent<StartButton>();
        ControlsButton toControls = Make("Controls Button", menu).AddComponent<ControlsButton>();
        toControls.menuObject = menu;
        toControls.controlsObject = controls;
        CreditsButton toCredits = Make("Credits Button", menu).AddComponent<CreditsButton>();
        toCredits.menuObject = menu;
        toCredits.creditsObject = credits;
        Back("Controls Back Button", menu, controls);
        Back("Credits Back Button", menu, credits);
    }

    /// <summary>Scene 1.</summary>
    public static void Game()
    {
        Audio();
        GameObject control = Make("Control");
        control.AddComponent<Player>();
        EnemyManager enemies = control.AddComponent<EnemyManager>();
        GameObject boat = Make("Boat", sprite: "boat", radius: 1);
        boat.tag = "Player";
        boat.transform.position = new Vector3(0, 4.5f, 0);
        boat.AddComponent<PlayerMovement>().controllerObject = control;
        boat.AddComponent<PlayerUpgrades>().controllerObject = control;
        Make("Main Camera").AddComponent<CameraFollow>();
        BackgroundScript sky = Make("Background").AddComponent<BackgroundScript>();
        sky.sand = Prefab("Sand");
        sky.hills = Prefab("Hills");
        sky.clouds = Prefab("Clouds");
        sky.sky = Prefab("Sky");
        OceanScript sea = Make("Ocean").AddComponent<OceanScript>();
        sea.frontOcean = Prefab("Front Ocean");
        sea.backOcean = Prefab("Back Ocean");
        sea.ocean = Prefab("Deep Ocean");
        sea.oceanFloor = Prefab("Ocean Floor");

        foreach (string name in new[] { "Health NUM Text", "Hunger NUM Text", "XP Text", "XP NUM Text", "Time Text", "Cowboys NUM Text" })
            Make(name, text: "");
        foreach (string name in new[] { "Health Bar Fill", "Hunger Bar Fill", "XP Bar Fill" })
            Make(name, sprite: name.ToLowerInvariant());

        GameObject upgradeScreen = Make("Upgrade Screen", active: false);
        GameObject pauseScreen = Make("Pause Screen", active: false);
        GameObject banner = Make("Upgrade Banner", sprite: "upgrade banner");
        banner.AddComponent<UpgradeScreenButton>().upgradeScreenObject = upgradeScreen;
        Make("Upgrade NUM Text", banner, text: "");
        Make("Pause Button", sprite: "pause button").AddComponent<PauseButton>().pauseObject = pauseScreen;
        Resume("Pause Resume Button", pauseScreen, upgradeScreen, pauseScreen);
        Make("Pause Menu Button", pauseScreen).AddComponent<MenuButton>();

        GameObject[] panels = new[] { "Speed", "Health", "Size", "Hunger" }.Select(kind => Make(kind + " Upgrades", upgradeScreen)).ToArray();
        Make("Upgrade Speed Button", panels[0]).AddComponent<UpgradeSpeedButton>().controllerObject = control;
        Make("Upgrade Health Button", panels[1]).AddComponent<UpgradeHealthButton>().controllerObject = control;
        Make("Upgrade Size Button", panels[2]).AddComponent<UpgradeSizeButton>().controllerObject = control;
        Make("Upgrade Hunger Button", panels[3]).AddComponent<UpgradeHungerButton>().controllerObject = control;
        GameObject points = Make("Upgrade Menu NUM Text", upgradeScreen, text: "");
        Resume("Upgrade Resume Button", upgradeScreen, upgradeScreen, pauseScreen);
        GameObject lose = Make("Lose Menu", active: false);
        Make("Lose Menu Button", lose).AddComponent<MenuButton>();

        UIManager ui = Make("UI").AddComponent<UIManager>();
        ui.controllerObject = control;
        ui.upgradeBannerObject = banner;
        ui.barUnlocked = Prefab("Bar Unlocked");
        ui.barLocked = Prefab("Bar Locked");
        ui.barUnlockedSprite = ui.barUnlocked.GetComponent<SpriteRenderer>().sprite;
        ui.barLockedSprite = ui.barLocked.GetComponent<SpriteRenderer>().sprite;
        ui.loseMenuObject = lose;
        ui.upgradeMenuObjects = panels;
        ui.upgradeMenuNumTextObject = points;

        Make("Spiral", sprite: "spiral").AddComponent<SpiralSpin>();

        enemies.koi = Prefab("Koi", 1);
        enemies.koi.AddComponent<KoiBehavior>();
        enemies.raft = Prefab("Raft", 1);
        Raft raft = enemies.raft.AddComponent<Raft>();
        raft.bullet = Prefab("Bullet");
        raft.cowboyDrowned = Prefab("Cowboy Drowned", 1);
        raft.cowboyDrowned.AddComponent<CowboyDrowned>();
    }
}
