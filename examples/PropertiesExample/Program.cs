using System;
using System.IO;
using Elravo.Utils.Data;
using Elravo.Utils.Qml;

namespace PropertiesExample
{
	/// <summary>
	/// Args: a text file of key=value lines and the Qml file to write; prints the entries read back.
	/// </summary>
	public class Program
	{
		private static void Main(String[] args)
		{
			PropertyDictionary properties = new PropertyDictionary(File.ReadAllText(args[0]));
			QmlDocument document = new QmlDocument("Properties");
			properties.AddToQml(document.DocumentElement);
			document.SaveToFile(args[1], new QmlWriteSettings { IndentionMode = IndentionMode.Simple, AttributeOrderer = new QmlSortedAttributeOrderer() });

			PropertyDictionary loaded = new PropertyDictionary();
			loaded.ReadFromQml(QmlDocument.CreateFromFile(args[1]).DocumentElement);
			Console.WriteLine(loaded.DumpToString());
		}
	}
}
