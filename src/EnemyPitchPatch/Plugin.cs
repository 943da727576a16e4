/*
 * BepInEx entry point. It binds the config, then applies every Harmony patch class in this
 * assembly, and OnDestroy removes those patches again.
 */
using BepInEx;
using HarmonyLib;

namespace EnemyPitchPatch
{
    [BepInPlugin("sybedor.enemypitchpatch", "EnemyPitchPatch", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        private Harmony harmony;

        private void Awake()
        {
            // Must come before PatchAll, because the patched methods read these entries and would
            // find them null otherwise.
            EnemyPitchSettings.Initialize(Config);

            harmony = new Harmony("sybedor.enemypitchpatch");
            harmony.PatchAll();

            Logger.LogInfo("EnemyPitchPatch loaded.");
        }

        private void OnDestroy()
        {
            // The null check covers OnDestroy running when Awake never created the Harmony
            // instance.
            harmony?.UnpatchSelf();
        }
    }
}
