/*
 * Contract for types that write their state into a QmlElementNode.
 */
namespace Elravo.Utils.Qml
{
	public interface IQmlSerializable
	{
		void AddToQml(QmlElementNode aNode);
	}
}
