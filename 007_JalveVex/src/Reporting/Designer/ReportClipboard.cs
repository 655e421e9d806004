namespace JalveVex.Reporting.Designer 
{
	using JalveVex.Reporting.DOM ;
	using JalveVex.Basics;

	/// <summary>
	/// Stores copied report controls as an entity collection for designer copy and paste.
	/// </summary>
	public class ReportClipboard : Atom
	{
		private ReportControlCollection controls = new ReportControlCollection() ;

		public ReportClipboard()
		{

		}

		[Stored( StoredModes.Entity )]
		public ReportControlCollection Controls
		{
			get { return controls ; }
		}
	}
}
