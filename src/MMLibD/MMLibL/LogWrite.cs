/*
 * Appends timestamped messages to a per-session log file, but only when MMLibD reports a Windows
 * client. The first write resolves the log folder, builds the file name from the session start
 * time and prunes older logs. Consecutive identical messages are dropped by comparing against the
 * shared lastMessage. LogToFile is the public entry point; it creates a new LogWrite per call,
 * since all state lives in the static Variables class.
 */
namespace MMLibL
{
	using System;
	using System.IO;
	using System.Reflection;
	using MMLibD;

	internal class LogWrite
	{
		private const string myClass = "LogWrite";
		internal void Write(string inMessage)
		{
			// Non-Windows clients get no logging, not even folder setup.
			if (! MMLibD.Variables.clientIsWindowsApp)
			{
				return;
			}

			// Setup runs while logPath is empty; a failure before logPath is assigned leaves it
			// empty, so the next call retries.
			if(Variables.logPath == "")
			{
				if(InitialSetup() == false)
				{
					return;
				}
			}

			// Only the immediately preceding message is compared, so a repeat after any other
			// message is still written.
			if(Variables.lastMessage == inMessage)
			{
				return;
			}

			Variables.lastMessage = inMessage;
			string message = DateTime.Now.ToString() + " - " + inMessage;
			// Blank or single-space input becomes a bare space line with no timestamp, which
			// LogStart and LogEnd use as separators.
			if (inMessage == "" || inMessage == " ")
			{
				message = " ";
			}
			LogToFlatFile(message);
		}

		internal void LogToFlatFile(string message)
		{
			// Exceptions from opening or writing are discarded, so a failed write is silently
			// lost.
			try
			{
				using (StreamWriter w = File.AppendText(Variables.logFile))
				{
					w.WriteLine(message);
					w.Flush();
					w.Close();
				}
			}
			catch(Exception)
			{
			}
		}

		internal bool InitialSetup()
		{
			// This is a test for logging to path below $ProgramFiles or $ProgramFilesX86.
			// If so, then change log path to a Log folder under $Common\ApplicationData$.

			try
			{
				string test, executablePath;

				bool exeIsBelowProgramFiles = false;
				executablePath = Path.GetDirectoryName( Assembly.GetEntryAssembly().Location);

				test = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				// Prefix test on the raw path string; the exe path must be strictly longer, so the
				// folder itself does not match.
				if (test != "" && executablePath.Length > test.Length && executablePath.Substring(0, test.Length) == test)
				{
					exeIsBelowProgramFiles = true;
				}
				test = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
				if (test != "" && executablePath.Length > test.Length && executablePath.Substring(0, test.Length) == test)
				{
					exeIsBelowProgramFiles = true;
				}

				if(exeIsBelowProgramFiles)
				{
					Variables.logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ManyMind", "Log");
				}
				else
				{
					Variables.logPath = Path.Combine(executablePath, "Log");
				}

				if( ! Directory.Exists(Variables.logPath))
				{
					Directory.CreateDirectory(Variables.logPath);
				}
				// Trailing separator is needed because logFile is built by plain concatenation
				// below.
				Variables.logPath += Path.DirectorySeparatorChar;
				if(MMLibD.Variables.runSession == MMLibD.Constants.emptyDate)
				{
					MMLibD.Variables.runSession = DateTime.UtcNow;
				}
				Variables.logFile = Variables.logPath + Variables.executableKeyword + MMLibD.Variables.runSession.ToString("-yyyyMMdd-HHmmss") + Constants.logExt;

				string searchGlob = Variables.executableKeyword + "*" + Constants.logExt;
				string[] fileList = Directory.GetFiles(Variables.logPath, searchGlob);
				// The -yyyyMMdd-HHmmss stamp sorts lexically in time order, so sort plus reverse
				// puts the newest file first.
				Array.Sort(fileList);
				Array.Reverse(fileList);

				if (fileList.Length < Constants.logFileCountLimit)
				{
					return true;
				}

				// With a limit of 20, indexes 19 onward are deleted, leaving 19 old files plus the
				// current one created on first append.
				for(int i = Constants.logFileCountLimit - 1; i < fileList.Length; i++)
				{
					File.Delete(fileList[i]);
				}

				return true;
			}
			catch(Exception)
			{
				// Any path or I/O failure makes Write skip this message.
				return false;
			}
		}
	}

	public static class LogToFile
	{
		public static void LogActivity(string message)
		{
			LogWrite write = new LogWrite();
			write.Write(message);
		}

		public static void LogStart()
		{
			LogWrite write = new LogWrite();
			write.Write("# # # # # Start Session: " + MMLibD.Variables.runSession.ToString());
			write.Write(" ");
			write.Write("Hello (բարեւ, bonjour, hola, ciao, namaste, 你好) from " + MMLibD.Constants.softwarePublisherName);
			write.Write(" ");
		}

		public static void LogEnd(int exitCode)
		{
			LogWrite write = new LogWrite();
			write.Write(" ");
			write.Write("Goodbye (ցտեսություն, au revoir, adiós, arrivederci, अलविदा, 再见)");
			write.Write(" ");
			write.Write("Exit code = " + exitCode.ToString());
			write.Write("# # # # # End Session: " + MMLibD.Variables.runSession.ToString());
			write.Write(" ");
		}
	}
}
