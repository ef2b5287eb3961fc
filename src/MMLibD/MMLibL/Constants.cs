/*
 * Supplies shared logging settings: a version string, the working directory, the log extension and
 * retention count.
 */
namespace MMLibL
{
	public static class Constants
	{
		public const string mmLibLVersion = "2024.0.1.0";
		public static string projectPath = System.IO.Directory.GetCurrentDirectory();
		public static string logExt = ".log";
		public static int    logFileCountLimit = 20;
	}
}
