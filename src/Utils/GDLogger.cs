using BepInEx.Logging;

namespace GDHeaderGenerator.Utils
{
	public static class GDLogger
	{
		/// <summary>
		/// Every line carries the source name GDHeaderGenerator, which the tests match in console
		/// output.
		/// </summary>
		private static readonly ManualLogSource m_logSource = Logger.CreateLogSource("GDHeaderGenerator");

		/// <summary>
		/// Logs a message to the BepInEx console
		/// </summary>
		public static void Message(string message) => m_logSource.LogMessage(message);

		/// <summary>
		/// Logs an error to the BepInEx console
		/// </summary>
		public static void Error(string message) => m_logSource.LogError(message);
	}
}
