/*
 * Stores string properties by name, parses them on demand as int, long or bool, and round-trips
 * them in two forms. The text form is key=escaped-value lines joined by CRLF: DumpToString writes
 * it, and ImportFromString and the string constructor read it. The QML form is Property nodes with
 * Name and Value attributes: AddToQml writes them and ReadFromQml reads them. Both readers clear
 * the existing entries first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elravo.Utils.StaticUtils;
using Elravo.Utils.Qml;
using Elravo.Utils.XmlEx;

namespace Elravo.Utils.Data
{
	/// <summary>
	/// 	Generic Dictionary Implementation supporting key-value setting and retrieving.
	/// </summary>
	public class PropertyDictionary : Dictionary<String, String>, IQmlSerializable, IQmlDeserializable
	{
		#region Public Members
			//=========================================================================

			public PropertyDictionary()
				: base()
			{
				// intentionally left empty;
			}

			public PropertyDictionary(String aInitialData)
			{
				ImportFromString(aInitialData);
			}

			/// <summary>
			/// Case-insensitively accepts 1, on and true as true, and 0, off and false as false;
			/// for example "ON" gives true, while "yes" returns false so callers can fall back or
			/// throw.
			/// </summary>
			private bool TryParseBoolean(String aValue, out bool aBoolValue)
			{
				aBoolValue = false;

				if (String.IsNullOrEmpty(aValue))
					return false;

				aValue = aValue.ToLower();

				if ((aValue == "1") || (aValue == "on") || (aValue == "true")) {
					aBoolValue = true;
					return true;
				}

				if ((aValue == "0") || (aValue == "off") || (aValue == "false")) {
					return true;
				}

				return false;
			}
		
			/// <summary>
			/// Returns the stored value whenever the key exists, even if it is null; aDefault is
			/// used only for a missing key.
			/// </summary>
			public String this[String aKey, String aDefault]
			{
				get
				{
					String value;

					if (TryGetValue(aKey, out value))
						return value;
					else
						return aDefault;
				}
			}

			public int this[String aKey, int aDefault]
			{
				get { return GetInt(aKey, aDefault); }
			}

			public long this[String aKey, long aDefault]
			{
				get { return GetLong(aKey, aDefault); }
			}

			public bool this[String aKey, bool aDefault]
			{
				get { return GetBoolean(aKey, aDefault); }
			}

			/// <summary>
			/// Throws on a missing key or a non-integer value, unlike the overload with a default.
			/// </summary>
			public int GetInt(String aName)
			{
				return Int32.Parse(this[aName]);
			}
		
			/// <summary>
			/// Falls back to aDefault for a missing key and also for a present value that does not
			/// parse, e.g. "12x".
			/// </summary>
			public int GetInt(String aName, int aDefault)
			{
				String value;
				int intValue;

				if (TryGetValue(aName, out value))
				{
					if(Int32.TryParse(value, out intValue)) {
						return intValue;
					}

					return aDefault;
				}

				return aDefault;
			}

			public long GetLong(String aName)
			{
				return Int64.Parse(this[aName]);
			}
		
			public long GetLong(String aName, long aDefault)
			{
				String value;
				long longValue;

				if (TryGetValue(aName, out value))
				{
					if (Int64.TryParse(value, out longValue)) {
						return longValue;
					}

					return aDefault;
				}

				return aDefault;
			}

			/// <summary>
			/// A missing key throws from the dictionary indexer, and a present value such as "yes"
			/// throws FormatException.
			/// </summary>
			public bool GetBoolean(String aName)
			{
				bool boolValue;

				String value = this[aName];

				if (!TryParseBoolean(value, out boolValue)) {
					throw new FormatException(String.Format("{0} is not a valid boolean value", value));
				}

				return boolValue;
			}
		
			public bool GetBoolean(String aName, bool aDefault)
			{
				String value;
				bool boolValue;

				if (TryGetValue(aName, out value))
				{
					if(TryParseBoolean(value, out boolValue)) {
						return boolValue;
					}

					return aDefault;
				}

				return aDefault;
			}

			public List<String> GetKeyList()
			{
				List<String> keys = new List<String>(Count);

				foreach (String key in this.Keys)
					keys.Add(key);

				return keys;
			}

			/// <summary>
			/// Prints the content of this dictionary in a format that can be used for
			/// export.
			/// </summary>
			public String DumpToString()
			{
				int count = Count;
				StringBuilder sb = new StringBuilder(count * 30);

				int currentCount = 0;

				foreach (KeyValuePair<String, String> kvp in this) {
					sb.Append(kvp.Key).Append("=");

					// Null values are written as empty text, so they read back as empty strings
					// rather than null.
					String value = kvp.Value ?? String.Empty;
					value = StringUtils.EscapeString(value);

					sb.Append(value);
					currentCount++;

					// The separator goes only between entries, so the output has no trailing line
					// break.
					if (currentCount != count)
						sb.Append("\r\n");
				}

				return sb.ToString();
			}

			public void ImportFromString(String aValues)
			{
				// Clears before the empty check, so null or empty input leaves the dictionary
				// empty.
				Clear();

				if (String.IsNullOrEmpty(aValues))
					return;

				string[] splitValues = StringUtils.SplitAndTrim(aValues, "\r\n", TrimmingType.None, CleanupType.None);

				foreach (string tmpVal in splitValues) 
				{
					if (!String.IsNullOrEmpty(tmpVal)) 
					{
						// Splits at the first '=', so "a=b=c" gives key "a" and raw value "b=c"; a
						// repeated key keeps its last value.
						int iPos = tmpVal.IndexOf("=");
				
						String key = tmpVal.Substring(0, iPos);
						String txt = String.Empty;

						// A line ending in '=', such as "a=", keeps the empty value without
						// unescaping.
						if (tmpVal.Length > iPos + 1) {
							txt = StringUtils.UnescapeString(tmpVal.Substring(iPos + 1));
						}
				
						this[key] = txt;
					}
				}
			}

		#endregion

		//=========================================================================
		#region IQmlDeserializable Members
		//=========================================================================

			public void ReadFromQml(QmlElementNode aNode)
			{
				// A null node leaves the dictionary empty; Property nodes without a Name are
				// skipped, while a missing Value stores null.
				Clear();

				if (aNode != null)
				{
					QmlNodeList dataNodes = aNode.SelectNodes("Property");

					foreach (QmlElementNode node in dataNodes)
					{
						String key = node.Attributes["Name", null];
						String value = node.Attributes["Value", null];

						if (key != null)
							this[key] = value;

					}
				}
			}

		#endregion


		//=========================================================================
		#region IQmlSerializable Members
		//=========================================================================

			public void AddToQml(QmlElementNode aNode)
			{
				// Appends one Property node per entry and leaves nodes already under aNode in
				// place.
				foreach (KeyValuePair<String, String> kvp in this)
				{
					QmlElementNode prop = new QmlElementNode("Property", "Name", kvp.Key, "Value", kvp.Value);
					aNode.AddNode(prop);
				}
			}

		#endregion

    }
}
