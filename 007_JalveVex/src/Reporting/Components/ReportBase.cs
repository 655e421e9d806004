/*
 * Base component for a report: it holds a rendered Document, saves and loads it as XML, and prints
 * its pages through a PrintDocument. Subclasses supply Prepare and RenderDocument and call
 * OnRenderComplited when rendering ends. During printing, printingPageNumber and printMaxPage are
 * shared across the PrintDocument callbacks. Print sets the range, QueryPageSettings_Int picks the
 * current page's orientation, and PrintPage_Int paints that page and advances the counter. Each
 * handler then forwards its arguments to the matching public event.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Rendering;
using JalveVex.Reporting.Components.Design;

namespace JalveVex.Reporting.Components {
	public abstract class ReportBase : System.ComponentModel.Component {
		private Document document;

		/// <summary>
		/// Runs once before the first use of ReportBase, so both assemblies are initialized before
		/// any document is loaded or rendered.
		/// </summary>
		static ReportBase() {
			JalveVex.Basics.Initializator.InitializeAssembly(typeof(JalveVex.Basics.Initializator).Assembly);
			JalveVex.Basics.Initializator.InitializeAssembly(typeof(ReportControl).Assembly);

		}


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Adding itself to the designer container hands the component's disposal to that
		/// container.
		/// </summary>
		public ReportBase(System.ComponentModel.IContainer container) {
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		
		public ReportBase() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// The document that save, load and print work on. It is hidden from the property grid, and
		/// LoadDocument replaces it outright.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual Document Document
		{
			get{ return document; }
			set{ document = value; }
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Editor(typeof(JalveVex.Reporting.Components.Design.AboutEditor), 
						 typeof(System.Drawing.Design.UITypeEditor))]
		public string About
		{
			get{return AboutForm.Copyright;}
		}
				
		public abstract bool IsPrepared {get;}

		public abstract void Prepare();
		public abstract void Prepare(IRenderSite renderSite);

		private EventHandler renderComplited;
		public event EventHandler RenderComplited
		{
			add {renderComplited += value;}
			remove {renderComplited -= value;}
		}

		/// <summary>
		/// Derived classes call this when rendering finishes. It does nothing when no handler is
		/// attached.
		/// </summary>
		protected void OnRenderComplited()
		{
			if (this.renderComplited != null)
				this.renderComplited(this, EventArgs.Empty);
		}

		public delegate void HyperlinkEventHandler(object sender, HyperlinkEventArgs e);

		private HyperlinkEventHandler hyperlinkClick;
		public event HyperlinkEventHandler HyperlinkClick
		{
			add {hyperlinkClick += value;}
			remove {hyperlinkClick -= value;}
		}

		public void OnHyperlinkClick(HyperlinkEventArgs e)
		{
			if (this.hyperlinkClick != null)
				this.hyperlinkClick(this, e);
		}

		/// <summary>
		/// FileMode.Create makes a new file or truncates an existing one.
		/// </summary>
		public void SaveDocument(string filename)
		{
			FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create);
			SaveDocument(stream);
			stream.Close();
		}

		public void SaveDocument(Stream stream)
		{
			JalveVex.Basics.Serialization.XmlSerializationManager manager = 
				new JalveVex.Basics.Serialization.XmlSerializationManager();
			manager.Serialize(document, stream);
		}

		public void LoadDocument(string filename)
		{
			FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open, FileAccess.Read);
			LoadDocument(stream);
			stream.Close();
		}

		public void LoadDocument(Stream stream)
		{
			JalveVex.Basics.Serialization.XmlSerializationManager manager = 
				new JalveVex.Basics.Serialization.XmlSerializationManager();
			// If the stream's root object is not a Document, the cast throws InvalidCastException.
			document = (Document) manager.DeSerialize(stream);
		}

		#region Print

		/// <summary>
		/// This is the zero-based index of the page being printed. Print sets it to the start of
		/// the range and PrintPage_Int advances it. printMaxPage is the last index, inclusive.
		/// </summary>
		private int printingPageNumber;
		private int printMaxPage;

		/// <summary>
		/// Runs before each page, so landscape or portrait follows each page's own orientation.
		/// </summary>
		private void QueryPageSettings_Int(object sender, QueryPageSettingsEventArgs e) {
			JalveVex.Reporting.DOM.Page page = Document.Pages[printingPageNumber];
			e.PageSettings.Landscape = page.Orientation == JalveVex.Reporting.DOM.PageOrientation.Landscape;
			if (this.queryPageSettings != null)
				this.queryPageSettings(this, e);
		}


		private void PrintPage_Int(object sender, PrintPageEventArgs e) {
			JalveVex.Reporting.DOM.Page page = Document.Pages[printingPageNumber];

			e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Document;
			// Example: MarginBounds.Left 100 and PageBounds.Left 0 give (-100 + 0)/3 = -33,
			// because the integer division happens before the float conversion.
			float x = (-e.MarginBounds.Left + e.PageBounds.Left)/3;
			float y = (-e.MarginBounds.Top + e.PageBounds.Top)/3;
			e.Graphics.TranslateTransform(x, y);
			page.Paint(new JalveVex.Reporting.DOM.PaintArguments(e.Graphics, (JalveVex.Basics.Drawing.VectorRect) System.Drawing.RectangleF.Empty));
			printingPageNumber++;
			// Example: with printMaxPage 2, after page 2 the counter becomes 3, so 3 <= 2 is false
			// and the job ends.
			e.HasMorePages = printingPageNumber <= printMaxPage;
			if (this.printPage != null)
				this.printPage(this, e);
		}

		public int PrintingPageNumber{
			get{return printingPageNumber;}
		}

		private PrintPageEventHandler printPage;
		public event PrintPageEventHandler PrintPage
		{
			add {printPage += value;}
			remove {printPage -= value;}
		}

		private QueryPageSettingsEventHandler queryPageSettings;
		public event QueryPageSettingsEventHandler QueryPageSettings
		{
			add {queryPageSettings += value;}
			remove {queryPageSettings -= value;}
		}

		public void Print(PrinterSettings ps)
		{
			// With no document, or a document with no pages, nothing is printed.
			if (Document != null && Document.Pages.Count > 0) {
				printingPageNumber = 0;
				PrintDocument pd = new PrintDocument();
				pd.PrintPage += new PrintPageEventHandler(this.PrintPage_Int);
				pd.QueryPageSettings += new QueryPageSettingsEventHandler(this.QueryPageSettings_Int);
				pd.PrinterSettings = ps;
				pd.PrintController = new StandardPrintController();

				// Other ranges, such as Selection, print all pages.
				printMaxPage = Document.Pages.Count - 1;
				switch (ps.PrintRange) {
					case System.Drawing.Printing.PrintRange.AllPages:
						printingPageNumber = 0;
						printMaxPage = Document.Pages.Count - 1;
						break;
					case System.Drawing.Printing.PrintRange.SomePages:
						// Example: FromPage 2 and ToPage 10 on a five-page document give indices 1
						// to Min(9, 4) = 4, so pages 2 to 5 print.
						printingPageNumber = ps.FromPage - 1;
						printMaxPage = Math.Min(ps.ToPage - 1, Document.Pages.Count - 1);
						break;
				}
				// The PrintDocument is disposed even when printing throws.
				try {
					pd.Print();
				} finally {
					pd.Dispose();
				}
			}
		}

		#endregion

		abstract public Document RenderDocument(IRenderSite renderSite);

		/// <summary>
		/// Renders with a null render site.
		/// </summary>
		public Document RenderDocument()
		{
			return RenderDocument(null);
		}

	}
}
