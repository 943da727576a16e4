/*
 * Checks that pitch settings from the Enemy Pitch section reach every audio source under an enemy,
 * including one on an inactive child, and that Update puts the pitch back after the game changes
 * it, while -1 or an enemy type with no entry leaves pitch at 1.
 */
using UnityEngine;
using Xunit;

namespace EnemyPitchPatch.Tests
{
    public class EnemyPitchPatchTests : PluginTest
    {
        [Fact]
        public void StartSetsTheTypesPitchOnEverySourceUnderTheEnemy()
        {
            Load("[Enemy Pitch]", "Jester = 1.5");
            JesterAI jester = Game.Spawn<JesterAI>();

            jester.Start();

            // Passing true also walks the inactive child, so both sources that Spawn creates are
            // found.
            AudioSource[] sources = jester.GetComponentsInChildren<AudioSource>(true);
            Assert.Equal(2, sources.Length);
            Assert.All(sources, source => Assert.Equal(1.5f, source.pitch));
        }

        [Fact]
        public void MinusOneAndUnlistedTypesKeepThePitchAndUpdateSetsItAgain()
        {
            Load("[Enemy Pitch]", "Jester = 1.5", "Barber = -1");
            EnemyAI plain = Game.Spawn<EnemyAI>();
            ClaySurgeonAI barber = Game.Spawn<ClaySurgeonAI>();
            JesterAI jester = Game.Spawn<JesterAI>();

            plain.Start();
            barber.Start();
            jester.Start();
            // With false the inactive child is skipped, so index 0 is the enemy's own source.
            AudioSource source = jester.GetComponentsInChildren<AudioSource>(false)[0];
            source.pitch = 1f;
            jester.Update();

            Assert.Equal(1f, plain.GetComponentsInChildren<AudioSource>(false)[0].pitch);
            Assert.Equal(1f, barber.GetComponentsInChildren<AudioSource>(false)[0].pitch);
            Assert.Equal(1.5f, source.pitch);
        }
    }
}
