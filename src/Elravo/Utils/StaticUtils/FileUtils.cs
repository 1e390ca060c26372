using System;
using System.IO;

namespace Elravo.Utils.StaticUtils
{
	public static class FileUtils
	{
		/// <summary>
		/// Trims surrounding white space and ends the path with exactly one directory separator.
		/// </summary>
		public static String CleanPath(String aPath)
		{
			return aPath.Trim().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		}
	}
}
