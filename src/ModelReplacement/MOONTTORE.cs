/*
 * Loads the "Moonttore" prefab from the shared asset bundle as this body replacement's model; the
 * bundle must already be loaded.
 */
using BepInEx.Logging;
using GameNetcodeStuff;
using ModelReplacement;
using UnityEngine;


namespace ModelReplacement
{
    public class MOONTTORE : BodyReplacementBase
    {
        protected override GameObject LoadAssetsAndReturnModel()
        {
            string assetPath = "Moonttore";
            return Assets.MainAssetBundle.LoadAsset<GameObject>(assetPath);
        }
    }
}
