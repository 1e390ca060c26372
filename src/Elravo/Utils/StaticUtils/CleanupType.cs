/*
 * Cleanup option for SplitAndTrim; None is its only value.
 */
namespace Elravo.Utils.StaticUtils
{
	public enum CleanupType
	{
		None
	}
}
