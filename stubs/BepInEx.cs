// Stand-ins for the BepInEx mod loader and the Unity engine: only what the plugin uses.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string GUID;

        public BepInPlugin(string guid, string name, string version)
        {
            GUID = guid;
        }
    }

    public class ManualLogSource
    {
        public void LogInfo(object data)
        {
            Console.WriteLine(data);
        }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected ManualLogSource Logger = new ManualLogSource();
        protected Configuration.ConfigFile Config = new Configuration.ConfigFile();

        protected BaseUnityPlugin()
        {
            string guid = GetType().GetCustomAttribute<BepInPlugin>().GUID;
            Config.path = "BepInEx/config/" + guid + ".cfg";
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>
    {
        public T Value;
    }

    public class ConfigFile
    {
        public string path;

        /// <summary>
        /// This stub ignores the section and description, matches the key in any section and lets
        /// the last match win. Real BepInEx reads each key within its own section.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string info)
        {
            ConfigEntry<T> entry = new ConfigEntry<T>();
            entry.Value = defaultValue;
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string[] parts = line.Split('=', 2);
                if (parts.Length == 2 && parts[0].Trim() == key)
                {
                    entry.Value = (T)Convert.ChangeType(parts[1].Trim(), typeof(T));
                }
            }
            return entry;
        }
    }
}
