/*
 * Holds a tree of QmlElementNode values and turns it into XML and back. CreateFromFile walks an
 * XmlReader recursively into nodes, keeping only element names, attributes and nesting. SaveToFile
 * walks the tree depth-first into an XmlWriter. The write settings choose indenting and the
 * attribute order of each element, and WriteXmlDeclaration controls the declaration.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Elravo.Utils.XmlEx;

namespace Elravo.Utils.Qml
{
	public class QmlDocument
	{
		#region Public Members
			//=========================================================================

			public QmlDocument(String aRootName)
			{
				// CreateFromFile replaces this empty root with the element it reads.
				DocumentElement = new QmlElementNode(aRootName);
			}

			public QmlElementNode DocumentElement { get; private set; }

			public bool WriteXmlDeclaration { get; set; }

			/// <summary>
			/// Reads the elements and attributes of an XML file; other content is skipped.
			/// </summary>
			public static QmlDocument CreateFromFile(String aFileName)
			{
				using (XmlReader reader = XmlReader.Create(aFileName))
				{
					// Moves past the declaration, whitespace and comments onto the root element,
					// so reader.Name below is the root's name.
					reader.MoveToContent();

					QmlDocument document = new QmlDocument(reader.Name);
					document.DocumentElement = ReadElement(reader);
					return document;
				}
			}

			/// <summary>
			/// Leaves out attributes whose value is null.
			/// </summary>
			public void SaveToFile(String aFileName, QmlWriteSettings aSettings)
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				// WriteXmlDeclaration defaults to false, so no declaration is written unless the
				// caller sets it.
				settings.OmitXmlDeclaration = !WriteXmlDeclaration;
				settings.Indent = (aSettings.IndentionMode == IndentionMode.Simple);

				using (XmlWriter writer = XmlWriter.Create(aFileName, settings))
				{
					WriteElement(writer, DocumentElement, aSettings.AttributeOrderer);
				}
			}

		#endregion

		//=========================================================================
		#region Private Members
		//=========================================================================

			private static QmlElementNode ReadElement(XmlReader aReader)
			{
				// Expects the reader on an element's start tag and returns with the reader just
				// past that element's end.
				QmlElementNode node = new QmlElementNode(aReader.Name);
				// Read before the attribute loop moves the reader. An element such as <Item
				// a="1"/> has no end tag, so the child loop must not run for it.
				bool isEmpty = aReader.IsEmptyElement;

				while (aReader.MoveToNextAttribute())
					node.Attributes[aReader.Name] = aReader.Value;

				// Steps from the element or its last attribute to the next node, which is the
				// first child or, for an empty element, whatever follows it.
				aReader.Read();

				if (!isEmpty)
				{
					// Each pass consumes a whole child element through recursion, or skips one
					// text, whitespace or comment node. The loop therefore stops on this element's
					// own end tag.
					while (aReader.NodeType != XmlNodeType.EndElement)
					{
						if (aReader.NodeType == XmlNodeType.Element)
							node.AddNode(ReadElement(aReader));
						else
							aReader.Skip();
					}

					// Consumes the end tag so the caller continues after this element.
					aReader.Read();
				}

				return node;
			}

			private static void WriteElement(XmlWriter aWriter, QmlElementNode aNode, IQmlAttributeOrderer aOrderer)
			{
				aWriter.WriteStartElement(aNode.Name);

				// The orderer decides both which names are written and in what order.
				List<String> names = (aOrderer == null) ? aNode.Attributes.GetKeyList() : aOrderer.OrderAttributes(aNode);

				foreach (String name in names)
				{
					String value = aNode.Attributes[name];

					if (value != null)
						aWriter.WriteAttributeString(name, value);
				}

				// Children follow the attributes because XmlWriter needs attributes written before
				// any content.
				foreach (QmlElementNode node in aNode.Nodes)
					WriteElement(aWriter, node, aOrderer);

				aWriter.WriteEndElement();
			}

		#endregion
	}
}
