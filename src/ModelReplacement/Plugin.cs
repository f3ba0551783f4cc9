/*
 * Registers each suit name with the model replacement API against its body replacement class,
 * after loading the shared asset bundle that those classes read their models from. Assets keeps
 * that bundle in a static field and loads it once from a resource embedded in this assembly. The
 * plugin also applies the Harmony patches found in this assembly.
 */
using HarmonyLib;
using BepInEx;
using BepInEx.Logging;
using System.Runtime.CompilerServices;
using BepInEx.Configuration;
using System;
using Unity.Netcode;
using GameNetcodeStuff;
using UnityEngine;
using ModelReplacement.Monobehaviors;

namespace ModelReplacement
{
    [BepInDependency("meow.ModelReplacementAPI", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin("FatuiHarbingerBossFormSuits.Jallania", "FatuiHarbingerBossFormSuits", "2.0.0")]

    public class Plugin : BaseUnityPlugin
    {
        public static ConfigFile config;

        void Awake()
        {
            config = Config;
            // Bundle loading comes first so that model classes created for registered suits can
            // load their prefabs from it.
            Assets.PopulateAssets();

            // Each call ties a suit name to the replacement class whose component CameraVisuals
            // later checks for to choose a scale.
            ModelReplacementAPI.RegisterSuitModelReplacement("Tartaglia-Foul Legacy", typeof(FOULLEGACY));
            ModelReplacementAPI.RegisterSuitModelReplacement("Shouki no Kami, the Prodigal", typeof(ROBOT));
            ModelReplacementAPI.RegisterSuitModelReplacement("Tartaglia-Delusion Unleashed", typeof(DELUSION));
            ModelReplacementAPI.RegisterSuitModelReplacement("Rosalyne-Kruzchka Lohefalter", typeof(ROSALYNE));
            ModelReplacementAPI.RegisterSuitModelReplacement("Peruere", typeof(PERUERE));
            ModelReplacementAPI.RegisterSuitModelReplacement("Il Dottore-Heretic of the False Moon", typeof(MOONTTORE));
            ModelReplacementAPI.RegisterSuitModelReplacement("Il Dottore-Exalted Master of the Heretical Path", typeof(DRDATA));

            Harmony harmony = new Harmony("FatuiHarbingerBossFormSuits.Jallania");
            // Called without an argument, PatchAll applies every Harmony patch class found in this
            // assembly.
            harmony.PatchAll();
            Logger.LogInfo("Plugin FatuiHarbingerBossFormSuits.Jallania is loaded!");
        }

    }

    public static class Assets
    {
        /// <summary>
        /// The resource name is the assembly name with spaces turned into underscores, then a dot
        /// and the bundle name.
        /// </summary>
        private static string GetAssemblyName() => System.Reflection.Assembly.GetExecutingAssembly().GetName().Name.Replace(" ", "_");

        public static string mainAssetBundleName = "FatuiHarbingerBossFormSuits";
        public static AssetBundle MainAssetBundle = null;

        public static void PopulateAssets()
        {
            // The null check makes repeat calls reuse the bundle already loaded instead of reading
            // the stream again.
            if (MainAssetBundle == null)
            {
                Console.WriteLine(GetAssemblyName() + "." + mainAssetBundleName);
                using (var assetStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(GetAssemblyName() + "." + mainAssetBundleName))
                {
                    MainAssetBundle = AssetBundle.LoadFromStream(assetStream);
                }
            }
        }
    }
}
