/*
 * The answers possible when asked about an error: abort, ignore it, or ignore all further ones.
 */
namespace JalveVex.Reporting.Components
{
	public enum ExceptionQueryResult
	{
		Abort,
		Ignore,
		IgnoreAll
	}
}
