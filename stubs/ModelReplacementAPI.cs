// Small working replacement for the model replacement API, the plugin that the suits plugin
// hard-depends on: it keeps the registered suits and puts the registered body on a player who
// wears one of them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GameNetcodeStuff;
using UnityEngine;

namespace ModelReplacement
{
    public static class ModelReplacementAPI
    {
        private static readonly Dictionary<string, Type> suitBodies = new Dictionary<string, Type>();

        public static void RegisterSuitModelReplacement(string suitNameToReplace, Type type)
        {
            suitBodies[suitNameToReplace] = type;
        }

        /// <summary>The game's call when a player puts a suit on: a registered suit gets its body, any other none.</summary>
        public static void SetPlayerSuit(PlayerControllerB player, string suitName)
        {
            if (suitBodies.TryGetValue(suitName, out Type type))
            {
                SetPlayerModelReplacement(player, type);
            }
            else
            {
                RemovePlayerModelReplacement(player);
            }
        }

        // Patched by the camera plugin: kept out of line so that the patches take.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetPlayerModelReplacement(PlayerControllerB player, Type type)
        {
            RemoveBody(player);
            player.gameObject.AddComponent(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemovePlayerModelReplacement(PlayerControllerB player)
        {
            RemoveBody(player);
        }

        private static void RemoveBody(PlayerControllerB player)
        {
            UnityEngine.Object.Destroy(player.gameObject.GetComponent<BodyReplacementBase>());
        }
    }

    /// <summary>The body that a suit puts on a player: it loads its model when it is put on.</summary>
    public abstract class BodyReplacementBase : MonoBehaviour
    {
        public GameObject replacementModel;

        protected abstract GameObject LoadAssetsAndReturnModel();

        protected virtual void Awake()
        {
            replacementModel = LoadAssetsAndReturnModel();
        }
    }
}

namespace ModelReplacement.Monobehaviors
{
    // The suits plugin imports this namespace; C# needs a type in it to carry it across assemblies.
    public static class MonobehaviorsNamespace
    {
    }
}
