/*
 * Host-only postfixes that overwrite enemy timing fields right after the game has set them. The
 * Jester's popUpTimer is replaced after SetJesterInitialValues. On every HourChanged, the Clay
 * Surgeon's current, starting and ending intervals are all set to one value. A negative setting
 * skips the patch, and any other value is floored at 0.1 seconds.
 */
using HarmonyLib;
using UnityEngine;

namespace EnemyPitchPatch
{
    [HarmonyPatch]
    public static class EnemyTimePatch
    {
        /// <summary>
        /// False when no GameNetworkManager exists yet, so both patches do nothing on clients and
        /// before networking is set up.
        /// </summary>
        private static bool IsHost =>
            GameNetworkManager.Instance != null
            && GameNetworkManager.Instance.isHostingGame;

        [HarmonyPatch(typeof(JesterAI), "SetJesterInitialValues")]
        [HarmonyPostfix]
        private static void JesterInitialValuesPostfix(JesterAI __instance)
        {
            if (!IsHost || __instance == null)
            {
                return;
            }

            float configured = EnemyPitchSettings.JesterWindupTime.Value;

            if (configured < 0f)
            {
                return;
            }

            // Floors the timer, so a configured 0 or 0.02 becomes 0.1, while 3 stays 3.
            __instance.popUpTimer = Mathf.Max(0.1f, configured);
        }

        [HarmonyPatch(typeof(ClaySurgeonAI), "HourChanged")]
        [HarmonyPostfix]
        private static void BarberHourChangedPostfix(ClaySurgeonAI __instance)
        {
            if (!IsHost || __instance == null)
            {
                return;
            }

            float configured = EnemyPitchSettings.BarberStepInterval.Value;

            if (configured < 0f)
            {
                return;
            }

            configured = Mathf.Max(0.1f, configured);

            // Because this runs after every HourChanged call, whatever that method wrote to these
            // three fields is replaced each time.
            __instance.currentInterval = configured;
            __instance.startingInterval = configured;
            __instance.endingInterval = configured;
        }
    }
}
