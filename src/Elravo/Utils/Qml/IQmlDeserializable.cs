/*
 * Contract for types that load their state from a QmlElementNode.
 */
namespace Elravo.Utils.Qml
{
	public interface IQmlDeserializable
	{
		void ReadFromQml(QmlElementNode aNode);
	}
}
