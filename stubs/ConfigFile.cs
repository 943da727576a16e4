// Stand-in for the plug-in loader's settings file (BepInEx.Configuration): a real file that users
// edit, with only the members that the plug-in calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string path;
        private readonly Dictionary<(string Section, string Key), string> stored = new();
        private readonly List<(string Section, string Key, string Description, string Value)> bound = new();

        public ConfigFile(string path)
        {
            this.path = path;

            if (!File.Exists(path))
            {
                return;
            }

            string section = "";

            foreach (string line in File.ReadAllLines(path).Select(line => line.Trim()))
            {
                int equals = line.IndexOf('=');

                if (line.StartsWith('[') && line.EndsWith(']'))
                {
                    section = line[1..^1];
                }
                else if (!line.StartsWith('#') && equals > 0)
                {
                    stored[(section, line[..equals].Trim())] = line[(equals + 1)..].Trim();
                }
            }
        }

        /// <summary>
        /// Returns the value stored for the section and key, else the default, and writes the file
        /// again so that every bound entry stands in it.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            T value = stored.TryGetValue((section, key), out string text)
                ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
                : defaultValue;

            bound.Add((section, key, description, Convert.ToString(value, CultureInfo.InvariantCulture)));
            Save();
            return new ConfigEntry<T>(value);
        }

        private void Save()
        {
            StringBuilder text = new StringBuilder();

            foreach (IGrouping<string, (string Section, string Key, string Description, string Value)> group in bound.GroupBy(entry => entry.Section))
            {
                text.AppendLine($"[{group.Key}]").AppendLine();

                foreach ((string _, string key, string description, string value) in group)
                {
                    text.AppendLine($"## {description}").AppendLine($"{key} = {value}").AppendLine();
                }
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text.ToString());
        }
    }

    public class ConfigEntry<T>
    {
        public ConfigEntry(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
