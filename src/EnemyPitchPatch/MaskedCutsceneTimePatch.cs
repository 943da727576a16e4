/*
 * Rewrites the body of MaskedPlayerEnemy's killAnimation coroutine so that its float constants
 * 0.3, 1.2 and 1.5 come from configurable getters. Each ldc.r4 that pushes one of those exact
 * values becomes a call to a static, parameterless method returning float, so the evaluation stack
 * keeps the same shape. Every other instruction passes through unchanged. The getters read the
 * config each time the coroutine reaches them, so a new value applies to the next kill animation.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using HarmonyLib;
using UnityEngine;

namespace EnemyPitchPatch
{
    [HarmonyPatch]
    public static class MaskedCutsceneTimePatch
    {
        /// <summary>
        /// Harmony calls this to find the method to patch. EnumeratorMoveNext resolves the MoveNext
        /// of killAnimation's iterator, where the coroutine's statements and constants actually
        /// live.
        /// </summary>
        private static MethodBase TargetMethod()
        {
            return AccessTools.EnumeratorMoveNext(
                AccessTools.Method(
                    typeof(MaskedPlayerEnemy),
                    "killAnimation"
                )
            );
        }

        [HarmonyTranspiler]
        private static IEnumerable<CodeInstruction> Transpiler(
            IEnumerable<CodeInstruction> instructions
        )
        {
            foreach (CodeInstruction instruction in instructions)
            {
                // Only ldc.r4 carries a float32 constant. Exact equality works here because the
                // operand is the same float32 value as the literal compared against it.
                if (instruction.opcode == OpCodes.Ldc_R4)
                {
                    if (instruction.operand is float value)
                    {
                        if (value == 0.3f)
                        {
                            // The call pushes one float just as the replaced ldc.r4 did, so the
                            // instructions after it see the same stack.
                            yield return new CodeInstruction(
                                OpCodes.Call,
                                AccessTools.Method(
                                    typeof(MaskedCutsceneTimePatch),
                                    nameof(GetApproachDuration)
                                )
                            );
                            // Skips yielding the original ldc.r4, so the constant is replaced
                            // rather than pushed twice.
                            continue;
                        }

                        if (value == 1.2f)
                        {
                            yield return new CodeInstruction(
                                OpCodes.Call,
                                AccessTools.Method(
                                    typeof(MaskedCutsceneTimePatch),
                                    nameof(GetGlowDuration)
                                )
                            );
                            continue;
                        }

                        if (value == 1.5f)
                        {
                            yield return new CodeInstruction(
                                OpCodes.Call,
                                AccessTools.Method(
                                    typeof(MaskedCutsceneTimePatch),
                                    nameof(GetInfectionDuration)
                                )
                            );
                            continue;
                        }
                    }
                }

                yield return instruction;
            }
        }

        /// <summary>
        /// A setting of -1 returns the coroutine's own 0.3. Any other value is clamped at 0, so -2
        /// gives 0 and 0.8 gives 0.8.
        /// </summary>
        private static float GetApproachDuration()
        {
            float configured =
                EnemyPitchSettings.MaskedApproachDuration.Value;

            if (configured != -1f)
            {
                return Mathf.Max(0f, configured);
            }

            return 0.3f;
        }

        /// <summary>
        /// Same rule as GetApproachDuration, falling back to 1.2.
        /// </summary>
        private static float GetGlowDuration()
        {
            float configured =
                EnemyPitchSettings.MaskedGlowDuration.Value;

            if (configured != -1f)
            {
                return Mathf.Max(0f, configured);
            }

            return 1.2f;
        }

        /// <summary>
        /// Same rule as GetApproachDuration, falling back to 1.5.
        /// </summary>
        private static float GetInfectionDuration()
        {
            float configured =
                EnemyPitchSettings.MaskedInfectionDuration.Value;

            if (configured != -1f)
            {
                return Mathf.Max(0f, configured);
            }

            return 1.5f;
        }
    }
}
