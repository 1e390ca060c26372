/*
 * A named element whose attributes live in a PropertyDictionary and whose children are kept in
 * insertion order. It is the node type QmlDocument reads and writes.
 */
using System;
using Elravo.Utils.Data;

namespace Elravo.Utils.Qml
{
	public class QmlElementNode
	{
		#region Public Members
			//=========================================================================

			/// <summary>
			/// aAttributes holds name/value pairs.
			/// </summary>
			public QmlElementNode(String aName, params String[] aAttributes)
			{
				Name = aName;
				Attributes = new PropertyDictionary();
				Nodes = new QmlNodeList();

				// A trailing name without a value is dropped; ("Item", "a", "1", "b") sets only a.
				for (int i = 0; i + 1 < aAttributes.Length; i += 2)
					Attributes[aAttributes[i]] = aAttributes[i + 1];
			}

			public String Name { get; private set; }

			public PropertyDictionary Attributes { get; private set; }

			public QmlNodeList Nodes { get; private set; }

			public void AddNode(QmlElementNode aNode)
			{
				Nodes.Add(aNode);
			}

			/// <summary>
			/// Returns the direct child elements named aName.
			/// </summary>
			public QmlNodeList SelectNodes(String aName)
			{
				// Builds a new list, so changing the result leaves Nodes alone. Names are compared
				// case-sensitively.
				QmlNodeList nodes = new QmlNodeList();

				foreach (QmlElementNode node in Nodes)
				{
					if (node.Name == aName)
						nodes.Add(node);
				}

				return nodes;
			}

		#endregion
	}
}
