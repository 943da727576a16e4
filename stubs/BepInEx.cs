// Stand-in for the plug-in loader (BepInEx): only the members that the plug-in calls.
using System;
using System.IO;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
            GUID = guid;
        }

        public string GUID { get; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        /// <summary>
        /// The settings file is named after the plug-in's GUID, under the game's (current) folder.
        /// </summary>
        protected BaseUnityPlugin()
        {
            BepInPlugin info =
                (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
            Config = new ConfigFile(Path.Combine("BepInEx", "config", info.GUID + ".cfg"));
        }

        protected ConfigFile Config { get; }

        protected ManualLogSource Logger { get; } = new ManualLogSource();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogInfo(object data)
        {
            Console.WriteLine(data);
        }
    }
}
