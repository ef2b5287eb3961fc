/*
 * Exercises MMLibL's static logging: one test checks a session's log lines in order, and the other
 * seeds 25 old logs and checks which ones setup keeps.
 */
namespace MMLibD.Tests
{
	using System.IO;
	using System.Reflection;
	using MMLibL;
	using Xunit;

	// One class, so that the two tests, which share MMLibL's static state, never run at once.
	public class LogToFileTests
	{
		[Fact]
		public void SessionIsLoggedInOrder()
		{
			LogToFile.LogStart();
			LogToFile.LogActivity("one");
			LogToFile.LogActivity("");
			LogToFile.LogActivity("two");
			LogToFile.LogActivity("two");
			// Activity logged while this flag is false must not appear, and the flag is reset
			// before LogEnd so the rest of the session sees the default.
			MMLibD.Variables.clientIsWindowsApp = false;
			LogToFile.LogActivity("hidden");
			MMLibD.Variables.clientIsWindowsApp = true;
			LogToFile.LogEnd(3);

			// The empty and repeated activities add no lines. Blank separator lines must match
			// exactly, while other lines need only contain the fragment.
			string[] expected = { "- # # # # # Start Session: " + MMLibD.Variables.runSession, " ", " from ManyMind", " ", " - one", " ", " - two", " ", " - Goodbye (", " ", " - Exit code = 3", " - # # # # # End Session: " + MMLibD.Variables.runSession, " " };
			string[] lines = File.ReadAllLines(MMLibL.Variables.logFile);
			Assert.Equal(expected.Length, lines.Length);
			for (int i = 0; i < expected.Length; i++)
			{
				if (expected[i] == " ")
				{
					Assert.Equal(" ", lines[i]);
				}
				else
				{
					Assert.Contains(expected[i], lines[i]);
				}
			}
		}

		[Fact]
		public void InitialSetupKeepsTheNewestLogs()
		{
			// The Log folder beside the entry assembly is recreated so that only the seeded files
			// exist.
			string logPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Log");
			if (Directory.Exists(logPath))
			{
				Directory.Delete(logPath, true);
			}
			Directory.CreateDirectory(logPath);
			// Suffixes 10 through 34 give 25 files, 000010 to 000034.
			for (int i = 10; i < 35; i++)
			{
				File.WriteAllText(Path.Combine(logPath, "ManyMind-19990101-0000" + i + ".log"), "");
			}

			Assert.True(new LogWrite().InitialSetup());
			// Nineteen files must remain, with 000015 gone and 000016 and 000034 kept.
			Assert.Equal(19, Directory.GetFiles(logPath, "ManyMind*.log").Length);
			Assert.False(File.Exists(Path.Combine(logPath, "ManyMind-19990101-000015.log")));
			Assert.True(File.Exists(Path.Combine(logPath, "ManyMind-19990101-000016.log")));
			Assert.True(File.Exists(Path.Combine(logPath, "ManyMind-19990101-000034.log")));
		}
	}
}
