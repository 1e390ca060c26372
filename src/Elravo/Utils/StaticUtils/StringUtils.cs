using System;
using System.Text;

namespace Elravo.Utils.StaticUtils
{
	public static class StringUtils
	{
		#region Public Members
			//=========================================================================

			/// <summary>
			/// Writes backslash, CR and LF as \\, \r and \n.
			/// </summary>
			public static String EscapeString(String aValue)
			{
				return aValue.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
			}

			public static String UnescapeString(String aValue)
			{
				StringBuilder sb = new StringBuilder(aValue.Length);

				for (int i = 0; i < aValue.Length; i++)
				{
					char c = aValue[i];

					if ((c == '\\') && (i + 1 < aValue.Length))
					{
						c = aValue[++i];

						if (c == 'r')
							c = '\r';
						else if (c == 'n')
							c = '\n';
					}

					sb.Append(c);
				}

				return sb.ToString();
			}

			/// <summary>
			/// Splits at each occurrence of aSeparator; with None, nothing is trimmed and no empty part removed.
			/// </summary>
			public static String[] SplitAndTrim(String aValue, String aSeparator, TrimmingType aTrimmingType, CleanupType aCleanupType)
			{
				return aValue.Split(new String[] { aSeparator }, StringSplitOptions.None);
			}

		#endregion
	}
}
