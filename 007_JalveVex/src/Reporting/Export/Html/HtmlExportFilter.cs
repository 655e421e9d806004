/*
 * Exports a report document as HTML, rendering each page as a fixed-size div and each control on
 * it through an adapter object. The static constructor registers the filter's factory and maps
 * report control types to adapter types. CreateAdapter finds the mapping for a control's type or
 * its nearest registered base type, then constructs the adapter with the control and the output
 * context. The Export and ExportPage overloads differ in where output goes and whether they close
 * the writer.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Web.UI;
using System.Windows.Forms;
using JalveVex.Basics;
using JalveVex.Reporting;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export;
using JalveVex.Reporting.Export.Html.Adapters;
using JalveVex.Basics.Drawing;
using Page = JalveVex.Reporting.DOM.Page;
using TextBox = JalveVex.Reporting.DOM.TextBox;


namespace JalveVex.Reporting.Export.Html {
	[NeedRegister]
	[ToolboxBitmap(typeof(HtmlExportFilter))]
	public class HtmlExportFilter : ExportFilter {
		/// <summary>
		/// Runs once before the type is first used, so the adapter table is filled before any
		/// export; ReportControl is registered as the catch-all for controls without a closer
		/// match.
		/// </summary>
		static HtmlExportFilter() {
			Adapters = new Hashtable();	
			ExportFilters.Add(HtmlExportFilterFactory.Factory);
			RegisterAdapter(typeof(ReportControl), typeof(ReportControlHtmlAdapter));
			RegisterAdapter(typeof(Page), typeof(PageHtmlAdapter));
			RegisterAdapter(typeof(Box), typeof(BoxHtmlAdapter));
			RegisterAdapter(typeof(TextControl), typeof(TextControlHtmlAdapter));
			RegisterAdapter(typeof(TextBox), typeof(TextBoxHtmlAdapter));
			RegisterAdapter(typeof(Shape), typeof(ShapeHtmlAdapter));
		}

		public HtmlExportFilter() {
		}

		public HtmlExportFilter(System.ComponentModel.IContainer container) {
			container.Add(this);
		}


		public override ExportFilterFactory GetFactory() {
			return HtmlExportFilterFactory.Factory;
		}

		public static readonly Hashtable Adapters;

		private void RenderHtml(Document document, IHtmlContext context) {
			foreach (Page page in document.Pages) {
				RenderPage(page, context);
			}
		}

		private void RenderPage(Page page, IHtmlContext context) {
			VectorRect internalRect = page.GetInternalRectangle();
			// Style attributes added before RenderBeginTag go onto the div it opens.
			// page-break-after puts each page on its own printed sheet, and relative positioning
			// gives the page's content a positioning context.
			context.Writer.AddStyleAttribute(HtmlTextWriterStyle.Width, context.FormatUnits(internalRect.Width));
			context.Writer.AddStyleAttribute(HtmlTextWriterStyle.Height, context.FormatUnits(internalRect.Height));
			context.Writer.AddStyleAttribute("page-break-after", "always");
			context.Writer.AddStyleAttribute("position", "relative");
			context.Writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "white");
			context.Writer.RenderBeginTag(HtmlTextWriterTag.Div);
      
			foreach (ReportControl control in page.Controls) {
				HtmlAdapter adapter = CreateAdapter(control, context);
				adapter.RenderHtml();
			}
			context.Writer.RenderEndTag();
		}

		/// <summary>
		/// The shawDialog flag is not read; the writer is closed after all pages are rendered.
		/// </summary>
		public override void Export(Document document, string fileName, bool shawDialog) {
			IHtmlContext context = new HtmlContext(fileName);
			RenderHtml(document, context);
			context.Writer.Close();
		}

		public void Export(Document document, Stream stream) {
			HtmlContext context = new HtmlContext(stream);
			RenderHtml(document, context);
			context.Writer.Close();
		}

		/// <summary>
		/// Leaves the context's writer open, so the caller closes it.
		/// </summary>
		public void Export(Document document, IHtmlContext context) {
			RenderHtml(document, context);
		}

		public void ExportPage(Page page, TextWriter writer) {
			HtmlContext context = new HtmlContext(writer);
			RenderPage(page, context);
			context.Writer.Close();
		}

		public void ExportPage(Page page, IHtmlContext context) {
			RenderPage(page, context);
		}


		public override void ShowDialog() {
		}
        
		public static void RegisterAdapter(Type controlType, Type adapterType) {
			// Hashtable.Add throws when the control type is already registered.
			Adapters.Add(controlType, adapterType);
		}

		public static Type FindAdapterType(Type type) {
			// Walks up the base types, so a subclass of TextBox maps to the TextBox adapter;
			// returns null when no type up to object is registered.
			while (type != typeof(object)) {
				if (Adapters.ContainsKey(type))
					return (Type)Adapters[type];
				type = type.BaseType;
			}
			return null;
		}
 
		public static HtmlAdapter CreateAdapter(ReportControl control, IHtmlContext context) {
			Type adapterType = FindAdapterType(control.GetType());
			// The adapter type needs a public constructor taking a ReportControl and an
			// IHtmlContext.
			return (HtmlAdapter)adapterType.GetConstructor(
				new Type[] {typeof(ReportControl), typeof(IHtmlContext)}).Invoke(
				new object[] {control, context});
		}
	}
}
