/*
 * Builds the report designer's main window around one ReportDesigner. The menu commands call the
 * designer directly. The toolbox, document tree, property grid, data sources tree and error list
 * each get the same designer through their Designer property and are refreshed by it. The form
 * listens to the designer's ToolsUpdated event to enable Undo, Redo and Paste and to show the file
 * name and a modified mark in the title. Preview renders the current template with the designer's
 * data sources into a separate viewer window, and opening and saving go through file dialogs to
 * the designer's template methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.View;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// The end-user designer window: menu, toolbox, design surface, document tree, properties,
	/// data sources and script errors around one ReportDesigner.
	/// </summary>
	public class DesignerForm : Form
	{
		/// <summary>
		/// The single design surface; every tool window and menu command below works on this
		/// instance.
		/// </summary>
		private ReportDesigner designer = new ReportDesigner();
		private DesignerToolBox toolBox = new DesignerToolBox();
		private DesignerDocumentTree documentTree = new DesignerDocumentTree();
		private DesignerPropertyGrid propertyGrid = new DesignerPropertyGrid();
		private DesignerDataSourcesTree dataSourcesTree = new DesignerDataSourcesTree();
		private DesignerErrorList errorList = new DesignerErrorList();
		/// <summary>
		/// Kept as fields because UpdateActions enables and disables them after each designer
		/// change.
		/// </summary>
		private MenuItem undoItem, redoItem, pasteItem;

		public DesignerForm()
		{
			Text = "Návrhář sestav";
			ClientSize = new Size(1000, 700);
			StartPosition = FormStartPosition.CenterScreen;
			// The menu is built first so these menu fields exist before UpdateActions runs at the
			// end of the constructor.
			Menu = CreateMenu();

			TabControl rightTabs = new TabControl();
			rightTabs.Dock = DockStyle.Fill;
			AddTab(rightTabs, "Vlastnosti", propertyGrid);
			AddTab(rightTabs, "Dokument", documentTree);
			AddTab(rightTabs, "Data", dataSourcesTree);
			Panel right = new Panel();
			right.Dock = DockStyle.Right;
			right.Width = 280;
			right.Controls.Add(rightTabs);

			toolBox.Dock = DockStyle.Left;
			toolBox.Width = 40;
			errorList.Dock = DockStyle.Bottom;
			errorList.Height = 100;
			designer.Dock = DockStyle.Fill;

			// WinForms docks controls in reverse order of adding, so the error list, toolbox and
			// right panel claim their edges first and the Fill designer, added first, gets the
			// space that is left. The splitter is added between designer and right panel so it
			// sits at the panel's left edge and lets the user resize it.
			Controls.Add(designer);
			Controls.Add(new Splitter() { Dock = DockStyle.Right });
			Controls.Add(right);
			Controls.Add(toolBox);
			Controls.Add(errorList);

			toolBox.Designer = designer;
			documentTree.Designer = designer;
			propertyGrid.Designer = designer;
			dataSourcesTree.Designer = designer;
			errorList.Designer = designer;
			// Any tool update inside the designer (selection, undo, mouse mode, document change)
			// refreshes the menu states and the title.
			designer.ToolsUpdated += delegate { UpdateActions(); };
			UpdateActions();
		}

		/// <summary>
		/// Puts a tool window into a new tab and makes it fill the page.
		/// </summary>
		private static void AddTab(TabControl tabs, string text, Control tool)
		{
			TabPage page = new TabPage(text);
			tool.Dock = DockStyle.Fill;
			page.Controls.Add(tool);
			tabs.TabPages.Add(page);
		}

		public ReportDesigner Designer { get { return designer; } }

		private MainMenu CreateMenu()
		{
			MainMenu menu = new MainMenu();
			MenuItem file = menu.MenuItems.Add("&Soubor");
			// Replaces the template with a fresh one that has a single page and no file name,
			// which also clears the undo history.
			file.MenuItems.Add("&Nový", delegate { designer.AttachDocument(string.Empty, null); });
			file.MenuItems.Add("&Otevřít...", delegate { OpenTemplate(); });
			file.MenuItems.Add("&Uložit", delegate { SaveTemplate(false); });
			file.MenuItems.Add("Uložit &jako...", delegate { SaveTemplate(true); });
			file.MenuItems.Add("-");
			file.MenuItems.Add("Ná&hled", delegate { Preview(); });
			file.MenuItems.Add("-");
			file.MenuItems.Add("&Konec", delegate { Close(); });

			MenuItem edit = menu.MenuItems.Add("Úp&ravy");
			undoItem = edit.MenuItems.Add("&Zpět", delegate { designer.Undo(); });
			undoItem.Shortcut = Shortcut.CtrlZ;
			redoItem = edit.MenuItems.Add("&Znovu", delegate { designer.Redo(); });
			redoItem.Shortcut = Shortcut.CtrlY;
			edit.MenuItems.Add("-");
			// Copy and Cut refresh the actions themselves because filling the clipboard does not
			// notify the designer's tools, so Paste would otherwise stay disabled.
			edit.MenuItems.Add("Vyj&mout", delegate { designer.Cut(); UpdateActions(); }).Shortcut = Shortcut.CtrlX;
			edit.MenuItems.Add("&Kopírovat", delegate { designer.Copy(); UpdateActions(); }).Shortcut = Shortcut.CtrlC;
			pasteItem = edit.MenuItems.Add("&Vložit", delegate { designer.Paste(); });
			pasteItem.Shortcut = Shortcut.CtrlV;
			edit.MenuItems.Add("&Odstranit", delegate { designer.DeleteSelectedObjects(); });

			MenuItem view = menu.MenuItems.Add("&Zobrazení");
			view.MenuItems.Add("Přiblížit", delegate { designer.ZoomIn(); });
			view.MenuItems.Add("Oddálit", delegate { designer.ZoomOut(); });
			view.MenuItems.Add("Šířka stránky", delegate { designer.SetZoom(ZoomMode.PageWidth, 1f); });
			view.MenuItems.Add("Celá stránka", delegate { designer.SetZoom(ZoomMode.WholePage, 1f); });
			view.MenuItems.Add("100 %", delegate { designer.SetZoom(ZoomMode.Scale, 1f); });
			view.MenuItems.Add("-");
			view.MenuItems.Add("Výběr", delegate { designer.MouseMode = new SelectMouseMode(); });
			view.MenuItems.Add("Lupa oknem", delegate { designer.MouseMode = new WindowZoomMouseMode(); });
			view.MenuItems.Add("Dynamická lupa", delegate { designer.MouseMode = new DynamicZoomMouseMode(); });
			view.MenuItems.Add("Oddálení kliknutím", delegate { designer.MouseMode = new ZoomOutMouseMode(); });
			view.MenuItems.Add("-");
			// Toggles the grid flag stored in the document itself, mirrors it in the check mark
			// and repaints, since changing the flag alone does not redraw the view.
			view.MenuItems.Add("Mřížka", delegate (object s, EventArgs e)
			{
				designer.Document.ShowGrid = !designer.Document.ShowGrid;
				((MenuItem)s).Checked = designer.Document.ShowGrid;
				designer.InvalidateView();
			});
			view.MenuItems.Add("Ohraničení objektů", delegate (object s, EventArgs e)
			{
				designer.ShowObjectBounds = !designer.ShowObjectBounds;
				((MenuItem)s).Checked = designer.ShowObjectBounds;
			});

			MenuItem page = menu.MenuItems.Add("S&tránka");
			page.MenuItems.Add("Přidat stránku", delegate
			{
				Page p = new Page();
				// CreateName picks the first free number, so with Page1 and Page2 present the new
				// page is named Page3; the PageNumber setter below then shows it and refreshes the
				// tools.
				p.Name = designer.CreateName(typeof(Page));
				designer.Document.Pages.Add(p);
				designer.PageNumber = designer.Document.Pages.Count - 1;
			});
			// The PageNumber setter ignores values outside the page range, so Previous on the
			// first page and Next on the last do nothing.
			page.MenuItems.Add("Předchozí", delegate { designer.PageNumber = designer.PageNumber - 1; });
			page.MenuItems.Add("Další", delegate { designer.PageNumber = designer.PageNumber + 1; });

			MenuItem tools = menu.MenuItems.Add("&Nástroje");
			tools.MenuItems.Add("Zkontrolovat skripty", delegate
			{
				// CheckScripts has already pushed any compiler errors to the error list, so only
				// success gets a message.
				if (designer.CheckScripts())
					MessageBox.Show(this, "Skripty jsou v pořádku.", Text);
			});
			MenuItem help = menu.MenuItems.Add("Nápo&věda");
			help.MenuItems.Add("O programu", delegate
			{
				using (JalveVex.Reporting.Components.Design.AboutForm f = new JalveVex.Reporting.Components.Design.AboutForm())
					f.ShowDialog(this);
			});
			return menu;
		}

		private void UpdateActions()
		{
			// Returns early when called before the menu items exist.
			if (undoItem == null)
				return;
			undoItem.Enabled = designer.CanUndo;
			redoItem.Enabled = designer.CanRedo;
			pasteItem.Enabled = designer.CanPaste;
			// An empty file name means the template was never loaded or saved, so a placeholder is
			// shown; an asterisk marks unsaved changes.
			string name = designer.FileName == string.Empty ? "(nová sestava)" : System.IO.Path.GetFileName(designer.FileName);
			Text = "Návrhář sestav - " + name + (designer.Modified ? " *" : string.Empty);
		}

		/// <summary>
		/// Renders the template with the data sources of the designer and shows the result.
		/// </summary>
		private void Preview()
		{
			ReportGenerator generator = new ReportGenerator();
			generator.Template = designer.Document;
			// Data sources are handed over only when the manager is a CompositeDataSourceManager;
			// otherwise none are set on the generator.
			CompositeDataSourceManager manager = designer.DataSourceManager as CompositeDataSourceManager;
			if (manager != null)
				generator.DataSources = manager.Objects;
			Document result;
			try
			{
				result = generator.RenderDocument();
			}
			catch (Exception ex)
			{
				// When rendering fails the scripts are compiled separately so the error list can
				// show compiler errors beside the message.
				designer.CheckScripts();
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The result is shown in a non-modal window owned by this form, so designing can
			// continue while the preview is open.
			Form form = new Form();
			form.Text = "Náhled";
			form.ClientSize = new Size(800, 600);
			ReportViewer viewer = new ReportViewer();
			viewer.Dock = DockStyle.Fill;
			form.Controls.Add(viewer);
			viewer.Document = result;
			form.Show(this);
		}

		private void OpenTemplate()
		{
			using (OpenFileDialog d = new OpenFileDialog())
			{
				d.Filter = "Šablony sestav (*.rst)|*.rst|Všechny soubory (*.*)|*.*";
				// A failed load throws out of this handler; a successful one resets selection,
				// undo history and the modified flag through AttachDocument.
				if (d.ShowDialog(this) == DialogResult.OK)
					designer.LoadTemplate(d.FileName);
			}
		}

		private void SaveTemplate(bool askName)
		{
			string name = designer.FileName;
			// Save As always asks for a name; plain Save asks only when the template has no file
			// yet. Cancelling the dialog returns without saving.
			if (askName || name == string.Empty)
			{
				using (SaveFileDialog d = new SaveFileDialog())
				{
					d.Filter = "Šablony sestav (*.rst)|*.rst";
					d.DefaultExt = "rst";
					if (d.ShowDialog(this) != DialogResult.OK)
						return;
					name = d.FileName;
				}
			}
			designer.SaveTemplate(name);
			// The designer's SaveTemplate does not notify its tools, so the title is refreshed
			// here to show the new file name and drop the modified mark.
			UpdateActions();
		}
	}
}
