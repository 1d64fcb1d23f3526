using BepInEx;
using BepInEx.IL2CPP;
using GameData;
using HarmonyLib;
using Il2CppSystem.Reflection;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using UnhollowerRuntimeLib;
using GDHeaderGenerator.Utils;
using MTFO.Managers;

namespace GDHeaderGenerator
{
	//Do note that you do need MTFO
	[BepInDependency("com.dak.MTFO", BepInDependency.DependencyFlags.HardDependency)]
	[BepInPlugin("com.Caldatra.HEADERS", "GDHeaderGenerator", "0.0.1")]
	public class GDHeaderGenerator : BasePlugin
	{
		/// <summary>
		/// path to where the headers are stored
		/// </summary>
		private static string m_headerPath;

		/// <summary>
		/// Generates the header files for the games data blocks
		/// </summary>
		public static void GenerateHeaderFiles()
		{
			foreach (Il2CppSystem.Type blockType in GameDataInit.m_allDataBlockTypes)
			{
				// GetFileContents is looked up on the base type and invoked with no instance, as a
				// static method.
				MethodInfo method = blockType.BaseType.GetMethod("GetFileContents");
				if (method != null)
				{
					Il2CppSystem.Object contents = method.Invoke(null, null);
					if (contents.GetIl2CppType().Equals(Il2CppType.Of<string>()))
						GenerateHeaderFile(contents.ToString(), blockType.Name, false);
					
					else
						GDLogger.Error($"failed to invoke il2cpp method from {blockType.Name}");
				}
				else
					GDLogger.Error($"Failed to grab data blocks from {blockType.Name}");
			}
		}

		/// <summary>
		/// Generates a headerfile using the datablock file provided
		/// </summary>
		/// <param name = "datablockContents">File path to the datablocks at MTFO path</param>
		/// <param name = "blockTypeName">BlockType Name (ex. BoosterEffectCompletionChance)</param>
		/// <param name = "useNames">The headers search for the matching item id block for the item type in header</param>
		public static void GenerateHeaderFile(string datablockContents, string blockTypeName, bool useNames = false)
		{
			PlainWrapper wrapper = JsonConvert.DeserializeObject<PlainWrapper>(datablockContents);
			var headerName = $"GameData_{blockTypeName}_header.cs";
			GDLogger.Message($"Generating headerFile : {headerName}");

			StringBuilder header = new StringBuilder();
			header.AppendLine("namespace AllGameData");
			header.AppendLine("{");
			header.AppendLine("\tpublic partial class GD");
			header.AppendLine("\t{");
			// The nested class drops "GameData." and "DataBlock", so "ItemDataBlock" becomes class
			// "Item".
			header.AppendLine($"\t\t public class {blockTypeName.Replace("GameData.", "").Replace("DataBlock", "")}");
			header.AppendLine("\t\t {");

			var names = new System.Collections.Generic.HashSet<string>();
			for (int i = 0; i < wrapper.Blocks.Count; i++)
			{
				var name = wrapper.Blocks[i].name;
				//Change invalid chars to _
				foreach (char c in Path.GetInvalidFileNameChars())
					name = name.Replace(c, '_');

				//Replace certain chars that aren't in Path.GetInvalidFileNameChars that would be bad for writing files with those chars
				name = name.Replace('-', '_');
				name = name.Replace(' ', '_');
				name = name.Replace(',', '_');
				name = name.Replace('\'', '_');
				//Other chars that can't be in a name become _, and _ goes before a leading digit or for an empty name
				name = System.Text.RegularExpressions.Regex.Replace(name, @"^(?=\d)|^$|\W", "_");
				// Duplicate names get "_" plus the block's persistentID appended until unique, so
				// a second block "Gun" with ID 12 becomes "Gun_12".
				while (!names.Add(name))
					name += $"_{wrapper.Blocks[i].persistentID}";

				// The U suffix keeps the literal typed as uint, matching persistentID.
				header.AppendLine($"\t\t\tpublic const uint {name} = {wrapper.Blocks[i].persistentID}U;");
			}
			header.AppendLine("\t\t}");
			header.AppendLine("\t}");
			header.AppendLine("}");

			// An existing header of the same name is overwritten.
			File.WriteAllText(Path.Combine(m_headerPath, headerName), header.ToString());
		}

		/// <summary>
		/// Once the game fully loads, start the asset generation
		/// </summary>
		public static void OnStartGame()
		{
			// m_headerPath must be set here before GenerateHeaderFiles, because every
			// GenerateHeaderFile call writes into it.
			m_headerPath = Path.Combine(ConfigManager.GameDataPath, "Headers");

			if (!Directory.Exists(m_headerPath))
				Directory.CreateDirectory(m_headerPath);

			GenerateHeaderFiles();
			GDLogger.Message($"All GameDataBlock headers have been generated. Go here to check it out : {m_headerPath}");
		}

		/// <summary>
		/// Sets up the harmony patches
		/// </summary>
		public override void Load()
		{
			var harmony = new Harmony("GD_HEADERS");

			System.Reflection.MethodInfo original = typeof(GameDataInit).GetMethod("Initialize");
			System.Reflection.MethodInfo postfix = typeof(GDHeaderGenerator).GetMethod(nameof(OnStartGame));
			// Runs OnStartGame as a postfix of GameDataInit.Initialize, so the data block types
			// and their contents are loaded before headers are built.
			harmony.Patch(original, null, new HarmonyMethod(postfix));

			harmony.PatchAll();
		}
	}

	/// <summary>
	/// Only name and persistentID are read from each block.
	/// </summary>
	public class PlainDataBlock
	{
		public string name;
		public uint persistentID;
	}

	public class PlainWrapper
	{
		public System.Collections.Generic.List<PlainDataBlock> Blocks;
	}
}
