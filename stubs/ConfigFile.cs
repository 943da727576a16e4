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
        private readonly OrderedDictionary<string, StringBuilder> sections = new();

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
        public ConfigEntry<T> Bind<T>(
            string section,
            string key,
            T defaultValue,
            string description
        )
        {
            T value = stored.TryGetValue((section, key), out string text)
                ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
                : defaultValue;

            if (!sections.TryGetValue(section, out StringBuilder entries))
            {
                entries = new StringBuilder();
                sections.Add(section, entries);
            }

            entries
                .AppendLine($"## {description}")
                .AppendLine($"{key} = {Convert.ToString(value, CultureInfo.InvariantCulture)}")
                .AppendLine();

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, sections.Select(pair => $"[{pair.Key}]\n\n{pair.Value}"));
            return new ConfigEntry<T>(value);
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
