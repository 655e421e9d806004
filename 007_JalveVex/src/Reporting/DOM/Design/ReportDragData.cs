/*
 * Carries the dragged data field name, and optionally the navigator it came from, during a
 * designer drag; the one-argument constructor leaves the navigator null.
 */
namespace JalveVex.Reporting.DOM.Design 
{
	using JalveVex.Reporting.Data ;
	using JalveVex.Reporting.DOM ;
	using JalveVex.Reporting.Rendering ;
	using JalveVex.Reporting.Designer ;
	using Drawing = JalveVex.Basics.Drawing ;


	internal class ReportDragData
	{
		private string dataField = string.Empty ;
		private DataNavigator dataNavigator = null ;

		public ReportDragData( string dataField )
		{
			this.dataField = dataField ;
		}

		public ReportDragData( string dataField, DataNavigator dataNavigator )
		{
			this.dataField = dataField ;
			DataNavigator = dataNavigator ;
		}

		public string DataField
		{
			get { return dataField ; }
		}

		public DataNavigator DataNavigator
		{
			get { return dataNavigator ; }
			set { dataNavigator = value ; }
		}
	}
}
