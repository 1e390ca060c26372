/*
 * Ordered list of QmlElementNode children, returned by Nodes and SelectNodes.
 */
using System.Collections.Generic;

namespace Elravo.Utils.Qml
{
	public class QmlNodeList : List<QmlElementNode>
	{
	}
}
