/*
 * Tests the two plugins against the stubbed host. The static constructor starts them once,
 * capturing their console output, then builds the local player and terminal and keeps the camera
 * and helmet bones the tests read. The Suits table drives each suit's expected body, model, scale
 * and camera height. The player is shared, so tests reset the values they check.
 */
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
    /// <summary>
    /// Per suit: its registered name, the body type and model name it should give, the uniform
    /// player scale, and the camera Y while the terminal is open.
    /// </summary>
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

    private static readonly Vector3 Origin = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// The helmet's expected local position after a suit change, whether a suit is put on or taken
    /// off.
    /// </summary>
    private static readonly Vector3 HelmetPosition = new Vector3(0.01f, -0.048f, -0.063f);

    private static readonly string startLog;
    private static readonly PlayerControllerB player;
    private static readonly Terminal terminal;
    private static readonly Transform camera;
    private static readonly Transform helmet;

    /// <summary>
    /// Runs once before any test, so the global patches are made only once; the camera and helmet
    /// exist because PlayerControllerB's Awake builds that bone chain.
    /// </summary>
    static PluginTests()
    {
        // The startup output goes to startLog so the first test can check what the plugins logged.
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

    /// <summary>
    /// Swaps Console.Out for a StringWriter and restores it in finally, so a throwing action still
    /// gives the console back; the exception then propagates and no text is returned.
    /// </summary>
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
        // A second PopulateAssets must leave the same bundle instance, showing the bundle is
        // loaded once.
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

    [Fact]
    public void SuitPutOn_ScalesThePlayer_AndTheTerminalLowersTheCameraUntilClosed()
    {
        foreach (var (suit, _, _, scale, cameraY) in Suits)
        {
            // Resets the shared player and helmet so each suit's checks start from scale 1 and the
            // origin.
            player.transform.localScale = new Vector3(1f, 1f, 1f);
            helmet.localPosition = Origin;

            ModelReplacementAPI.SetPlayerSuit(player, suit);
            Assert.Equal(new Vector3(scale, scale, scale), player.transform.localScale);
            Assert.Equal(HelmetPosition, helmet.localPosition);

            terminal.BeginUsingTerminal();
            // For "Peruere" this is (0, -0.05, -0.2).
            Assert.Equal(new Vector3(0f, cameraY, -0.2f), camera.localPosition);
            terminal.QuitTerminal();
            // Closing the terminal puts the camera back at the origin.
            Assert.Equal(Origin, camera.localPosition);
        }
    }

    [Fact]
    public void SuitTakenOff_ScalesBack_AndTheTerminalLeavesTheCamera()
    {
        // Wears a suit first so taking it off starts from a worn body; the helmet and camera are
        // then zeroed so later checks show what changed.
        ModelReplacementAPI.SetPlayerSuit(player, "Peruere");
        helmet.localPosition = Origin;
        camera.localPosition = Origin;

        // "Default" is not registered, so SetPlayerSuit takes the removal path.
        ModelReplacementAPI.SetPlayerSuit(player, "Default");
        Assert.Null(player.gameObject.GetComponent<BodyReplacementBase>());
        Assert.Equal(new Vector3(1f, 1f, 1f), player.transform.localScale);
        Assert.Equal(HelmetPosition, helmet.localPosition);

        terminal.BeginUsingTerminal();
        Assert.Equal(Origin, camera.localPosition);
        terminal.QuitTerminal();
    }

    [Fact]
    public void SuitPutOn_WithoutCameraContainer_LogsIt_AndKeepsTheScale()
    {
        // A fresh player whose CameraContainer is renamed, so the path lookup through it finds
        // nothing.
        PlayerControllerB other = new GameObject("Player").AddComponent<PlayerControllerB>();
        other.transform.Find("ScavengerModel/metarig/CameraContainer").gameObject.name = "Missing";

        string log = Captured(() => ModelReplacementAPI.SetPlayerSuit(other, "Shouki no Kami, the Prodigal"));
        Assert.Contains("Child GameObject not found.", log);
        Assert.Equal(new Vector3(1f, 1f, 1f), other.transform.localScale);
    }
}
