// Stand-in for Harmony's UnpatchSelf, which the served Lib.Harmony 2.4.3 lacks; it hands on to the
// real package.
namespace HarmonyLib
{
    public static class HarmonyExtensions
    {
        public static void UnpatchSelf(this Harmony harmony)
        {
            harmony.UnpatchAll(harmony.Id);
        }
    }
}
