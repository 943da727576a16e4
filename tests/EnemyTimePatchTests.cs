/*
 * Checks the Enemy Timers settings on a host: JesterWindupTime replaces the Jester's pop-up timer
 * after Start, and BarberStepInterval replaces all three Barber intervals. A negative value keeps
 * the game's numbers, a tiny windup is raised, and a machine that is not the host, or one with no
 * network manager, keeps the game's 30 seconds.
 */
using Xunit;

namespace EnemyPitchPatch.Tests
{
    public class EnemyTimePatchTests : PluginTest
    {
        [Fact]
        public void HostTakesJesterWindupAndBarberStepIntervalFromSettings()
        {
            GameNetworkManager.Instance = new GameNetworkManager { isHostingGame = true };
            Load("[Enemy Timers]", "JesterWindupTime = 2", "BarberStepInterval = 0.5");
            JesterAI jester = Game.Spawn<JesterAI>();
            ClaySurgeonAI barber = Game.Spawn<ClaySurgeonAI>();

            jester.Start();
            // With all three intervals at 0.5, HourChanged computes max(0.5, 0.5 - 0.25) and
            // leaves 0.5.
            barber.HourChanged();

            Assert.Equal(2f, jester.popUpTimer);
            Assert.Equal(
                new[] { 0.5f, 0.5f, 0.5f },
                new[] { barber.currentInterval, barber.startingInterval, barber.endingInterval }
            );
        }

        [Fact]
        public void NegativeKeepsGameValueSmallIsRaisedAndOnlyTheHostChanges()
        {
            GameNetworkManager.Instance = new GameNetworkManager { isHostingGame = true };
            Load("[Enemy Timers]", "JesterWindupTime = 0.05", "BarberStepInterval = -3");
            JesterAI raised = Game.Spawn<JesterAI>();
            ClaySurgeonAI kept = Game.Spawn<ClaySurgeonAI>();
            raised.Start();
            kept.HourChanged();

            // 0.05 is raised to 0.1. The Barber keeps its 2 and 0.5, so one hour takes 2 to
            // max(0.5, 1.75) = 1.75.
            Assert.Equal(0.1f, raised.popUpTimer);
            Assert.Equal(
                new[] { 1.75f, 2f, 0.5f },
                new[] { kept.currentInterval, kept.startingInterval, kept.endingInterval }
            );

            GameNetworkManager.Instance.isHostingGame = false;
            JesterAI joined = Game.Spawn<JesterAI>();
            joined.Start();
            GameNetworkManager.Instance = null;
            JesterAI alone = Game.Spawn<JesterAI>();
            alone.Start();

            Assert.Equal(30f, joined.popUpTimer);
            Assert.Equal(30f, alone.popUpTimer);
        }
    }
}
