/*
 * Shared logging state: file-name prefix, current log file, folder and last message.
 */
namespace MMLibL
{
	public static class Variables
	{
		public static string executableKeyword = "ManyMind";

		internal static string lastMessage = "";
		public static string logFile = "ManyMind.Log";
		internal static string logPath = "";
	}
}
