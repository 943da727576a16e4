/*
 * Harmony postfixes on EnemyAI's Start and Update push a configured pitch onto each AudioSource
 * under an enemy, inactive children included. GetPitch picks an EnemyPitchSettings entry by the
 * enemy's runtime type name. Unmapped types, or entries left at -1, return -1, and the audio is
 * then left alone. Because the Update postfix runs every frame, any source whose pitch drifts from
 * the configured value, or that appears later, is set back on the next frame.
 */
using HarmonyLib;
using UnityEngine;

namespace EnemyPitchPatch
{
    [HarmonyPatch]
    public static class EnemyPitchPatch
    {
        [HarmonyPatch(typeof(EnemyAI), "Start")]
        [HarmonyPostfix]
        private static void EnemyStartPostfix(EnemyAI __instance)
        {
            // Applies the pitch as soon as the enemy has run Start, so the first sounds it plays
            // already use it.
            ApplyPitch(__instance);
        }

        [HarmonyPatch(typeof(EnemyAI), "Update")]
        [HarmonyPostfix]
        private static void EnemyUpdatePostfix(EnemyAI __instance)
        {
            // Re-applies every frame, which catches AudioSources added or re-pitched after Start.
            ApplyPitch(__instance);
        }

        private static void ApplyPitch(EnemyAI enemy)
        {
            if (enemy == null)
            {
                return;
            }

            float pitch = GetPitch(enemy);

            // Only exactly -1 means "keep the game's pitch"; any other value, even another
            // negative, is written to the sources as it is.
            if (pitch == -1f)
            {
                return;
            }

            // Passing true includes inactive child objects, so sources that are enabled later
            // already carry the pitch.
            foreach (AudioSource source in enemy.GetComponentsInChildren<AudioSource>(true))
            {
                // Skipping sources already at the target keeps the per-frame pass from rewriting
                // the pitch each time.
                if (source != null && !Mathf.Approximately(source.pitch, pitch))
                {
                    source.pitch = pitch;
                }
            }
        }

        private static float GetPitch(EnemyAI enemy)
        {
            // Matches the concrete runtime type name, so "SandSpiderAI" and "SpiderAI" both read
            // Spider, while a type name not listed here returns -1.
            return enemy.GetType().Name switch
            {
                "HoarderBugAI" => EnemyPitchSettings.HoarderBug.Value,
                "FlowermanAI" => EnemyPitchSettings.Bracken.Value,
                "SpringManAI" => EnemyPitchSettings.CoilHead.Value,
                "JesterAI" => EnemyPitchSettings.Jester.Value,
                "GirlAI" => EnemyPitchSettings.GhostGirl.Value,
                "MaskedPlayerEnemy" => EnemyPitchSettings.Masked.Value,
                "ClaySurgeonAI" => EnemyPitchSettings.Barber.Value,
                "NutcrackerEnemyAI" => EnemyPitchSettings.Nutcracker.Value,
                "CrawlerAI" => EnemyPitchSettings.Thumper.Value,
                "SandSpiderAI" => EnemyPitchSettings.Spider.Value,
                "SpiderAI" => EnemyPitchSettings.Spider.Value,
                "CentipedeAI" => EnemyPitchSettings.SnareFlea.Value,
                "ForestGiantAI" => EnemyPitchSettings.ForestKeeper.Value,
                "MouthDogAI" => EnemyPitchSettings.EyelessDog.Value,
                "BaboonBirdAI" => EnemyPitchSettings.BaboonHawk.Value,
                "BushWolfEnemy" => EnemyPitchSettings.KidnapperFox.Value,
                "ButlerEnemyAI" => EnemyPitchSettings.Butler.Value,
                "DoublewingAI" => EnemyPitchSettings.TulipSnake.Value,
                "DocileLocustBeesAI" => EnemyPitchSettings.Locusts.Value,
                _ => -1f
            };
        }
    }
}
