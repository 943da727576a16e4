/*
 * Loads the plug-in with an empty settings file, then checks the file it writes back. It also
 * checks that the patches come and go with the plug-in object, and that an edited value is read on
 * the next load.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HarmonyLib;
using Xunit;

namespace EnemyPitchPatch.Tests
{
    public class PluginTests : PluginTest
    {
        [Fact]
        public void LoadWritesEverySettingReadsEditedValuesAndUnpatchesOnDestroy()
        {
            Load();

            string section = null;
            List<string> defaults = new List<string>();

            foreach (string line in File.ReadAllLines(ConfigPath))
            {
                if (line.StartsWith('['))
                {
                    section = line;
                }
                else if (line.EndsWith(" = -1"))
                {
                    defaults.Add(section);
                }
            }

            // Every default is -1, and the counts are grouped by section header in the order each
            // section first appears in the file.
            Assert.Equal(
                new[] { ("[Enemy Pitch]", 21), ("[Enemy Timers]", 2), ("[Masked Infection]", 3) },
                defaults.GroupBy(name => name).Select(group => (group.Key, group.Count()))
            );
            Assert.True(Harmony.HasAnyPatches("sybedor.enemypitchpatch"));

            Dispose();
            Assert.False(Harmony.HasAnyPatches("sybedor.enemypitchpatch"));

            // The written file is fed back with the step interval edited, and binding writes the
            // file again, keeping the new value.
            Load(
                File.ReadAllLines(ConfigPath)
                    .Select(line => line.Replace("StepInterval = -1", "StepInterval = 0.5"))
                    .ToArray()
            );

            Assert.Equal(0.5f, EnemyPitchSettings.BarberStepInterval.Value);
            Assert.Contains("BarberStepInterval = 0.5", File.ReadAllLines(ConfigPath));
        }
    }
}
