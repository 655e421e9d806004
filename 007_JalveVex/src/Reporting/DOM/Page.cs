/*
 * Describes one page template of a report: paper kind, orientation, an optional custom size and
 * margins give its size, and at render time it produces pages for the output document. Render
 * stores itself as the engine's template page and calls RenderInstance, which creates a fresh
 * production page and resets the engine's layout state. Render then either renders the regular
 * bands in sorted order or hands control to ManualBuild handlers. The engine's shared fields, such
 * as the production page, page number, caret and render area, are written here and read by the
 * controls rendered afterwards. In the designer it also answers hit tests and parent lookups, and
 * paints a notice in trial mode.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using System.Xml.Serialization;
using JalveVex.Reporting.Rendering;
using System.Drawing.Design;
using JalveVex.Basics;
using JalveVex.Reporting.View;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
  public class Page: ContainerControl
  {

    #region Private Members

    private PageOrientation orientation = PageOrientation.Portrait;
    private PaperKind  paperKind= PaperKind.A4;
    /// <summary>
    /// Used as the page size only when PaperKind is Custom; no default value is set here.
    /// </summary>
    private Vector customSize;
    private Margins margins = new Margins(118.11024F,141.73228F,177.16536F,118.11024F);

    #endregion



    #region Public

    /// <summary>
    /// Determines whether a page is printed in portrait or landscape orientation.
    /// </summary>
    [Category("Page Settings")]
    [Stored(StoredModes.Value)]
    [DefaultValue(PageOrientation.Portrait)]
    public PageOrientation Orientation {
      get {
        return orientation;
      }
      set {
        orientation = value;
      }
    }


    /// <summary>
    /// The size of the page
    /// </summary>
    [Category("Page Settings")]
    [DefaultValue(PaperKind.A4)]
    [Stored(StoredModes.Value)]
    public PaperKind PaperKind {
      get {
        return paperKind;
      }
      set {
        paperKind = value;
      }
    }


    /// <summary>
    /// The margins of the page.
    /// </summary>
    [Stored(StoredModes.Entity)]
    [Category("Page Settings")]
    public Margins Margins {
      get {
        // A null assignment is lazily replaced with zero margins, so this getter never returns
        // null.
        if (margins == null)
          margins = new Margins(0, 0, 0, 0);
        return margins;
      }
      set {
        margins = value;
      }
    }


    /// <summary>
    /// Builds the table of standard sheet sizes once, given in millimetres and converted to
    /// internal units, and indexed by the numeric value of PaperKind. Custom has no entry here;
    /// PageSize serves it from CustomSize instead.
    /// </summary>
    static Page() {
      pageSizes = new Vector[10];
      pageSizes[(int)PaperKind.A0] = new Vector(841, 1189).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.A1] = new Vector(594, 841).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.A2] = new Vector(420, 594).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.A3] = new Vector(297, 420).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.A4] = new Vector(210, 297).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.d6_4X6_2] = new Vector(250, 353).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.d6_6X9_3] = new Vector(176, 250).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.Letter] = new Vector(215.9F, 279.4F).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.Legal] = new Vector(215.9F, 355.6F).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
      pageSizes[(int)PaperKind.Tabloid] = new Vector(279.4F, 431.8F).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
    }
    private static Vector[] pageSizes;

    /// <summary>
    /// Size of the sheet as printed: the table entry or custom size as width by height in portrait,
    /// with X and Y swapped otherwise. For example, A4 in landscape yields 297 by 210 mm, converted
    /// to internal units.
    /// </summary>
    private Vector PageSize {
      get {
        Vector size=new Vector(1, 1);
        if (paperKind == PaperKind.Custom) {
          size = customSize;
        }
        else {
          size = pageSizes[(int)paperKind];
        }
        if (orientation == PageOrientation.Portrait)
          return size;
        else
          return new Vector(size.Y, size.X);
      }
    }


    /// <summary>
    /// Always the page size placed at the origin. The setter discards assignments, so the bounds
    /// follow PaperKind, CustomSize and Orientation.
    /// </summary>
    public override VectorRect Bounds {
      get {
        return new VectorRect(new PointF(0F, 0F), PageSize);
      }
      set {
      }
    }

    private Vector templateSize=new Vector(0,0);


    /// <summary>
    /// Size of the page while drawing in designer.
    /// </summary>
    [Stored(StoredModes.Value)]
    [Category("Page Settings")]
    public Vector TemplateSize {
      // Never smaller than the page, because each axis takes the larger of the stored value and
      // the page size. For example, a stored 150 by 100 over a 100 by 200 page gives 150 by 200.
      get {
        return new Vector(Math.Max(templateSize.Width,PageSize.Width),
                          Math.Max(templateSize.Height,PageSize.Height));
      }
      set {
        templateSize = value;
      }
    }


    /// <summary>
    /// Worth storing only when the stored template exceeds the page on some axis. In the example
    /// above, width 100 &lt; 150 makes this true. A template no larger than the page makes the
    /// getter equal the page size, so this returns false.
    /// </summary>
    public bool ShouldSerializeTemplateSize() {
      return (PageSize.Width < TemplateSize.Width)||(PageSize.Height < TemplateSize.Height);
    }


    /// <summary>
    /// Size of the custom paper.
    /// </summary>
    [Stored(StoredModes.Value)]
    [Category("Page Settings")]
    public Vector CustomSize {
      get {
        return customSize;
      }
      set {
        customSize = value;
      }
    }

    /// <summary>
    /// CustomSize is written out only when it has been set to a non-empty vector.
    /// </summary>
    public bool ShouldSerializeCustomSize() {
      return !customSize.IsEmpty;
    }


    private string manualBuildScript=string.Empty;

    /// <summary>
    /// The script of the event handler called to build the page manually.
    /// </summary>
    /// <seealso cref="ManualBuild"/>
    [Stored(StoredModes.Value)]
    [Category("Script")]
    [Editor(typeof(JalveVex.Reporting.DOM.Design.ScriptEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue("")]
    public string ManualBuildScript {
      get {
        return manualBuildScript;
      }
      set {
        manualBuildScript = value;
      }
    }


    /// <summary>
    /// This event handler is called to build the page manually.
    /// </summary>
    public event EventHandler ManualBuild;
    /// <summary>
    /// Does nothing when no handler is attached.
    /// </summary>
    protected virtual void OnManualBuild(EventArgs e) {
      if (ManualBuild != null)
        ManualBuild(this, e);
    }
    protected void RaiseManualBuild() {
      OnManualBuild(EventArgs.Empty);
    }



    #endregion


    #region Public methods



    /// <summary>
    /// Besides the base scripts, registers the ManualBuild script as an EventHandler-typed handler
    /// on this page, but only when the script text is not empty.
    /// </summary>
    public override void GetScripts(ScriptInfoCollection scripts) {
      base.GetScripts(scripts);
      if (manualBuildScript != string.Empty) {
        ScriptInfo info = new ScriptInfo();
        info.Control = this;
        info.EventArgType = typeof(EventArgs);
        info.EventDelegateType = typeof(EventHandler);
        info.EventName = "ManualBuild";
        info.ScriptText = manualBuildScript;
        scripts.Add(info);
      }
    }




    /// <summary>
    /// Printable area inside the margins: it starts at (left, top) and loses both margins on each
    /// axis. For example, a page 1000 wide with left 100 and right 150 gives X 100 and width 750.
    /// </summary>
    public VectorRect GetInternalRectangle() {
      Vector sz = PageSize;
      return new VectorRect(margins.Left, margins.Top, sz.X - margins.Right - margins.Left, sz.Y - margins.Bottom - margins.Top);
    }


    /// <summary>
    /// Copies the page setup onto the produced page. Margins are not copied here; RenderInstance
    /// clones them right after this call.
    /// </summary>
    protected override void PopulateProperties(ReportControl production) {
      base.PopulateProperties(production);
      Page page=production as Page;
      page.Orientation = this.Orientation;
      page.PaperKind = this.PaperKind;
      page.CustomSize = this.CustomSize;
    }



    /// <summary>
    /// Registers this page as the template before producing the first page. Without ManualBuild
    /// handlers, the regular bands render in GetSortedBands order. With handlers attached, the
    /// handlers run instead and no band is rendered here.
    /// </summary>
    public override void Render() {
      Engine.TemplatePage = this;
      RenderInstance();

      if (ManualBuild == null) {
        foreach (IRegularBand band in GetSortedBands()) {
          band.Render();
        }
      }
      else {
        RaiseManualBuild();
      }
    }




    /// <summary>
    /// Starts a new output page from this template and returns it.
    /// </summary>
    public Page RenderInstance() {
      // Cancellation is checked before the page number or the output document change.
      Engine.CheckCancel();
      Page production = new Page();
      // The page number, the document's page list, the current production page and the cross-page
      // list are all updated before RaiseGenerate, so Generate handlers already see the new page
      // as current.
      Engine.PageNumber++;
      Engine.productionDocument.Pages.Add(production);
      Engine.ProductionPage = production;
      Engine.crossPages.Add(production);
      RaiseGenerate();
      PopulateProperties(production);
      // Each produced page gets its own clone of the template margins rather than the same
      // instance.
      production.Margins = (Margins)this.Margins.Clone();
      // Layout state is reset for the new page: no used height or width, rendering limited to this
      // template's area inside the margins, a clear-page flag set, and the caret at (0, 0).
      Engine.UsedHeight = 0.0F;
      Engine.UsedWidth = 0.0F;
      Engine.PageRenderArea = this.GetInternalRectangle();
      Engine.IsClearPage = true;
      Engine.Caret = new Vector(0.0F, 0.0F);


      // First pass: every child that is not a Section is prepared, and is rendered only if it is
      // visible after Prepare.
      foreach (ReportControl control in Controls) {
        if (!(control is Section)) {
          control.Prepare();
          if (control.Visible)
            control.Render();
        }
      }


      // Second pass renders the PageBand children after the first pass has handled the other
      // children.
      foreach (ReportControl control in Controls) {
        if (control is PageBand) {
          control.Render();
        }
      }

      return production;
    }





    /// <summary>
    /// Collects the IRegularBand children and sorts them by ascending SortPriority, breaking ties
    /// by placing the upper band (smaller Location.Y) first. For priorities 2, 1, 1 at Y 0, 50, 10,
    /// the passes produce (1, Y 10), (1, Y 50), (2, Y 0).
    /// </summary>
    protected IRegularBand[] GetSortedBands() {
      ArrayList array = new ArrayList();
      foreach (ReportControl control in Controls) {
        if (control is IRegularBand)
          array.Add(control);
      }
      IRegularBand[] bands = (IRegularBand[])array.ToArray(typeof(IRegularBand));
      // Exchange sort: each position i is compared with every later position and swapped whenever
      // the later band should come first, so bands[i] holds the smallest remaining band once its
      // inner loop ends. A pair with equal priority and equal Y is left unswapped.
      for (int i = 0; i < bands.Length; i++) {
        int j = i + 1;
        while (j < bands.Length) {
          if ((bands[i].SortPriority > bands[j].SortPriority) ||
            ((bands[i].SortPriority == bands[j].SortPriority) &&
            (((ReportControl)bands[i]).Location.Y > ((ReportControl)bands[j]).Location.Y))) {
            IRegularBand band = bands[i];
            bands[i] = bands[j];
            bands[j] = band;
          }
          j++;
        }
      }
      return bands;
    }

    #endregion

    /// <summary>
    /// The line a trial edition puts on every page (painted here, written by the PDF export).
    /// </summary>
    public const string TrialNotice = "Report Sharp-Shooter - Unregistered";

    protected override void OnPaint(PaintArguments args) {
      base.OnPaint(args);

      // Only the trial edition paints the notice, in red 12-point Arial at (100, 100) in the given
      // graphics. It is drawn after the base paint, so it lies on top.
      if (JalveVex.Reporting.Register.Version == ProductVersion.Trial) {
        Graphics g=args.Graphics;
        g.DrawString(TrialNotice, new Font("Arial", 12), Brushes.Red, 100, 100);
      }
    }

    #region Mouse support


    /// <summary>
    /// Hit test: the point is made relative to the page's Location and offered to the children from
    /// last to first, so the last-added child that claims it wins. When no child matches, the page
    /// itself is returned, so the result is never null.
    /// </summary>
    public override ReportControl ControlAt(PointF point) {
      PointF pt = new PointF(point.X - Location.X, point.Y - Location.Y);

      for (int i = Controls.Count - 1; i >= 0; i--) {
        ReportControl child = Controls[i];
        ReportControl result = child.ControlAt(pt);
        if (result != null)
          return result;
      }
      return this;
    }



    /// <summary>
    /// Finds a container for c only when c's PageLocation lies inside the area given by Location
    /// and TemplateSize. Children are asked from last to first, and the page is the fallback inside
    /// that area. Null means c lies outside it.
    /// </summary>
    public override IContainerControl FindParent(ReportControl c) {
      if (new VectorRect(Location, TemplateSize).Contains(c.PageLocation)) {

        for (int i = Controls.Count - 1; i >= 0; i--) {
          ReportControl child = Controls[i];
          IContainerControl parent = child.FindParent(c);
          if (parent != null)
            return parent;
        }
        return this;
      }
      return null;
    }

        #endregion

    }
}
