/*
 * Runs a logging session through MMLibL, logging each argument as an activity and exit code 0,
 * then prints the log file path.
 */
namespace Example
{
	using System;
	using MMLibL;

	public static class Program
	{
		public static void Main(string[] args)
		{
			LogToFile.LogStart();
			foreach (string arg in args)
			{
				LogToFile.LogActivity(arg);
			}
			LogToFile.LogEnd(0);
			Console.WriteLine(Variables.logFile);
		}
	}
}
