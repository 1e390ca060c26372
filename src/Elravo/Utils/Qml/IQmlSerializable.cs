namespace Elravo.Utils.Qml
{
	public interface IQmlSerializable
	{
		void ReadFromQml(QmlElementNode aNode);
	}
}
