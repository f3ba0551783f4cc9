// Stand-in for BepInEx, the plugin loader: the attributes it reads and what it gives a plugin
// (a logger named after the plugin, a config file). The loading itself is the host's part.
using System;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.Name = Name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency = 1,
        }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            Logger = new Logging.ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
        }

        protected Logging.ManualLogSource Logger { get; }

        public Configuration.ConfigFile Config { get; } = new Configuration.ConfigFile();
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName)
        {
            this.sourceName = sourceName;
        }

        public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");
    }
}
