/*
 * Lets SaveToFile pick each element's attribute names and their order.
 */
using System;
using System.Collections.Generic;
using Elravo.Utils.Qml;

namespace Elravo.Utils.XmlEx
{
	public interface IQmlAttributeOrderer
	{
		List<String> OrderAttributes(QmlElementNode aCurrentNode);
	}
}
