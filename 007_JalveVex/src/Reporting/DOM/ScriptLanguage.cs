/*
 * The language of a report's scripts: VisualBasicNET, CSharp or Custom.
 */
namespace JalveVex.Reporting.DOM
{
	public enum ScriptLanguage
	{
		VisualBasicNET,
		CSharp,
		Custom
	}
}
