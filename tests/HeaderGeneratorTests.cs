/*
 * Runs the plugin against temporary GameData folders and checks the header files it writes under
 * Headers. MakeGameData points MTFO's path at a new folder and writes Item and Rundown datablock
 * files, each holding two blocks with the same awkward name. The first test checks the escaped and
 * de-duplicated constants after Load and then Initialize. The second test checks that a type with
 * no datablock file is logged as an error while the types after it still get a header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;
using MTFO.Managers;
using UnhollowerRuntimeLib;
using Xunit;

namespace GDHeaderGenerator.Tests
{
	public class HeaderGeneratorTests
	{
		private static string MakeGameData()
		{
			ConfigManager.GameDataPath = Directory.CreateTempSubdirectory().FullName;
			foreach (string type in new[] { "Item", "Rundown" })
				File.WriteAllText(Path.Combine(ConfigManager.GameDataPath, $"GameData_{type}DataBlock_bin.json"), "{\"Blocks\":[{\"name\":\"1-b, 'c.(d)\",\"persistentID\":7},{\"name\":\"1-b, 'c.(d)\",\"persistentID\":8}]}");
			return Path.Combine(ConfigManager.GameDataPath, "Headers");
		}

		[Fact]
		public void InitializeWritesAHeaderPerDataBlockType()
		{
			string headers = MakeGameData();
			new GDHeaderGenerator().Load();
			// Load runs first, and the headers are read right after Initialize with no other call
			// in between.
			GameDataInit.Initialize();

			string item = File.ReadAllText(Path.Combine(headers, "GameData_ItemDataBlock_header.cs"));
			Assert.Contains("public class Item" + Environment.NewLine, item);
			// In "1-b, 'c.(d)", every character that is not a letter or digit becomes an
			// underscore, and the leading digit gets one more underscore in front, giving
			// _1_b___c__d_.
			Assert.Contains("public const uint _1_b___c__d_ = 7U;", item);
			// The second block has the same name, so its constant is suffixed with its
			// persistentID, 8.
			Assert.Contains("public const uint _1_b___c__d__8 = 8U;", item);
			Assert.True(File.Exists(Path.Combine(headers, "GameData_RundownDataBlock_header.cs")));
		}

		[Fact]
		public void TypeWithoutFileContentsIsReportedAndTheRestGoOn()
		{
			string headers = MakeGameData();
			StringWriter console = new StringWriter();
			Console.SetOut(console);
			// The list is set by hand so that string, which has no datablock file, comes before
			// ItemDataBlock. This checks that the failure does not stop the types after it.
			GameDataInit.m_allDataBlockTypes = new List<Il2CppSystem.Type> { Il2CppType.Of<string>(), Il2CppType.Of<ItemDataBlock>() };
			GDHeaderGenerator.OnStartGame();

			Assert.Contains("[Error:GDHeaderGenerator] Failed to grab data blocks from String", console.ToString());
			Assert.True(File.Exists(Path.Combine(headers, "GameData_ItemDataBlock_header.cs")));
		}
	}
}
