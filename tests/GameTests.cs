using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene and loop are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameObject Find(string name) => GameObject.Find(name);
    static T Comp<T>(string name) => Find(name).GetComponent<T>();
    static Player Player => Comp<Player>("Control");
    static Transform Boat => Find("Boat").transform;
    static List<GameObject> Named(string name) => Engine.sceneObjects.Where(o => o.activeInHierarchy && o.name == name).ToList();
    static float Signed(float angle) => angle > 180 ? angle - 360 : angle;

    static void Frames(int count, params KeyCode[] keys) => Example.Frames(count, keys);

    static void Click(string name)
    {
        Engine.Click(Find(name));
        Engine.Frame();
    }

    /// <summary>The main menu's Start, then the game's first frame.</summary>
    static void StartGame()
    {
        Example.Boot();
        Click("Start Button");
        Engine.Frame();
    }

    static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    [Fact]
    public void MainMenuSwapsItsPanelsAndStartsTheGame()
    {
        Example.Boot();
        Assert.Contains("sound: click", Printed(() => Click("Controls Button")));
        Assert.Null(Find("Main Menu"));
        Assert.NotNull(Find("Controls Back Button"));
        Click("Controls Back Button");
        Assert.Null(Find("Controls"));
        Click("Credits Button");
        Assert.Null(Find("Main Menu"));
        Click("Credits Back Button");
        Assert.Null(Find("Credits"));
        Click("Start Button");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Find("Boat"));
    }

    [Fact]
    public void BoatThrustsOnlyInTheWaterTiltsAndFallsBack()
    {
        StartGame();
        Boat.position = new Vector3(0, 20, 0);
        Frames(30, KeyCode.W);
        Assert.Equal(0, Boat.position.x);
        Assert.InRange(Boat.position.y, 4.5f, 19.9f);
        Frames(200);
        Assert.True(Boat.position.y <= 4.5f);
        Frames(60, KeyCode.W);
        Assert.True(Boat.position.x > 3);

        Frames(30, KeyCode.D);
        float clockwise = Signed(Boat.eulerAngles.z);
        Assert.True(clockwise < 0);
        Frames(60, KeyCode.A);
        Assert.True(Signed(Boat.eulerAngles.z) > clockwise);
    }

    [Fact]
    public void CameraFollowsTheBoatButNotBelowTheDepthLimit()
    {
        StartGame();
        Transform camera = Find("Main Camera").transform;
        Boat.position = new Vector3(7, -10, 0);
        Engine.Frame();
        Assert.Equal(Boat.position.x, camera.position.x);
        Assert.Equal(Boat.position.y, camera.position.y);
        float followedY = camera.position.y;
        Boat.position = new Vector3(9, -30, 0);
        Engine.Frame();
        Assert.Equal(Boat.position.x, camera.position.x);
        Assert.Equal(followedY, camera.position.y);
    }

    static void AssertStripsAroundBoat()
    {
        foreach (string layer in new[] { "Sand", "Hills", "Clouds", "Sky", "Front Ocean", "Back Ocean", "Deep Ocean", "Ocean Floor" })
        {
            List<float> xs = Named(layer).Select(o => o.transform.position.x).OrderBy(x => x).ToList();
            Assert.Equal(6, xs.Count);
            Assert.All(xs, x => Assert.InRange(x - Boat.position.x, -30.8f, 30.8f));
            for (int i = 1; i < xs.Count; i++)
                Assert.Equal(10.24f, xs[i] - xs[i - 1], 1);
        }
    }

    [Fact]
    public void SkyAndSeaLayersScrollAndWrapAroundTheBoatBothWays()
    {
        StartGame();
        Frames(1000, KeyCode.W);
        Assert.True(Boat.position.x > 200);
        AssertStripsAroundBoat();
        for (int i = 0; i < 1000; i++)
        {
            Boat.position = Boat.position - new Vector3(0.5f, 0, 0);
            Engine.Frame();
        }
        Assert.True(Boat.position.x < -200);
        AssertStripsAroundBoat();
    }

    [Fact]
    public void EnemiesFillUpAroundTheBoatAndAFarRaftIsReplaced()
    {
        StartGame();
        List<GameObject> koi = Named("Koi"), rafts = Named("Raft");
        Assert.Equal(5, koi.Count);
        Assert.Equal(3, rafts.Count);
        Assert.All(koi.Concat(rafts), o => Assert.InRange(Math.Abs(o.transform.position.x - Boat.position.x), 20, 45));
        Assert.All(koi, o => Assert.InRange(o.transform.position.y, -15, 0));
        Assert.All(rafts, o => Assert.Equal(4.5f, o.transform.position.y));

        rafts[0].transform.position = new Vector3(Boat.position.x - 60, 4.5f, 0);
        Frames(2);
        Assert.Equal(3, Named("Raft").Count);
        Assert.DoesNotContain(rafts[0], Named("Raft"));
    }

    [Fact]
    public void RammingKoiRaftsAndCowboysPaysOut()
    {
        StartGame();
        Player.AwardHunger(-50);
        Engine.Frame();
        float hunger = Player.playerCurHunger;
        GameObject koi = Named("Koi")[0];
        koi.transform.position = Boat.position + new Vector3(3, 0, 0);
        Frames(60, KeyCode.W);
        Assert.DoesNotContain(koi, Engine.sceneObjects);
        Assert.Equal(10, Player.playerExp);
        Assert.InRange(Player.playerCurHunger, hunger + 15 - 60 * 0.05f - 0.01f, hunger + 15);

        GameObject raft = Named("Raft")[0];
        raft.transform.position = Boat.position + new Vector3(2.5f, 0, 0);
        Frames(30, KeyCode.W);
        Assert.DoesNotContain(raft, Engine.sceneObjects);
        Assert.Equal(35, Player.playerExp);
        GameObject cowboy = Assert.Single(Named("Cowboy Drowned"));
        Assert.InRange(cowboy.transform.position.y, raft.transform.position.y - 4.5f, raft.transform.position.y - 4);

        Boat.position = cowboy.transform.position;
        Frames(2);
        Assert.Empty(Named("Cowboy Drowned"));
        Assert.Equal(60, Player.playerExp);
        Assert.Equal("1", Comp<TextMesh>("Cowboys NUM Text").text);
        // The cowboy frees no koi or raft slot.
        Assert.Equal(5, Named("Koi").Count);
        Assert.Equal(3, Named("Raft").Count);
    }

    [Fact]
    public void HungerDrainsThenHealthUntilTheLoseMenuStopsTimeAndStartBringsItBack()
    {
        StartGame();
        float hunger = Player.playerCurHunger;
        Engine.Frame();
        Assert.Equal(hunger - 0.05f, Player.playerCurHunger, 4);
        Assert.Equal(100, Player.playerCurHealth);
        Player.AwardHunger(-200);
        Engine.Frame();
        Assert.Equal(0, Player.playerCurHunger);
        Assert.Equal(99.95f, Player.playerCurHealth, 4);

        Player.playerCurHealth = 0.01f;
        Engine.Frame();
        Assert.NotNull(Find("Lose Menu"));
        Assert.True(Time.timeScale < 0.001f);
        Click("Lose Menu Button");
        Assert.Equal(0, Application.loadedLevel);
        Click("Start Button");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelUpKeepsTheOverflowAndAddsAPoint()
    {
        StartGame();
        int points = Player.playerUpgradesAvailable;
        Player.AwardExperience(130);
        Engine.Frame();
        Assert.Equal(2, Player.playerLevel);
        Assert.Equal(30, Player.playerExp);
        Assert.Equal(200, Player.playerExpNeededtoLevel);
        Assert.Equal(points + 1, Player.playerUpgradesAvailable);
    }

    static int UnlockedBars(string panel)
    {
        Sprite unlocked = Comp<UIManager>("UI").barUnlockedSprite;
        return Engine.sceneObjects.Count(o => o.transform.parent == Find(panel).transform && o.GetComponent<SpriteRenderer>()?.sprite == unlocked);
    }

    [Fact]
    public void UpgradeButtonsSpendPointsAndApplyTheirEffects()
    {
        StartGame();
        Click("Upgrade Banner");
        Assert.NotNull(Find("Upgrade Screen"));
        string[] panels = { "Speed Upgrades", "Health Upgrades", "Size Upgrades", "Hunger Upgrades" };
        Assert.All(panels, panel => Assert.Equal(0, UnlockedBars(panel)));
        int points = Player.playerUpgradesAvailable;
        foreach (string kind in new[] { "Speed", "Health", "Size", "Hunger" })
            Click("Upgrade " + kind + " Button");
        Assert.Equal(points - 4, Player.playerUpgradesAvailable);
        Assert.Equal(0.3f, Player.playerMaxVeloc, 4);
        Assert.Equal(0.003f, Player.playerMaxAccel, 5);
        Assert.Equal(0.0003f, Player.playerAccelRate, 6);
        Assert.Equal(200, Player.playerMaxHealth);
        Assert.Equal(200, Player.playerCurHealth);
        Player.playerCurHealth = 150;
        Engine.Frame();
        Assert.Equal(150, Player.playerCurHealth);
        Assert.Equal(2 / 1.5f, Boat.localScale.x, 4);
        Assert.Equal(0.045f, Player.playerHungerDegrade, 4);
        Assert.All(panels, panel => Assert.Equal(1, UnlockedBars(panel)));
        Assert.Equal((points - 4).ToString(), Comp<TextMesh>("Upgrade Menu NUM Text").text);

        Player.playerUpgradesAvailable = 0;
        Click("Upgrade Speed Button");
        Assert.Equal(1, Player.playerUpgradeSpeed);
        Assert.Equal(0.3f, Player.playerMaxVeloc, 4);
        Assert.Equal(1, UnlockedBars("Speed Upgrades"));
        Assert.Null(Find("Upgrade Banner"));
        Click("Upgrade Resume Button");
        Assert.Null(Find("Upgrade Screen"));
    }

    [Fact]
    public void HudFollowsThePlayer()
    {
        StartGame();
        Player.playerCurHealth = 30;
        Player.AwardExperience(49);
        Engine.Frame();
        Assert.Equal("30/100", Comp<TextMesh>("Health NUM Text").text);
        Assert.Equal(0.3f, Find("Health Bar Fill").transform.localScale.x, 4);
        Assert.Equal(Mathf.RoundToInt(Player.playerCurHunger) + "/100", Comp<TextMesh>("Hunger NUM Text").text);
        Assert.Equal(Player.playerCurHunger / 100, Find("Hunger Bar Fill").transform.localScale.x, 4);
        Assert.Equal("Level 1:", Comp<TextMesh>("XP Text").text);
        Assert.Equal("49/100", Comp<TextMesh>("XP NUM Text").text);
        Assert.Equal(0.49f, Find("XP Bar Fill").transform.localScale.x, 4);
    }

    [Fact]
    public void PauseTogglesItsScreenResumesAndGoesToTheMenu()
    {
        StartGame();
        Click("Pause Button");
        Assert.NotNull(Find("Pause Screen"));
        Click("Pause Button");
        Assert.Null(Find("Pause Screen"));
        Click("Pause Button");
        Click("Pause Resume Button");
        Assert.Null(Find("Pause Screen"));
        Click("Pause Button");
        Click("Pause Menu Button");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PlayFxPicksFromArraysPlaysSingleClipsAndIgnoresUnknownKeys()
    {
        Example.Boot();
        AudioManager audio = Comp<AudioManager>("AudioManager");
        foreach (string key in new[] { "bite", "hit", "gun", "scream" })
        {
            string[] played = Printed(() => { for (int i = 0; i < 100; i++) audio.PlayFX(key); }).Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(100, played.Length);
            Assert.Equal(new[] { "sound: " + key + " 1", "sound: " + key + " 2" }, played.Distinct().OrderBy(s => s));
        }
        foreach ((string key, string clip) in new[] { ("boatBoom", "boat boom"), ("boom", "boom"), ("cowboy", "cowboy"), ("click", "click") })
            Assert.Equal("sound: " + clip, Printed(() => audio.PlayFX(key)).Trim());
        Assert.Empty(Printed(() => audio.PlayFX("theme")));
    }

    [Fact]
    public void RaftsFireABulletEveryFiveSeconds()
    {
        StartGame();
        Frames(200);
        Assert.Empty(Named("Bullet"));
        Frames(200);
        Assert.Equal(3, Named("Bullet").Count);
        Frames(300);
        Assert.Equal(6, Named("Bullet").Count);
    }

    [Fact]
    public void SpiralTurnsBySpinSpeedEachFrame()
    {
        StartGame();
        Transform spiral = Find("Spiral").transform;
        float angle = spiral.eulerAngles.z;
        Frames(10);
        Assert.Equal(angle + 10 * Comp<SpiralSpin>("Spiral").spinSpeed, spiral.eulerAngles.z, 3);
    }
}
