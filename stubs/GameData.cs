// Stand-in for GTFO's GameData: two datablock types read from MTFO's GameDataPath, and GameDataInit.
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using MTFO.Managers;
using UnhollowerRuntimeLib;

namespace GameData
{
	public class GameDataBlockBase<T>
	{
		public static string GetFileContents() => File.ReadAllText(Path.Combine(ConfigManager.GameDataPath, $"GameData_{typeof(T).Name}_bin.json"));
	}

	public class ItemDataBlock : GameDataBlockBase<ItemDataBlock> { }

	public class RundownDataBlock : GameDataBlockBase<RundownDataBlock> { }

	public static class GameDataInit
	{
		public static List<Il2CppSystem.Type> m_allDataBlockTypes;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Initialize()
		{
			// Lists only two datablock types, while the game registers many datablock types here.
			m_allDataBlockTypes = new List<Il2CppSystem.Type> { Il2CppType.Of<ItemDataBlock>(), Il2CppType.Of<RundownDataBlock>() };
		}
	}
}
