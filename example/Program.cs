// The host's part: BepInEx adds both plugins to one GameObject, and the game makes its network
// manager with a local player, and a terminal. Each suit named on the command line is put on,
// then the terminal is opened and closed.
using System;
using AR;
using GameNetcodeStuff;
using ModelReplacement;
using UnityEngine;

var loader = new GameObject("BepInEx_Manager");
loader.AddComponent<Plugin>();
loader.AddComponent<CameraVisuals>();

GameNetworkManager networkManager = new GameObject("NetworkManager").AddComponent<GameNetworkManager>();
PlayerControllerB player = new GameObject("Player").AddComponent<PlayerControllerB>();
networkManager.localPlayerController = player;
Terminal terminal = new GameObject("Terminal").AddComponent<Terminal>();
Transform camera = player.transform.Find("ScavengerModel/metarig/CameraContainer/MainCamera");

foreach (string suit in args)
{
    ModelReplacementAPI.SetPlayerSuit(player, suit);
    var body = player.gameObject.GetComponent<BodyReplacementBase>();
    terminal.BeginUsingTerminal();
    Console.WriteLine($"{suit}: body {(body ? body.GetType().Name : "none")}, model {(body ? body.replacementModel.name : "none")}, scale {player.transform.localScale}, camera {camera.localPosition} with the terminal open");
    terminal.QuitTerminal();
    Console.WriteLine($"{suit}: camera {camera.localPosition} with the terminal closed");
}
