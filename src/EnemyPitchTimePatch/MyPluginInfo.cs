namespace EnemyPitchTimePatch
{
    /// <summary>
    /// Constants for a separate plugin identity, used nowhere in this plug-in.
    /// </summary>
    public static class MyPluginInfo
    {
        public const string PLUGIN_GUID = "EnemyPitchTimePatch";
        public const string PLUGIN_NAME = "Clay Surgeon Patch";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
