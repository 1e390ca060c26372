/*
 * Runs the install helper in a child dotnet process against a fresh temporary appdata folder. The
 * tests check its exit codes, RecentProjects.xml and the per-id .xml files, using FindFile and
 * ReadProjects to read back what it wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using Elravo.Utils.Qml;
using Xunit;

namespace Elravo.Tests
{
	public class ProgramTests
	{
		private static String NewFolder()
		{
			// Ends with a separator so the folder equals the Path values the tests expect back.
			return Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;
		}

		// Main ends in Environment.Exit, so the program runs as a child process.
		private static int Run(String aAppData, params String[] aArgs)
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet");
			info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "DemoProjectInstallHelper.dll"));
			foreach (String arg in aArgs)
				info.ArgumentList.Add(arg);
			info.Environment["appdata"] = aAppData;

			using (Process process = Process.Start(info))
			{
				process.WaitForExit();
				return process.ExitCode;
			}
		}

		// On Linux the program's backslash path parts end up in file names, so files are found by their ending.
		private static String FindFile(String aAppData, String aEnding)
		{
			String[] files = Directory.GetFiles(aAppData, "*" + aEnding, SearchOption.AllDirectories);
			// Zero matches and several matches both give null.
			return (files.Length == 1) ? files[0] : null;
		}

		private static QmlNodeList ReadProjects(String aAppData)
		{
			QmlDocument document = QmlDocument.CreateFromFile(FindFile(aAppData, "RecentProjects.xml"));
			Assert.Equal("WorkingCopyList", document.DocumentElement.Name);
			return document.DocumentElement.SelectNodes("Project");
		}

		[Fact]
		public void AddUpdatesAndRemovesEntries()
		{
			String appData = NewFolder();
			String first = NewFolder();
			String second = NewFolder();
			File.WriteAllText(first + "ProjectInfo.aph", "first");
			File.WriteAllText(second + "ProjectInfo.aph", "second");

			// Ids are passed in mixed case, and the asserts below expect them stored in lower
			// case.
			Assert.Equal(0, Run(appData, "a", first.TrimEnd(Path.DirectorySeparatorChar), "GUID-A"));
			Assert.Equal(0, Run(appData, "a", second, "guid-b"));
			// Reuses the first id with a new path, so the entry should keep its place and take the
			// new path and contents.
			Assert.Equal(0, Run(appData, "Add", second, "Guid-A"));

			Assert.StartsWith("<?xml", File.ReadAllText(FindFile(appData, "RecentProjects.xml")));
			QmlNodeList projects = ReadProjects(appData);
			Assert.Equal(2, projects.Count);
			Assert.Equal("guid-a", projects[0].Attributes["Id"]);
			Assert.Equal(second, projects[0].Attributes["Path"]);
			Assert.Equal("second", File.ReadAllText(FindFile(appData, "guid-a.xml")));

			// The upper-cased path and id must still remove the entry and its guid-a.xml.
			Assert.Equal(0, Run(appData, "R", second.ToUpper(), "GUID-A"));

			projects = ReadProjects(appData);
			Assert.Equal("guid-b", Assert.Single(projects).Attributes["Id"]);
			Assert.Null(FindFile(appData, "guid-a.xml"));
			Assert.NotNull(FindFile(appData, "guid-b.xml"));
		}

		[Fact]
		public void ExitCodesTellUnknownOperationExceptionAndArgumentCount()
		{
			String appData = NewFolder();
			String withoutInfo = NewFolder();

			// Expected codes are 1 for the unknown operation x, 3 for a missing argument, and 2
			// for the empty operation and for a folder lacking ProjectInfo.aph.
			Assert.Equal(1, Run(appData, "x", withoutInfo, "guid"));
			Assert.Equal(3, Run(appData, "a", withoutInfo));
			Assert.Equal(2, Run(appData, "", withoutInfo, "guid"));
			Assert.Equal(2, Run(appData, "a", withoutInfo, "guid"));
			// The failed add still leaves its project entry behind.
			Assert.Equal(withoutInfo, Assert.Single(ReadProjects(appData)).Attributes["Path"]);
		}
	}
}
