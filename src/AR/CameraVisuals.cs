/*
 * Adjusts player size and camera placement for this mod's suit models. When the model replacement
 * API attaches a replacement, a postfix checks which replacement component the player carries and
 * scales the whole player object by a fixed factor per suit. Removing the replacement sets the
 * scale back to one. When the local player starts using the terminal, a second postfix reads that
 * scale back and lowers the main camera to match, and leaving the terminal returns the camera to
 * zero offset. The player's scale is the only link between the two pairs of patches, so suit
 * detection must run before terminal use can pick an offset.
 */
using HarmonyLib;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using GameNetcodeStuff;
using Unity.Netcode;
using ModelReplacement;
using static UnityEngine.InputSystem.InputControlScheme;
using EmotionController;


namespace AR
{
    [BepInPlugin("ModelReplacementCameraVisualsFatuiHarbingerBossSuits", "Jallania.FatuiHarbingerBossSuits", "2.0.0")]


    public class CameraVisuals : BaseUnityPlugin
    {

        /// <summary>
        /// Harmony instance under its own id; Awake uses it to apply only the patch methods
        /// declared in this class.
        /// </summary>
        private readonly Harmony harmony = new Harmony("CameraVisualsFatuiHarbingerBossSuits");

        /// <summary>
        /// Holds the first plugin instance to run Awake; later instances leave it unchanged.
        /// </summary>
        private static CameraVisuals Instance;
        /// <summary>
        /// Local player's scale as last read on terminal entry; it picks the camera offset.
        /// </summary>
        public static Vector3 baseSize;

        public static BepInEx.Logging.ManualLogSource mls;




        private void Awake()
        {

            if (Instance == null)
            {
                Instance = this;
            }

            mls = Logger;
            harmony.PatchAll(typeof(CameraVisuals));
            mls.LogInfo("CAMERA HEIGHTS LOADED");

        }




        [HarmonyPatch(typeof(ModelReplacementAPI), "SetPlayerModelReplacement")]
        [HarmonyPostfix]
        public static void DetectCamera(PlayerControllerB player)
        {
            GameObject playerObject = player.gameObject;

            // Looks up the camera container under the player's model rig; the per-suit changes
            // below run only when it is found.
            var cameraContainer = playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer");
             
            if (cameraContainer != null)
            {
                // Each check tests for one replacement component; if several matched, the last
                // matching check would set the final scale.
                if (playerObject.GetComponent<FOULLEGACY>())

                {
                    // Every suit branch writes the same HUD helmet offset that ResetCamera also
                    // restores, so only the scale differs between suits.
                    playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);
                    playerObject.transform.localScale = new Vector3(1.10f, 1.10f, 1.10f);

                }

                if (playerObject.GetComponent<ROBOT>())
                {
                    playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);
                    // 1.25 is the largest factor here; the terminal patch maps it to the lowest
                    // camera offset.
                    playerObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);

                }
                if (playerObject.GetComponent<DELUSION>())
                {
                    playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);
                    playerObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);

                }
                if (playerObject.GetComponent<ROSALYNE>())
                {
                    playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);
                    playerObject.transform.localScale = new Vector3(1.10f, 1.10f, 1.10f);

                }
                if (playerObject.GetComponent<PERUERE>())
                {
                    playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);
                    playerObject.transform.localScale = new Vector3(1.025f, 1.025f, 1.025f);

                }

                if (playerObject.GetComponent<MOONTTORE>())
                {
                    playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);
                    playerObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);

                }

                if (playerObject.GetComponent<DRDATA>())
                {
                    playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);
                    playerObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);

                }



            }
            else
            {
                // Logged when the rig has no camera container; scale and HUD position stay as they
                // were.
                mls.LogInfo("Child GameObject not found.");
            }
            
        }

        [HarmonyPatch(typeof(ModelReplacementAPI), "RemovePlayerModelReplacement")]
        [HarmonyPostfix]
        public static void ResetCamera(PlayerControllerB player)
        {
            GameObject playerObject = player.gameObject;
            // A scale of one matches none of the factors the terminal patch checks, so after this
            // the camera is left alone on terminal entry.
            playerObject.transform.localScale = new Vector3(1f, 1f, 1f);
            playerObject.transform.Find("ScavengerModel").Find("metarig").Find("CameraContainer").Find("MainCamera").Find("HUDHelmetPosition").localPosition = new Vector3(0.01f, -0.048f, -0.063f);

        }

        [HarmonyPatch(typeof(Terminal), "BeginUsingTerminal")]
        [HarmonyPostfix]
        public static void DetectCamera()
        {
            var localPlayer = GameNetworkManager.Instance.localPlayerController;
            baseSize = localPlayer.gameObject.transform.localScale;

            // Unity compares Vector3 values approximately, so these tests match the exact factors
            // set above; for a ROBOT suit, scale 1.25 moves the camera to y -0.30 and z -0.2.
            if (baseSize == new Vector3(1.25f, 1.25f, 1.25f))
            {
                localPlayer.gameObject.transform.Find("ScavengerModel/metarig/CameraContainer/MainCamera").localPosition = new Vector3(0f, -0.30f, -0.2f);
            }

            // Scale 1.1 covers both FOULLEGACY and ROSALYNE; 1.05 covers DELUSION, MOONTTORE and
            // DRDATA.
            if (baseSize == new Vector3(1.1f, 1.1f, 1.1f))
            {
                localPlayer.gameObject.transform.Find("ScavengerModel/metarig/CameraContainer/MainCamera").localPosition = new Vector3(0f, -0.125f, -0.2f);
            }

            if (baseSize == new Vector3(1.05f, 1.05f, 1.05f))
            {
                localPlayer.gameObject.transform.Find("ScavengerModel/metarig/CameraContainer/MainCamera").localPosition = new Vector3(0f, -0.100f, -0.2f);
            }
            if (baseSize == new Vector3(1.025f, 1.025f, 1.025f))
            {
                localPlayer.gameObject.transform.Find("ScavengerModel/metarig/CameraContainer/MainCamera").localPosition = new Vector3(0f, -0.050f, -0.2f);
            }

        }



        [HarmonyPatch(typeof(Terminal), "QuitTerminal")]
        [HarmonyPostfix]
        public static void ResetCamera()
        {
            var localPlayer = GameNetworkManager.Instance.localPlayerController;
            // Resets the camera to zero local offset, whatever it was before entering the
            // terminal.
            localPlayer.gameObject.transform.Find("ScavengerModel/metarig/CameraContainer/MainCamera").localPosition = new Vector3(0f, 0f, 0f);
        }


    }
}
