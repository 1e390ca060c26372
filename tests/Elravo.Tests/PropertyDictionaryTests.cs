/*
 * Checks PropertyDictionary's typed reads and defaults, its dump and import through key=value
 * text, and its round trip through a QmlDocument file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elravo.Utils.Data;
using Elravo.Utils.Qml;
using Xunit;

namespace Elravo.Tests
{
	public class PropertyDictionaryTests
	{
		[Fact]
		public void TypedReadsParseOrFallBackToDefault()
		{
			PropertyDictionary properties = new PropertyDictionary("Text=abc\r\nInt=42\r\nLong=5000000000\r\nOn=ON\r\nOne=1\r\nOff=False\r\nBad=maybe");

			Assert.Equal("abc", properties["Text", "x"]);
			Assert.Equal("x", properties["Missing", "x"]);
			Assert.Equal(42, properties["Int", 1]);
			Assert.Equal(42, properties.GetInt("Int"));
			// 5000000000 exceeds Int32.MaxValue, so the int read falls back to 1 while both long
			// reads succeed.
			Assert.Equal(1, properties.GetInt("Long", 1));
			Assert.Equal(5000000000L, properties["Long", 1L]);
			Assert.Equal(5000000000L, properties.GetLong("Long"));
			Assert.Equal(7L, properties.GetLong("Text", 7L));
			// ON and 1 read as true and False as false. maybe gives the default, or a
			// FormatException when no default is passed.
			Assert.True(properties["On", false]);
			Assert.True(properties.GetBoolean("One"));
			Assert.False(properties.GetBoolean("Off", true));
			Assert.True(properties.GetBoolean("Bad", true));
			Assert.True(properties["Missing", true]);
			Assert.Throws<KeyNotFoundException>(() => properties.GetInt("Missing"));
			Assert.Throws<FormatException>(() => properties.GetBoolean("Bad"));
			// Keys come back in the order they were added.
			Assert.Equal(new List<String> { "Text", "Int", "Long", "On", "One", "Off", "Bad" }, properties.GetKeyList());
		}

		[Fact]
		public void DumpAndImportGiveTheEntriesBack()
		{
			PropertyDictionary properties = new PropertyDictionary();
			properties["Plain"] = "value";
			// Backslashes, CR, LF and an equals sign must survive the dump and import unchanged.
			properties["Special"] = "line\r\nbreak \\n a=b\\";
			properties["Empty"] = "";

			PropertyDictionary imported = new PropertyDictionary(properties.DumpToString());
			Assert.Equal(properties, imported);

			// Importing null into the filled dictionary must leave it empty.
			imported.ImportFromString(null);
			Assert.Empty(imported);
		}

		[Fact]
		public void QmlRoundTripGivesTheEntriesBack()
		{
			PropertyDictionary properties = new PropertyDictionary();
			properties["Key"] = "a \"quoted\" <value>";
			// The null entry, the escaped quotes and brackets, and the two extra elements added
			// below must not change what ReadFromQml loads.
			properties["Null"] = null;

			QmlDocument document = new QmlDocument("Properties");
			properties.AddToQml(document.DocumentElement);
			document.DocumentElement.AddNode(new QmlElementNode("Property", "Value", "without name"));
			document.DocumentElement.AddNode(new QmlElementNode("Other", "Name", "not a property"));
			String file = Path.GetTempFileName();
			document.SaveToFile(file, new QmlWriteSettings { IndentionMode = IndentionMode.Simple });

			PropertyDictionary loaded = new PropertyDictionary();
			loaded.ReadFromQml(QmlDocument.CreateFromFile(file).DocumentElement);
			Assert.Equal(properties, loaded);
		}
	}
}
