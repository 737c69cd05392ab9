// Stand-in for the Harmony 1 API that 012 calls, handing on to Lib.Harmony 2 (HarmonyLib), which patches for real.
using System;
using System.Reflection;

namespace Harmony
{
    public class HarmonyInstance
    {
        readonly HarmonyLib.Harmony harmony;
        HarmonyInstance(string id) { harmony = new HarmonyLib.Harmony(id); }

        public static HarmonyInstance Create(string id) => new HarmonyInstance(id);

        public void Patch(MethodBase original, HarmonyMethod prefix) => harmony.Patch(original, prefix?.method);

        public void UnpatchAll(string harmonyID) => harmony.UnpatchAll(harmonyID);
    }

    public class HarmonyMethod
    {
        internal readonly HarmonyLib.HarmonyMethod method;
        public HarmonyMethod(Type type, string name) { method = new HarmonyLib.HarmonyMethod(HarmonyLib.AccessTools.Method(type, name)); }
    }
}
