// Stand-in for MTFO's ConfigManager: the folder the game's datablocks are read from.
namespace MTFO.Managers
{
	public static class ConfigManager
	{
		public static string GameDataPath;
	}
}
