/*
 * Saves one element twice, without and with QmlSortedAttributeOrderer, and compares the exact text
 * written.
 */
using System;
using System.IO;
using Elravo.Utils.Qml;
using Xunit;

namespace Elravo.Tests
{
	public class QmlSortedAttributeOrdererTests
	{
		[Fact]
		public void OrdererSortsAttributesAndWithoutOneTheyKeepTheirOrder()
		{
			QmlDocument document = new QmlDocument("Root");
			document.DocumentElement.AddNode(new QmlElementNode("Item", "b", "2", "a", "1", "c", "3"));
			String file = Path.GetTempFileName();

			// Default settings give no indenting, no declaration and no orderer, so the attributes
			// stay in insertion order b, a, c.
			document.SaveToFile(file, new QmlWriteSettings());
			Assert.Equal("<Root><Item b=\"2\" a=\"1\" c=\"3\" /></Root>", File.ReadAllText(file));

			document.SaveToFile(file, new QmlWriteSettings { AttributeOrderer = new QmlSortedAttributeOrderer() });
			Assert.Equal("<Root><Item a=\"1\" b=\"2\" c=\"3\" /></Root>", File.ReadAllText(file));
		}
	}
}
