namespace Elravo.Utils.Qml
{
	public interface IQmlDeserializable
	{
		void AddToQml(QmlElementNode aNode);
	}
}
