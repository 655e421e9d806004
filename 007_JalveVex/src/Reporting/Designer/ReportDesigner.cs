/*
 * Hosts the report template being edited, paints its current page through a DesignerViewController
 * and forwards view mouse events to the active DesignerMouseMode. Edits are made on the objects
 * first and only then recorded as Commands through AddCommand, which feeds the undo and redo
 * stacks. Each change ends in UpdateTools, which passes a DesignerToolArgs with flags to every
 * registered tool window and then raises ToolsUpdated. AttachDocument resets all per-template
 * state, and copy and paste travel as XML text in a clipboard shared by every designer in the
 * process.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JalveVex.Basics.Drawing;
using JalveVex.Basics.Serialization;
using JalveVex.Reporting.CommandModel;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Rendering;
using JalveVex.Reporting.View;
using IContainerControl = JalveVex.Reporting.DOM.IContainerControl;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// The design surface of a report template: shows the current page, runs the mouse modes,
	/// keeps the selection, undo and redo, and tells its tool windows what changed.
	/// </summary>
	[ToolboxItem(false)]
	public class ReportDesigner : UserControl, IReportDesignerService, IMeasureUnitService
	{
		/// <summary>
		/// Replaced as a whole by AttachDocument; not null once the constructor has run.
		/// </summary>
		private Document document;
		/// <summary>
		/// Empty means the template has not been loaded or saved yet.
		/// </summary>
		private string fileName = string.Empty;
		private SelectionGroup selection = new SelectionGroup();
		/// <summary>
		/// Recreated for each attached document, with its own zoom and page position.
		/// </summary>
		private DesignerViewController viewController;
		private DesignerMouseMode mouseMode;
		/// <summary>
		/// Null when the last CheckScripts compiled without errors or none has run since the
		/// template was attached.
		/// </summary>
		private CompilerResults compilerResults;
		private IDataSourceManager dataSourceManager;
		private bool saveChanges = false;
		private bool modified = false;
		/// <summary>
		/// Registered tool windows; AddTool keeps each at most once.
		/// </summary>
		private ArrayList tools = new ArrayList();
		/// <summary>
		/// Commands already applied, newest last; Undo takes from the end and Redo pushes back onto
		/// it.
		/// </summary>
		private ArrayList undoList = new ArrayList();
		private ArrayList redoList = new ArrayList();
		/// <summary>
		/// Maps control names to the first control found with that name; rebuilt from the document
		/// before each use.
		/// </summary>
		private Hashtable nameList = new Hashtable();
		private PaintBox view = new PaintBox();
		private HScrollBar hScroll = new HScrollBar();
		private VScrollBar vScroll = new VScrollBar();
		/// <summary>
		/// XML of the last copied controls, static so a copy in one designer can be pasted in any
		/// other designer of the process; null until the first successful copy.
		/// </summary>
		private static string clipboard;

		public ReportDesigner()
		{
			hScroll.Dock = DockStyle.Bottom;
			vScroll.Dock = DockStyle.Right;
			view.Dock = DockStyle.Fill;
			view.BackColor = SystemColors.AppWorkspace;
			// The Fill view is added before the scroll bars so they claim the bottom and right
			// edges first.
			Controls.Add(view);
			Controls.Add(vScroll);
			Controls.Add(hScroll);
			view.Paint += new PaintEventHandler(ViewPaint);
			view.Resize += new EventHandler(ViewResize);
			view.MouseDown += new MouseEventHandler(ViewMouseDown);
			view.MouseMove += new MouseEventHandler(ViewMouseMove);
			view.MouseUp += new MouseEventHandler(ViewMouseUp);
			view.MouseWheel += new MouseEventHandler(ViewMouseWheel);
			view.KeyDown += new KeyEventHandler(ViewKeyDown);
			hScroll.Scroll += new ScrollEventHandler(HScrollScroll);
			vScroll.Scroll += new ScrollEventHandler(VScrollScroll);
			selection.Changed += new EventHandler(SelectionChanged);
			// The select mode is assigned before any document exists; ViewPaint and ViewResize
			// check for the still-missing controller.
			MouseMode = new SelectMouseMode();
			AttachDocument(string.Empty, null);
		}

		#region Document
		[Browsable(false)]
		public Document Document { get { return document; } }

		[Browsable(false)]
		public string FileName { get { return fileName; } }

		/// <summary>
		/// True once the template has been saved from the designer.
		/// </summary>
		[Browsable(false)]
		public bool SaveChanges { get { return saveChanges; } }

		[Browsable(false)]
		public bool Modified { get { return modified; } }

		/// <summary>
		/// Shows a template (a new one with one page when null).
		/// </summary>
		public void AttachDocument(string fileName, Document doc)
		{
			if (doc == null)
				doc = new Document();
			// A template always gets at least one page, so page 0 and CurrentPage are valid right
			// after attaching.
			if (doc.Pages.Count == 0)
			{
				Page page = new Page();
				page.Name = "Page1";
				doc.Pages.Add(page);
			}
			// Null is stored as empty so callers can compare FileName with string.Empty.
			this.fileName = fileName == null ? string.Empty : fileName;
			document = doc;
			// The old controller is dropped; its zoom and scroll position do not carry over to the
			// new template.
			viewController = new DesignerViewController(doc);
			viewController.ClientSize = view.ClientSize;
			viewController.Zoom = new Zoom(ZoomMode.PageWidth, 1f);
			viewController.NeedInvalidate += new EventHandler(ViewNeedInvalidate);
			// Undo and redo commands refer to objects of the previous template, so they are
			// discarded together with the selection.
			selection.Clear();
			undoList.Clear();
			redoList.Clear();
			compilerResults = null;
			modified = false;
			BuildNameList();
			DesignerToolArgs args = new DesignerToolArgs();
			// Every flag is set so each tool rebuilds itself completely for the new template.
			args.Init = args.DocumentChanged = args.SelectionChange = args.UpdateView = args.UpdateActions = args.UpdateErrorList = true;
			UpdateTools(args);
			view.Invalidate();
		}

		public void LoadTemplate(string fileName)
		{
			// A deserialization error or a root that is not a Document throws before
			// AttachDocument, so the current template stays.
			AttachDocument(fileName, (Document)new XmlSerializationManager().DeSerialize(fileName));
		}

		public void SaveTemplate(string fileName)
		{
			// Tools are not notified here; callers refresh whatever shows the file name or
			// modified state.
			new XmlSerializationManager().Serialize(document, fileName);
			this.fileName = fileName;
			saveChanges = true;
			modified = false;
		}

		[Browsable(false)]
		public IDataSourceManager DataSourceManager
		{
			get { return dataSourceManager; }
			set
			{
				dataSourceManager = value;
				DesignerToolArgs args = new DesignerToolArgs();
				// Tools such as the data sources tree rebuild from the new manager.
				args.DocumentChanged = true;
				UpdateTools(args);
			}
		}

		[Browsable(false)]
		public Hashtable NameList { get { return nameList; } }

		private void BuildNameList()
		{
			nameList.Clear();
			foreach (Page page in document.Pages)
				AddNames(page);
		}

		private void AddNames(ReportControl c)
		{
			// Empty names are skipped, and on a duplicate name the first control found keeps the
			// entry; containers are searched recursively.
			if (c.Name != string.Empty && !nameList.ContainsKey(c.Name))
				nameList.Add(c.Name, c);
			IContainerControl container = c as IContainerControl;
			if (container != null)
				foreach (ReportControl child in container.Controls)
					AddNames(child);
		}

		/// <summary>
		/// A name not used yet in the template: the type name and a number.
		/// </summary>
		public string CreateName(Type type)
		{
			// Rebuilt first because controls may have been added, removed or renamed since the
			// last build. With TextBox1 and TextBox2 present, TextBox3 is returned; the short type
			// name is used.
			BuildNameList();
			int i = 1;
			while (nameList.ContainsKey(type.Name + i))
				i++;
			return type.Name + i;
		}
		#endregion

		#region View
		[Browsable(false)]
		public SelectionGroup Selection { get { return selection; } }

		internal DesignerViewController ViewController { get { return viewController; } }

		[Browsable(false)]
		public int PageNumber
		{
			get { return viewController.PageNumber; }
			set
			{
				// Out-of-range values are ignored without error.
				if (value >= 0 && value < document.Pages.Count)
				{
					viewController.PageNumber = value;
					UpdateView();
				}
			}
		}

		[Browsable(false)]
		public Page CurrentPage
		{
			// Count 0 does not occur after AttachDocument, which adds a page to an empty template.
			get { return document.Pages.Count == 0 ? null : document.Pages[viewController.PageNumber]; }
		}

		[Browsable(false)]
		public DesignerMouseMode MouseMode
		{
			get { return mouseMode; }
			set
			{
				// Null falls back to the select mode. The cursor is read once here, so a mode must
				// set its cursor field before it is assigned.
				mouseMode = value == null ? new SelectMouseMode() : value;
				mouseMode.Designer = this;
				view.Cursor = mouseMode.Cursor;
				DesignerToolArgs args = new DesignerToolArgs();
				args.UpdateView = true;
				args.UpdateActions = true;
				UpdateTools(args);
			}
		}

		public bool ShowObjectBounds
		{
			get { return viewController.ShowObjectBounds; }
			set { viewController.ShowObjectBounds = value; }
		}

		/// <summary>
		/// The document changed: names, tools and view are brought up to date.
		/// </summary>
		public void UpdateView()
		{
			BuildNameList();
			DesignerToolArgs args = new DesignerToolArgs();
			// Unlike the overload below, this rebuilds the name list and sets every flag except
			// Init and UpdateErrorList.
			args.DocumentChanged = args.SelectionChange = args.UpdateView = args.UpdateActions = true;
			UpdateTools(args);
			InvalidateView();
		}

		public void UpdateView(DesignerToolArgs args)
		{
			UpdateTools(args);
			InvalidateView();
		}

		public void InvalidateView()
		{
			view.Invalidate();
		}

		public void ZoomIn() { viewController.ZoomIn(); }
		public void ZoomOut() { viewController.ZoomOut(); }
		public void SetZoom(ZoomMode mode, float scale) { viewController.Zoom = new Zoom(mode, scale); }

		private void ViewNeedInvalidate(object sender, EventArgs e)
		{
			UpdateScrollBars();
			view.Invalidate();
		}

		private static int ToScroll(float value)
		{
			// Clamps a float position to what a ScrollBar accepts and truncates it: -3.2 gives 0,
			// 120.7 gives 120, and huge values stop at int.MaxValue / 2.
			return (int)Math.Max(0, Math.Min(int.MaxValue / 2, value));
		}

		private void UpdateScrollBars()
		{
			hScroll.Visible = viewController.HScrollBarActive;
			if (hScroll.Visible)
			{
				hScroll.Maximum = ToScroll(viewController.HScrollBarMaximum);
				// Large and small changes are kept at least 1.
				hScroll.LargeChange = Math.Max(1, ToScroll(viewController.HScrollBarLarge));
				hScroll.SmallChange = Math.Max(1, ToScroll(viewController.HScrollBarSmall));
				// Value is clamped to Maximum because a ScrollBar throws when Value lies outside
				// its range.
				hScroll.Value = Math.Min(hScroll.Maximum, ToScroll(viewController.HScrollBarPosition));
			}
			vScroll.Visible = viewController.VScrollBarActive;
			if (vScroll.Visible)
			{
				vScroll.Maximum = ToScroll(viewController.VScrollBarMaximum);
				vScroll.LargeChange = Math.Max(1, ToScroll(viewController.VScrollBarLarge));
				vScroll.SmallChange = Math.Max(1, ToScroll(viewController.VScrollBarSmall));
				vScroll.Value = Math.Min(vScroll.Maximum, ToScroll(viewController.VScrollBarPosition));
			}
		}

		private void HScrollScroll(object sender, ScrollEventArgs e)
		{
			viewController.HScrollBarPosition = e.NewValue;
		}

		private void VScrollScroll(object sender, ScrollEventArgs e)
		{
			viewController.VScrollBarPosition = e.NewValue;
		}

		private void ViewPaint(object sender, PaintEventArgs e)
		{
			if (viewController == null)
				return;
			// The page is drawn first and the mouse mode's overlay on top of it.
			viewController.Paint(e.Graphics);
			mouseMode.OnPaint(e);
		}

		private void ViewResize(object sender, EventArgs e)
		{
			if (viewController != null)
				viewController.ClientSize = view.ClientSize;
		}

		private void ViewMouseDown(object sender, MouseEventArgs e)
		{
			// Focus lets the view receive the Delete and Escape keys handled in ViewKeyDown.
			view.Focus();
			mouseMode.MouseDown(new MouseModeArgs(e, Control.ModifierKeys));
		}

		private void ViewMouseMove(object sender, MouseEventArgs e)
		{
			mouseMode.MouseMove(new MouseModeArgs(e, Control.ModifierKeys));
		}

		private void ViewMouseUp(object sender, MouseEventArgs e)
		{
			mouseMode.MouseUp(new MouseModeArgs(e, Control.ModifierKeys));
		}

		private void ViewMouseWheel(object sender, MouseEventArgs e)
		{
			// True for a forward wheel turn, false for a backward one or a delta of 0.
			viewController.MouseWheel(e.Delta > 0);
		}

		private void ViewKeyDown(object sender, KeyEventArgs e)
		{
			// Delete removes the selected controls; Escape leaves a zoom mode and returns to plain
			// selection.
			if (e.KeyCode == Keys.Delete)
				DeleteSelectedObjects();
			else if (e.KeyCode == Keys.Escape)
				MouseMode = new SelectMouseMode();
		}

		private void SelectionChanged(object sender, EventArgs e)
		{
			DesignerToolArgs args = new DesignerToolArgs();
			args.SelectionChange = true;
			args.UpdateActions = true;
			UpdateTools(args);
			view.Invalidate();
		}
		#endregion

		#region Tools
		internal void AddTool(DesignerToolControl tool)
		{
			// A duplicate registration is ignored, but the tool is still updated at once with Init
			// so a tool attached after the template is loaded fills itself.
			if (!tools.Contains(tool))
				tools.Add(tool);
			DesignerToolArgs args = new DesignerToolArgs();
			args.Init = args.DocumentChanged = args.SelectionChange = args.UpdateView = true;
			tool.UpdateTool(args);
		}

		internal void RemoveTool(DesignerToolControl tool)
		{
			tools.Remove(tool);
		}

		public event EventHandler ToolsUpdated;

		private void UpdateTools(DesignerToolArgs args)
		{
			// A copy of the list is walked so a tool may add or remove tools while updating
			// without breaking the enumeration.
			foreach (DesignerToolControl tool in tools.ToArray())
				tool.UpdateTool(args);
			// DesignerForm uses this to refresh its menu states and title.
			if (ToolsUpdated != null)
				ToolsUpdated(this, EventArgs.Empty);
		}
		#endregion

		#region Commands
		/// <summary>
		/// The command must already be applied; adding it starts a new branch of history, so redo
		/// is cleared, and the template counts as modified.
		/// </summary>
		public void AddCommand(Command command)
		{
			undoList.Add(command);
			redoList.Clear();
			modified = true;
		}

		public bool CanUndo { get { return undoList.Count > 0; } }
		public bool CanRedo { get { return redoList.Count > 0; } }

		public void Undo()
		{
			if (!CanUndo)
				return;
			// Last in, first out: the newest command is undone and moves onto the redo stack.
			Command c = (Command)undoList[undoList.Count - 1];
			undoList.RemoveAt(undoList.Count - 1);
			c.Undo();
			redoList.Add(c);
			// Selection is cleared because undone or redone commands can remove selected controls
			// from the document.
			selection.Clear();
			UpdateView();
		}

		public void Redo()
		{
			if (!CanRedo)
				return;
			Command c = (Command)redoList[redoList.Count - 1];
			redoList.RemoveAt(redoList.Count - 1);
			c.Redo();
			undoList.Add(c);
			selection.Clear();
			UpdateView();
		}

		public void DeleteSelectedObjects()
		{
			CompositeCommand cmd = new CompositeCommand();
			foreach (ReportControl c in selection.MainSelection)
			{
				IContainerControl parent = c.Parent as IContainerControl;
				// Pages and controls whose parent is not a container are left in place.
				if (c is Page || parent == null)
					continue;
				// The index is taken before removal so undo can reinsert the control at its old
				// position.
				int index = parent.Controls.IndexOf(c);
				parent.Controls.Remove(c);
				cmd.Commands.Add(new DeleteCommand(c, parent.Controls, index));
			}
			// With nothing deletable selected, no command is recorded and the selection is kept.
			if (cmd.Commands.Count == 0)
				return;
			// All deletions form one composite command, so one Undo restores them all.
			AddCommand(cmd);
			selection.Clear();
			UpdateView();
		}

		public void Copy()
		{
			ReportClipboard clip = new ReportClipboard();
			// Each control is deep-copied first through CloneControl; pages are never copied.
			foreach (ReportControl c in selection.MainSelection)
				if (!(c is Page))
					clip.Controls.Add((ReportControl)CloneControl(c));
			// With nothing copyable the previous clipboard text is kept.
			if (clip.Controls.Count == 0)
				return;
			StringWriter w = new StringWriter();
			new XmlSerializationManager().Serialize(clip, w);
			clipboard = w.ToString();
		}

		public void Cut()
		{
			Copy();
			DeleteSelectedObjects();
		}

		public bool CanPaste { get { return clipboard != null; } }

		/// <summary>
		/// Puts the copied controls into the selected container (or the current page), renamed when their names are taken.
		/// </summary>
		public void Paste()
		{
			if (clipboard == null)
				return;
			// The text is deserialized anew each time, so pasting twice creates two independent
			// sets of controls.
			ReportClipboard clip = (ReportClipboard)new XmlSerializationManager().DeSerialize(new StringReader(clipboard));
			IContainerControl target = selection.Main as IContainerControl;
			// When the main selected object is not a container, the controls go onto the current
			// page.
			if (target == null)
				target = CurrentPage;
			CompositeCommand cmd = new CompositeCommand();
			ArrayList pasted = new ArrayList();
			foreach (ReportControl c in clip.Controls)
				pasted.Add(c);
			foreach (ReportControl c in pasted)
			{
				// Controls the target refuses are skipped silently.
				if (!target.IsValidChild(c))
					continue;
				Rename(c);
				// Shifted by one grid step on each axis so the copy does not cover the original;
				// with GridStep 0.5 a control at (2, 3) lands at (2.5, 3.5).
				c.Location = c.Location + new Vector(document.GridStep, document.GridStep);
				target.Controls.Add(c);
				cmd.Commands.Add(new AddCommand(c, target.Controls, target.Controls.IndexOf(c)));
			}
			// If the target refused every control, nothing is recorded.
			if (cmd.Commands.Count == 0)
				return;
			AddCommand(cmd);
			selection.Select((ReportControl[])new ArrayList(pasted).ToArray(typeof(ReportControl)));
			UpdateView();
		}

		private void Rename(ReportControl c)
		{
			BuildNameList();
			// An empty or taken name becomes CreateName's first free one, e.g. Label2 when Label1
			// is used; children of containers are renamed the same way.
			if (c.Name == string.Empty || nameList.ContainsKey(c.Name))
				c.Name = CreateName(c.GetType());
			nameList[c.Name] = c;
			IContainerControl container = c as IContainerControl;
			if (container != null)
				foreach (ReportControl child in container.Controls)
					Rename(child);
		}

		private static object CloneControl(ReportControl c)
		{
			// A deep copy made by writing the control to XML and reading it back.
			StringWriter w = new StringWriter();
			XmlSerializationManager m = new XmlSerializationManager();
			m.Serialize(c, w);
			return m.DeSerialize(new StringReader(w.ToString()));
		}
		#endregion

		#region Scripts
		[Browsable(false)]
		public CompilerResults CompilerResults { get { return compilerResults; } }

		/// <summary>
		/// Compiles the scripts of the template; the errors go to the error list.
		/// </summary>
		public bool CheckScripts()
		{
			ScriptGenerator generator = new ScriptGenerator(document);
			try
			{
				// Generation runs before compilation; only a ScriptException is caught, and it
				// carries the compiler results shown in the error list.
				generator.GenerateScript();
				generator.CompileScript();
				compilerResults = null;
			}
			catch (ScriptException ex)
			{
				compilerResults = ex.CompilerResults;
			}
			DesignerToolArgs args = new DesignerToolArgs();
			args.UpdateErrorList = true;
			UpdateTools(args);
			// True when the scripts compiled without errors.
			return compilerResults == null;
		}
		#endregion

		#region Services
		public void ObjectPropertyChanged(object component, string propertyName, object oldValue, object newValue)
		{
			// The editor has already changed the property; the command only records it for undo,
			// new value before old.
			AddCommand(new ChangePropertyCommand(component, propertyName, newValue, oldValue));
			UpdateView();
		}

		public void ObjectBindingChanged(object component, string propertyName, string oldExpression, string newExpression)
		{
			ReportControl control = component as ReportControl;
			// Only a binding that already exists on a ReportControl is recorded; any other change
			// just marks the template modified without an undo step.
			ReportDataBinding binding = control == null ? null : control.DataBindings.FindBinding(propertyName);
			if (binding != null)
				AddCommand(new ChangePropertyCommand(binding, "Expression", newExpression, oldExpression));
			else
				modified = true;
			UpdateView();
		}

		/// <summary>
		/// Centimeters when no document is attached.
		/// </summary>
		public Unit MeasureUnit { get { return document == null ? Unit.Centimeter : document.MetricUnit; } }
		#endregion
	}
}
