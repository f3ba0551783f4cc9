// Stand-in for the game (the host): its player with the bones of the game's player prefab, its
// network manager that knows the local player, and its terminal. No networking, no UI.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkBehaviour : MonoBehaviour
    {
    }
}

namespace GameNetcodeStuff
{
    public class PlayerControllerB : Unity.Netcode.NetworkBehaviour
    {
        private void Awake()
        {
            Transform parent = transform;
            foreach (string bone in new[] { "ScavengerModel", "metarig", "CameraContainer", "MainCamera", "HUDHelmetPosition" })
            {
                Transform child = new GameObject(bone).transform;
                child.SetParent(parent);
                parent = child;
            }
        }
    }
}

public class GameNetworkManager : MonoBehaviour
{
    public static GameNetworkManager Instance;

    public GameNetcodeStuff.PlayerControllerB localPlayerController;

    private void Awake()
    {
        Instance = this;
    }
}

// Patched by the camera plugin: kept out of line so that the patches take.
public class Terminal : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BeginUsingTerminal()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void QuitTerminal()
    {
    }
}
