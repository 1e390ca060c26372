/*
 * Orders a node's attribute names by sorting its attribute key list with the default string
 * comparison.
 */
using System.Collections.Generic;
using Elravo.Utils.XmlEx;

namespace Elravo.Utils.Qml
{
	public class QmlSortedAttributeOrderer : IQmlAttributeOrderer
	{
		public List<string> OrderAttributes(QmlElementNode aCurrentNode)
		{
			List<string> orderedAttributes = aCurrentNode.Attributes.GetKeyList();
			orderedAttributes.Sort();
			return orderedAttributes;
		}
	}
}
