using System;
using System.IO;
using AR;
using GameNetcodeStuff;
using ModelReplacement;
using UnityEngine;
using Xunit;

// The patches are global, so the plugins start once, as the loader starts them, and the tests
// stay in this one class, which xunit runs one test at a time.
public class PluginTests
{
    private static readonly (string suit, Type body, string model, float scale, float cameraY)[] Suits =
    {
        ("Tartaglia-Foul Legacy", typeof(FOULLEGACY), "FoulLegacy", 1.1f, -0.125f),
        ("Shouki no Kami, the Prodigal", typeof(ROBOT), "Robot", 1.25f, -0.3f),
        ("Tartaglia-Delusion Unleashed", typeof(DELUSION), "Delusion", 1.05f, -0.1f),
        ("Rosalyne-Kruzchka Lohefalter", typeof(ROSALYNE), "Rosalyne", 1.1f, -0.125f),
        ("Peruere", typeof(PERUERE), "Peruere", 1.025f, -0.05f),
        ("Il Dottore-Heretic of the False Moon", typeof(MOONTTORE), "Moonttore", 1.05f, -0.1f),
        ("Il Dottore-Exalted Master of the Heretical Path", typeof(DRDATA), "DrData", 1.05f, -0.1f),
    };

    private static readonly string startLog;
    private static readonly PlayerControllerB player;
    private static readonly Terminal terminal;
    private static readonly Transform camera;
    private static readonly Transform helmet;

    static PluginTests()
    {
        startLog = Captured(() =>
        {
            var loader = new GameObject("BepInEx_Manager");
            loader.AddComponent<Plugin>();
            loader.AddComponent<CameraVisuals>();
        });
        GameNetworkManager networkManager = new GameObject("NetworkManager").AddComponent<GameNetworkManager>();
        player = new GameObject("Player").AddComponent<PlayerControllerB>();
        networkManager.localPlayerController = player;
        terminal = new GameObject("Terminal").AddComponent<Terminal>();
        camera = player.transform.Find("ScavengerModel/metarig/CameraContainer/MainCamera");
        helmet = camera.Find("HUDHelmetPosition");
    }

    private static string Captured(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void Start_LoadsTheBundleOnce_AndEachSuitGetsItsBodyAndModel()
    {
        Assert.Contains("BossSuits.FatuiHarbingerBossFormSuits", startLog);
        Assert.Contains("Plugin FatuiHarbingerBossFormSuits.Jallania is loaded!", startLog);
        Assert.Contains("CAMERA HEIGHTS LOADED", startLog);
        AssetBundle bundle = Assets.MainAssetBundle;
        Assert.NotNull(bundle);
        Assets.PopulateAssets();
        Assert.Same(bundle, Assets.MainAssetBundle);

        foreach (var (suit, body, model, _, _) in Suits)
        {
            ModelReplacementAPI.SetPlayerSuit(player, suit);
            var worn = player.gameObject.GetComponent<BodyReplacementBase>();
            Assert.IsType(body, worn);
            Assert.Equal(model, worn.replacementModel.name);
        }
    }
}
