using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;

using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.Components;
using JalveVex.Basics.Serialization;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Rendering
{
	/// <summary>
	/// Zprostředkovává zpracování šablony v podobě document do produkčního documentu;
	/// zpracování šablony je prováděno rekurzivním průchodem stromem šablonových komponent
	/// (podíl DOM) a přidáváním instancí návrhových komponent do produkčního stromu
	/// (podvětev Document, Page atp.) této instance.
	/// </summary>
	public class RenderEngine
	{
		public RenderEngine(IRenderSite renderSite)
		{
			site = renderSite;
		} // RenderEngine()

		public IRenderSite Site { get { return site; } }
		public Document TemplateDocument { get { return templateDocument; } }
		public Document ProductionDocument { get { return productionDocument; } }
		public Document FirstPassResult { get { return firstPassResult; } }
		public Page TemplatePage { get { return templatePage; } set { templatePage = value; } }
		public Page ProductionPage { get { return productionPage; } set { productionPage = value; } }
		public VectorRect PageRenderArea { get { return pageRenderArea; } set { pageRenderArea = value; } }
		public float UsedHeight { get { return usedHeight; } set { usedHeight = value; } } // vyplněná výška
		/// <summary>
		/// Free space left on the current page; negative once UsedHeight exceeds the render area
		/// height.
		/// </summary>
		public float FreeHeight { get { return pageRenderArea.Height - usedHeight; } } // volná výška
		public float UsedWidth { get { return usedWidth; } set { usedWidth = value; } } // vyplněná šířka
		public float FreeWidth { get { return pageRenderArea.Width - usedWidth; } } // volná šířka
		public Vector Caret { get { return caret; } set { caret = value; } }
		public bool IsClearPage { get { return isClearPage; } set { isClearPage = value; } }
		public bool IsClearColumn { get { return isClearColumn; } set { isClearColumn = value; } }
		public ObjectPointerCollection Objects { get { return objects; } set { objects = value; } }
		public object ScriptInstance { get { return scriptInstance; } }
		public int ColumnNumber { get { return columnNumber; } set { columnNumber = value; } }
		public int ColumnsCount { get { return columnsCount; } set { columnsCount = value; } }
		public float ColumnsGap { get { return columnsGap; } set { columnsGap = value; } }
		public float ColumnStart { get { return columnStart; } set { columnStart = value; } }
		public float ColumnDX { get { return columnDX; } set { columnDX = value; } }
		public int PageNumber { get { return pageNumber; } set { pageNumber = value; } }
		/// <summary>
		/// While double-pass rendering, the total comes from the finished first pass, so page
		/// numbering like "page X of Y" can show the final count while the second pass is still
		/// adding pages.
		/// </summary>
		public int PageCount { get { 
				if(productionDocument == null)
					return 0;
				else if(isDoublePass)
					return firstPassResult.Pages.Count;
				else
					return productionDocument.Pages.Count;
			} }
		public int LineNumber { get { return lineNumber; } set { lineNumber = value; } }
		public DateTime Now { get { return renderTime; } }
		public bool IsDoublePass { get { return isDoublePass; } }
		
		public void CancelRender()
		{
			cancelFlag = true;
		} // CancelRender()

		/// <summary>
		/// Rendering code calls this at safe points. Cancellation surfaces as an exception, which
		/// unwinds the render through the finally block in InternalRenderDocument.
		/// </summary>
		public void CheckCancel()
		{
			if(cancelFlag)
				throw new Exception("Render canceled by user");
		} // CheckCancel()
		
		/// <summary>
		/// asynchronní plán vykreslení sestavy
		/// </summary>
		/// <param name="template"></param>
		public void StartRender(Document template)
		{
			// The template is cloned by a serialization round trip, so rendering and the Engine
			// back-reference never touch the caller's document.
			templateDocument = CloneTemplate(template);
			templateDocument.Engine = this;

			cancelFlag = false;

			// The render runs on a background thread, so site callbacks such as ShowProgress,
			// ShowError and DocumentCompleted arrive on that thread, not the caller's.
			thread = new Thread(new ThreadStart(AsyncRenderDocument));
			thread.Start();
			site.ProgressStart();
		} // StartRender()

		/// <summary>
		/// Vstupní bod vlákna asynchronního vykreslení; skončí-li vykreslení předčasně, site už
		/// obdržel DocumentCompleted s výsledkem null.
		/// </summary>
		private void AsyncRenderDocument()
		{
			try
			{
				InternalRenderDocument();
			}
			catch(Exception)
			{
			}
		} // AsyncRenderDocument()
		
		/// <summary>
		/// synchronní plán vykreslení sestavy
		/// </summary>
		/// <param name="template"></param>
		public Document RenderDocument(Document template)
		{
			// Unlike StartRender, progress starts before cloning, so it also covers the clone
			// step.
			site.ProgressStart();
			templateDocument = CloneTemplate(template);
			templateDocument.Engine = this;
			cancelFlag = false;

			InternalRenderDocument();

			return productionDocument;
		} // RenderDocument()

		/// <summary>
		/// Inicializuje proměnné vykreslování před dvojprůchodovým vykreslením, 
		/// nebo před jednoprůchodovým vykrelením.
		/// </summary>
		private void InitState()
		{
			pageNumber = 0;
			columnDX = 0;
			columnsCount = 0;
			columnsGap = 0;
			columnNumber = 0;
			columnStart = 0;
			usedHeight = 0;
			usedWidth = 0;
			templatePage = null;
			productionPage = null;
			productionDocument = null;
			isClearPage =
				isClearColumn = 
				true;
			pageRenderArea = new VectorRect();
			crossIndex = 0;
			crossPages.Clear();
		} // InitState()


		/// <summary>
		/// Attribut objektu Engine
		/// </summary>
		internal IDataSourceManager DataSourceManager { get { return dataSourceManager; } }

		/// <summary>
		/// Attribut objektu Engine
		/// </summary>
		internal DataNavigationManager DataNavigationManager { get { return dataNavigationManager; } }

		/// <summary>
		/// Vlastní implementace procesu vykreslení.
		/// </summary>
		private void InternalRenderDocument()
		{
			renderTime = DateTime.Now;
			site.ShowProgress("Inicializace", "");
			productionDocument = null;

			Document result = null;

			try
			{
				// kompilace skriptu pro vykreslení
				site.ShowProgress("Příprava skriptů", "");
				ScriptGenerator scriptGenerator = new ScriptGenerator(templateDocument);
				// Script generation or compilation errors are reported to the site and then
				// rethrown. The outer finally still runs, so DocumentCompleted receives null.
				try
				{
				  scriptGenerator.GenerateScript();
				  site.ShowProgress("Kompilace skriptů", "");
				  scriptGenerator.CompileScript();
        }
        catch(Exception ex)
        {
				  site.ShowError(ex);
          throw;
        }
				// inicializace skriptovací instance
				site.ShowProgress("Inicializace skriptů", "");
				// The script instance needs objects and this engine, and it must exist before the
				// data managers and the render that call into the scripts.
				scriptInstance = scriptGenerator.CreateScriptInstance(objects,this);

        site.ShowProgress("Generování sestavy", "");
        dataSourceManager = new CompositeDataSourceManager(objects, TemplateDocument);
				dataNavigationManager = new DataNavigationManager(dataSourceManager);

        isDoublePass = false;
        InitState();

        result = templateDocument.RenderInstance();

			}
			finally
			{
				// dokončení instance ReportDocument -> vytvoří Serialization.DOMElement pro produkční document
				site.DocumentCompleted(result);

				// ukončení progresu
				site.ProgressEnd();
			}
		} // InternalRenderDocument()

		/// <summary>
		/// Napodobí šablonu
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		private Document CloneTemplate(Document source)
		{
			StringBuilder sb = new StringBuilder();
			TextWriter w = new StringWriter(sb);

			XmlSerializationManager m = new XmlSerializationManager();
			m.Serialize(source, w);

			TextReader r = new StringReader(sb.ToString());
			Document result = (Document)m.DeSerialize(r);

			return result;
		} // CloneTemplate

		/// <summary>
		/// Vypíše do stavu aplikace informaci o postupu generování
		/// </summary>
		private void OutPagesProgress()
		{
			site.ShowProgress("Generování sestavy", productionDocument.Pages.Count.ToString() + " stránek vytvořeno");
		} // OutPagesProgress()

		/// <summary>
		/// Cross-page state is cleared first, so crossIndex is always 0 at the test below. A page
		/// is emitted only when the current page already has content.
		/// </summary>
		public void NewPage()
		{
			crossIndex=0;
			crossPages.Clear();
			if(!isClearPage || crossIndex > 0)
			{
				templatePage.RenderInstance();
				foreach(DataBand band in bandsStack)
					band.OnNewPage();
			}
			OutPagesProgress();
		}
		/// <summary>
		/// This moves to the next horizontal cross-page. It reuses a page already in crossPages
		/// when one exists and resets the used width; otherwise it renders a new page from the
		/// template. Either way crossIndex advances.
		/// </summary>
		public void NewCrossPage()
		{
			if(crossIndex < crossPages.Count-1)
			{
				productionPage = (Page)crossPages[crossIndex+1];
				usedWidth=0;
			}
			else
			{
				templatePage.RenderInstance();
				foreach(DataBand band in bandsStack)
					band.OnNewPage();
			}
			crossIndex++;
			OutPagesProgress();
		} // NewCrossPage()

		/// <summary>
		/// Returns to the first cross-page. crossPages must hold at least one page, or indexing [0]
		/// throws.
		/// </summary>
		public void ResetCross()
		{
			crossIndex=0;
			productionPage = (Page)crossPages[0];
			UsedWidth = 0;
		}

		public void NewColumn()
		{
			// A still-clean column is kept, so repeated calls do not skip columns.
			if(!isClearColumn)
			{
				if(columnNumber < ColumnsCount)
				{
					columnNumber++;
				}
				else
				{
					NewPage();
					columnNumber = 1;
					ColumnStart = 0;
				}

				// Each column's width is the area width minus the gaps, split evenly. Example:
				// width 190, 3 columns, gap 5 gives (190-10)/3 = 60 per column, so column 2 has
				// columnDX = 1*(60+5) = 65. ColumnsCount must be non-zero.
				float columnWidth = (pageRenderArea.Width - ColumnsGap * (ColumnsCount - 1)) / ColumnsCount;
				columnDX = (columnNumber - 1) * (columnWidth + ColumnsGap);
				// The next column starts at the same y as the column block, not at the page top.
				UsedHeight = ColumnStart;
				isClearColumn = true;
				foreach(DataBand band in bandsStack)
					band.OnNewColumn();
			}
		} // NewColumn()

		/// <summary>
		/// Vrací po případě vytvoří instanci objektu Graphics pro
		/// účely měření, kreslení nemá implementováno!!!!
		/// </summary>
		/// <returns>objekt Graphics</returns>
		public Graphics GetGraphics()
		{
			// One 8x8 bitmap backs a Graphics kept for the whole engine lifetime. It is only good
			// for measuring, in Document units (1/300 inch).
			if(tempGraphics == null)
			{
				tempBmp = new Bitmap(8, 8);
				tempGraphics = Graphics.FromImage(tempBmp);
				tempGraphics.PageUnit = GraphicsUnit.Document;
			}
			return tempGraphics;
		} // GetGraphics()

		/// <summary>
		/// bandsStack holds the bands currently being rendered, so page and column breaks can
		/// notify each of them through OnNewPage or OnNewColumn.
		/// </summary>
		internal void BandEnter(DataBand band)
		{
			bandsStack.Add(band);
		}
		internal void BandLeave(DataBand band)
		{
			bandsStack.Remove(band);
		}

		public void Handle(Exception e)
		{
			Site.HandleException(e);
		}

		private IRenderSite site = null;

		private Document templateDocument;

		internal Document productionDocument;

		internal Document firstPassResult;

		private Page templatePage;

		private Page productionPage;

		private VectorRect pageRenderArea;

		private float usedHeight = 0;

		private float usedWidth = 0;

		private Vector caret;

		private int columnNumber = 0; // současné číslo sloupce

		private int columnsCount = 0; // počet sloupců

		private float columnsGap = 0; // mezera mezi sloupci

		private float columnStart = 0; // y-souřadnice začátku sloupce

		private float columnDX = 0; // x-offset aktuálního sloupce

		private int pageNumber = 0; // současné číslo stránky

		private int lineNumber = 0; // pořadí přečteného řádku

		private bool isClearPage = false; // je současná stránka připravena k renderování

		private bool isClearColumn = false; // je současný sloupec připraven k renderování

		internal ArrayList crossPages = new ArrayList();
		private int crossIndex = 0;

		private ObjectPointerCollection objects;

		private bool isDoublePass = false; // jaký plán jsem si zvolil?
		private object scriptInstance;

		private bool cancelFlag = false;

		private DateTime renderTime;

		private Thread thread = null;

		private IDataSourceManager dataSourceManager;

		private DataNavigationManager dataNavigationManager;

		private ArrayList bandsStack = new ArrayList();

		private Bitmap tempBmp;
		private Graphics tempGraphics;
	} // class RenderEngine
} // namespace
