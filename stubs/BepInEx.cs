// Stand-in for BepInEx (IL2CPP): the plugin attributes, BasePlugin and a console log source.
using System;

namespace BepInEx
{
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string guid, string name, string version) { }
	}

	public class BepInDependency : Attribute
	{
		public enum DependencyFlags { HardDependency }

		public BepInDependency(string guid, DependencyFlags flags) { }
	}
}

namespace BepInEx.IL2CPP
{
	public abstract class BasePlugin
	{
		public abstract void Load();
	}
}

namespace BepInEx.Logging
{
	public static class Logger
	{
		public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
	}

	public class ManualLogSource
	{
		private readonly string m_sourceName;

		public ManualLogSource(string sourceName) => m_sourceName = sourceName;

		public void LogMessage(object data) => Log("Message", data);

		public void LogError(object data) => Log("Error", data);

		/// <summary>
		/// Writes straight to the console with the level and source name in brackets, while BepInEx
		/// passes each entry to its registered log listeners.
		/// </summary>
		private void Log(string level, object data) => Console.WriteLine($"[{level}:{m_sourceName}] {data}");
	}
}
