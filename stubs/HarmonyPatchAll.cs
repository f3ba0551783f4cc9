// Stand-in for HarmonyX's Harmony.PatchAll(Type), which BepInEx ships and the served Lib.Harmony
// lacks: patches each [HarmonyPatch] method of the type, as a postfix, through Lib.Harmony's Patch.
using System;
using System.Reflection;

namespace HarmonyLib
{
    public static class HarmonyPatchAllExtensions
    {
        public static void PatchAll(this Harmony harmony, Type type)
        {
            foreach (MethodInfo method in AccessTools.GetDeclaredMethods(type))
            {
                if (method.IsDefined(typeof(HarmonyPatch)) && method.IsDefined(typeof(HarmonyPostfix)))
                {
                    HarmonyMethod target = HarmonyMethod.Merge(HarmonyMethodExtensions.GetFromMethod(method));
                    harmony.Patch(AccessTools.Method(target.declaringType, target.methodName, target.argumentTypes), postfix: new HarmonyMethod(method));
                }
            }
        }
    }
}
