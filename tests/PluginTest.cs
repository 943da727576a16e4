using System;
using System.IO;
using UnityEngine;
using Xunit;

// Patches and settings are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EnemyPitchPatch.Tests
{
    /// <summary>
    /// Loads the plug-in as the loader does, after writing the given lines into its settings file,
    /// and destroys it after each test.
    /// </summary>
    public abstract class PluginTest : IDisposable
    {
        protected const string ConfigPath = "BepInEx/config/sybedor.enemypitchpatch.cfg";

        private GameObject pluginObject;

        protected void Load(params string[] settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllLines(ConfigPath, settings);
            pluginObject = new GameObject();
            pluginObject.AddComponent<Plugin>();
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(pluginObject);
        }
    }
}
