/*
 * Registers or unregisters a project working copy in a per-user recent-projects list, driven by
 * three command-line arguments: an operation letter, a working-copy path and a project GUID. The
 * list lives in RecentProjects.xml under the roaming application-data folder and is loaded, edited
 * and saved again on each run. Adding also copies the working copy's ProjectInfo.aph into the
 * ProjectInfos folder as "<guid>.xml", and removing deletes that copy. The outcome is reported
 * only through the process exit code.
 */
using System;
using System.IO;

using Elravo.Utils;

using Elravo.Utils.Qml;

namespace DemoProjectInstallHelper
{
    public class Program
    {
        private const string ProjectInfoName = @"ProjectInfo.aph";
        private const string RecentProjectsName = @"RecentProjects.xml";
        private const string ProjectInfosFolderName = @"ProjectInfos\";

        /// <summary>
        /// Creates the folder on every call (a no-op if it already exists), so callers can write
        /// into it straight away.
        /// </summary>
        private static string GetRecentPath()
        {
            string path = Environment.GetEnvironmentVariable("appdata") + @"\Nevigo\Elravo\LocalUser\";
            Directory.CreateDirectory(path);
            return path;
        }

        private static string GetRecentFolderPath()
        {
            string path = GetRecentPath() + ProjectInfosFolderName;
            Directory.CreateDirectory(path);
            return path;
        }

        private static QmlDocument LoadRecentXml()
        {
            string path = GetRecentPath() + RecentProjectsName;
            // A missing list file yields an empty document with a "WorkingCopyList" root, so the
            // first add creates the file.
            return File.Exists(path) ? QmlDocument.CreateFromFile(path) : new QmlDocument("WorkingCopyList");
        }

        private static void SaveRecentXml(QmlDocument aDocument)
        {
            string path = GetRecentPath() + RecentProjectsName;
            aDocument.WriteXmlDeclaration = true;
            aDocument.SaveToFile(path, new QmlWriteSettings { IndentionMode = IndentionMode.Simple });
        }

        private static void AddProjectToRecentList( string aWorkingCopyPath, string aProjectGuid)
        {
            QmlDocument doc = LoadRecentXml();

            QmlElementNode rootNode = doc.DocumentElement;
            QmlNodeList projectNodes = rootNode.SelectNodes(@"Project");
            bool onlyUpdate = false;
            for (int i = 0; i < projectNodes.Count; i++)
            {
                QmlElementNode node = projectNodes[ i ];
                // The GUID is matched case-insensitively, so an existing entry only has its Path
                // updated and no duplicate is added.
                if (String.Compare(aProjectGuid, node.Attributes[@"Id"], true) == 0)
                {
                    onlyUpdate = true;
                    node.Attributes[@"Path"] = aWorkingCopyPath;
                    break;
                }
            }
            if (!onlyUpdate)
            {
                QmlElementNode projectNode = new QmlElementNode(@"Project");
                projectNode.Attributes[@"Id"] = aProjectGuid;
                projectNode.Attributes[@"Path"] = aWorkingCopyPath;
                rootNode.Nodes.Add(projectNode);
            }

            SaveRecentXml(doc);

            // The working-copy path is joined to the file name directly, so it must end with a
            // separator; the copy overwrites any earlier one.
            File.Copy(aWorkingCopyPath + ProjectInfoName, String.Format(@"{0}{1}.xml", GetRecentFolderPath(), aProjectGuid), true);
        }

        private static void RemoveProjectFromRecentList(string aWorkingCopyPath, string aProjectGuid)
        {
            QmlDocument doc = LoadRecentXml();

            QmlElementNode rootNode = doc.DocumentElement;
            QmlNodeList projectNodes = rootNode.SelectNodes(@"Project");
            for (int i = 0; i < projectNodes.Count; i++)
            {
                QmlElementNode node = projectNodes[ i ];
                // An entry is removed only when both Path and Id match, ignoring case.
                if (String.Compare(aWorkingCopyPath, node.Attributes[@"Path"], true) == 0 &&
                    String.Compare(aProjectGuid, node.Attributes[@"Id"], true) == 0)
                {
                    rootNode.Nodes.Remove(node);
                    break;
                }
            }

            // The list is saved and the info copy deleted even when no entry matched.
            SaveRecentXml(doc);

            File.Delete(String.Format(@"{0}{1}.xml", GetRecentFolderPath(), aProjectGuid));
        }

        private static void Main(string[] args)
        {
			// Exit codes: 0 success, 1 unknown operation, 2 any exception (including an empty
			// first argument), 3 wrong argument count.
			if ( args.Length == 3 )
			{
                try
                {
                    // Only the first letter counts, so "add" and "A" both select the add branch.
                    char operation = args[ 0 ].ToLower()[ 0 ];
                    switch (operation)
                    {
                        case 'a':
                            AddProjectToRecentList( Elravo.Utils.StaticUtils.FileUtils.CleanPath( args[ 1 ] ), args[ 2 ].ToLower() );
                            break;

                        case 'r':
                            RemoveProjectFromRecentList( Elravo.Utils.StaticUtils.FileUtils.CleanPath( args[ 1 ] ), args[ 2 ].ToLower() );
                            break;

                        default:
                            // Exit ends the process here, so the success exit below is never
                            // reached for an unknown operation.
                            Environment.Exit(1);
                            break;
                    }

                    Environment.Exit(0);
                }
                catch
                {
                    Environment.Exit(2);
                }
			}
			Environment.Exit(3);
        }
    }
}
