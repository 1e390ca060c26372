/*
 * Chooses whether SaveToFile indents output; None writes one line.
 */
namespace Elravo.Utils.Qml
{
	public enum IndentionMode
	{
		None,
		Simple
	}
}
