using Elravo.Utils.XmlEx;

namespace Elravo.Utils.Qml
{
	public class QmlWriteSettings
	{
		public IndentionMode IndentionMode { get; set; }

		/// <summary>
		/// Null writes the attributes in the order they were set.
		/// </summary>
		public IQmlAttributeOrderer AttributeOrderer { get; set; }
	}
}
