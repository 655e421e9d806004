/*
 * Exports a report document to an Excel XML file in two passes over the pages. The first pass
 * gives the file every page and control rectangle, then ends the matrix so the file can lay out
 * its grid. The second pass renders each control through an adapter chosen by control type. The
 * static constructor registers the filter's factory and maps ReportControl and TextBox to their
 * adapters.
 */
using System;
using System.ComponentModel; 
using System.Drawing;
using System.Collections;
using System.IO;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export.ExcelXML.Adapters;

namespace JalveVex.Reporting.Export.ExcelXML
{
	[ToolboxBitmap( typeof( ExcelXMLExportFilter ) )]
	public class ExcelXMLExportFilter : ExportFilter
	{
		/// <summary>
		/// Maps control types to adapter types. RegisterAdapter uses Hashtable.Add, so registering
		/// the same control type twice throws.
		/// </summary>
		public static readonly Hashtable Adapters;

		#region Constructors
		public ExcelXMLExportFilter()
		{
		}
		public ExcelXMLExportFilter( IContainer container )
		{
			// Adding the filter to the container lets the container manage it as a component.
			container.Add(this);
		}
		
		static ExcelXMLExportFilter()
		{
			Adapters = new Hashtable();
			ExportFilters.Add( ExcelXMLExportFilterFactory.Factory );
			RegisterAdapter( typeof( ReportControl ) , typeof( ReportControlExcelXMLAdapter ) );
			RegisterAdapter( typeof( TextBox ) , typeof( TextBoxExcelXMLAdapter ) );
		}
		#endregion
		#region Export
		public override ExportFilterFactory GetFactory()
		{
			return ExcelXMLExportFilterFactory.Factory;
		}
		private void ExportDocument( Document document , ExcelXMLFile file )
		{
			foreach( Page page in document.Pages )
			{
				file.AddRect( page.Bounds );
				foreach( ReportControl control in page.Controls )
				{
					file.AddRect( control.PageBounds );
				}
				// EndPage closes each page with its height in both passes, so the rendering pass
				// steps through the same page sequence as the layout pass.
				file.EndPage( page.Bounds.Height );
			}
			file.EndMatrix();
			foreach( Page page in document.Pages )
			{
				// Controls are rendered from last to first.
				for( int i = page.Controls.Count - 1; i >= 0; i-- )
				{
					ReportControl control = page.Controls[ i ];
					ExcelXMLAdapter adapter = CreateAdapter( control );
					if( adapter != null )
					{
						adapter.Render( file );
					}
				}
				file.EndPage( page.Bounds.Height );
			}
		}
		private void ExportDocument( Document document , string fileName )
		{
			ExcelXMLFile file = new ExcelXMLFile( document.Title );
			ExportDocument( document , file );
			file.Save( fileName );
		}
		private void ExportDocument( Document document , Stream stream )
		{
			ExcelXMLFile file = new ExcelXMLFile( document.Title );
			ExportDocument( document , file );
			file.Save( stream );
		}
		/// <summary>
		/// showDialog is not used, and export always goes straight to the file.
		/// </summary>
		public override void Export( Document document , string fileName , bool showDialog)
		{
			ExportDocument( document , fileName );
		}
		public void Export( Document document , Stream stream )
		{
			ExportDocument( document , stream );
		}

		#endregion
		#region Show dialog
		public override void ShowDialog()
		{
		}
		#endregion
		#region Adapters
		public static void RegisterAdapter( Type controlType , Type adapterType )
		{
			Adapters.Add( controlType , adapterType );
		}
		public static Type FindAdapterType( Type type )
		{
			// Walks up the base types, so a control uses the adapter of its nearest registered
			// ancestor. For example, a TextBox subclass gets the TextBox adapter, and any other
			// ReportControl gets the ReportControl adapter. A type with no registered ancestor
			// returns null.
			while( type != typeof(object) )
			{
				if( Adapters.ContainsKey( type ) )
					return Adapters[ type ] as Type;
				type = type.BaseType;
			}
			return null;
		}
		public static ExcelXMLAdapter CreateAdapter( ReportControl control )
		{
			Type adapterType = FindAdapterType( control.GetType() );
			// Adapter types need a public constructor that takes a single ReportControl.
			return adapterType.GetConstructor( new Type[]{ typeof( ReportControl ) } ).Invoke( new object[]{ control } ) as ExcelXMLAdapter;
		}
		#endregion
	} // class ExcelXMLExportFilter
} // namespace JalveVex.Reporting.Export.ExcelXML
