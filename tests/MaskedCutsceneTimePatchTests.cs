/*
 * Checks that the Masked Infection durations replace, in order, the three waits of killAnimation,
 * which are 0.3, 1.2 and 1.5 seconds in the game.
 */
using Xunit;

namespace EnemyPitchPatch.Tests
{
    public class MaskedCutsceneTimePatchTests : PluginTest
    {
        [Fact]
        public void SetDurationsReplaceTheThreeWaits()
        {
            Load(
                "[Masked Infection]",
                "ApproachDuration = 0.5",
                "GlowDuration = 2",
                "InfectionDuration = 3"
            );

            Assert.Equal(
                new[] { 0.5f, 2f, 3f },
                Game.Run(Game.Spawn<MaskedPlayerEnemy>().killAnimation())
            );
        }

        [Fact]
        public void MinusOneKeepsTheOriginalWaitAndOtherNegativesGiveZero()
        {
            Load(
                "[Masked Infection]",
                "ApproachDuration = -1",
                "GlowDuration = -2",
                "InfectionDuration = -1"
            );

            // -1 keeps the game's 0.3 and 1.5, while -2 turns the 1.2-second glow wait into 0.
            Assert.Equal(
                new[] { 0.3f, 0f, 1.5f },
                Game.Run(Game.Spawn<MaskedPlayerEnemy>().killAnimation())
            );
        }
    }
}
