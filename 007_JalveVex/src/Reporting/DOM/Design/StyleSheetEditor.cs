/*
 * A modal editor for a StyleSheet value. It edits a clone of the sheet, or a new one when the
 * value is null, so the caller's sheet changes only if the user presses OK. A list shows the
 * styles and a PropertyGrid edits the selected one. The buttons add and remove styles, and they
 * read or write the whole sheet through XmlSerializationManager. Every handler changes the
 * captured sheet variable and then calls fill, so the list always mirrors the current sheet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using JalveVex.Basics.Serialization;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Edits the styles of a document: a list of styles and the properties of the chosen one; loads and saves style files.
	/// </summary>
	internal class StyleSheetEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Cloning here lets Cancel return the original value as it was, even after styles were
			// added, removed or edited.
			StyleSheet sheet = value == null ? new StyleSheet() : (StyleSheet)((StyleSheet)value).Clone();
			Form form = new Form();
			form.Text = "Styly";
			form.ClientSize = new Size(520, 360);
			form.StartPosition = FormStartPosition.CenterScreen;
			ListBox list = new ListBox();
			list.SetBounds(8, 8, 160, 280);
			PropertyGrid grid = new PropertyGrid();
			grid.SetBounds(176, 8, 336, 310);
			Button add = new Button(); add.Text = "Přidat"; add.SetBounds(8, 296, 76, 23);
			Button remove = new Button(); remove.Text = "Odebrat"; remove.SetBounds(92, 296, 76, 23);
			Button load = new Button(); load.Text = "Načíst..."; load.SetBounds(8, 328, 76, 23);
			Button save = new Button(); save.Text = "Uložit..."; save.SetBounds(92, 328, 76, 23);
			Button ok = new Button(); ok.Text = "OK"; ok.DialogResult = DialogResult.OK; ok.SetBounds(356, 328, 75, 23);
			Button cancel = new Button(); cancel.Text = "Storno"; cancel.DialogResult = DialogResult.Cancel; cancel.SetBounds(437, 328, 75, 23);
			// Rebuilds the list from whatever the sheet variable holds at the time of the call. It
			// is also the way a sheet swapped in by Load becomes visible.
			EventHandler fill = delegate
			{
				list.Items.Clear();
				foreach (Style s in sheet.Styles)
					list.Items.Add(s);
			};
			fill(null, EventArgs.Empty);
			list.SelectedIndexChanged += delegate { grid.SelectedObject = list.SelectedItem; };
			// A rename in the grid changes the style's text in the list, and the ListBox does not
			// repaint it on its own.
			grid.PropertyValueChanged += delegate { list.Refresh(); };
			add.Click += delegate
			{
				Style s = new Style();
				// The number comes from the current count. With two styles in the sheet, the new
				// name is "Style3".
				s.Name = "Style" + (sheet.Styles.Count + 1);
				sheet.Styles.Add(s);
				fill(null, EventArgs.Empty);
				list.SelectedItem = s;
			};
			remove.Click += delegate
			{
				if (list.SelectedItem != null)
				{
					sheet.Styles.Remove((Style)list.SelectedItem);
					fill(null, EventArgs.Empty);
				}
			};
			load.Click += delegate
			{
				using (OpenFileDialog d = new OpenFileDialog())
				{
					d.Filter = "Styly (*." + StyleSheet.StyleSheetExt + ")|*." + StyleSheet.StyleSheetExt;
					if (d.ShowDialog(form) == DialogResult.OK)
					{
						// This replaces the captured variable rather than copying into it. OK then
						// returns the loaded sheet, and Save writes that sheet.
						sheet = (StyleSheet)new XmlSerializationManager().DeSerialize(d.FileName);
						fill(null, EventArgs.Empty);
					}
				}
			};
			save.Click += delegate
			{
				using (SaveFileDialog d = new SaveFileDialog())
				{
					d.Filter = "Styly (*." + StyleSheet.StyleSheetExt + ")|*." + StyleSheet.StyleSheetExt;
					if (d.ShowDialog(form) == DialogResult.OK)
						new XmlSerializationManager().Serialize(sheet, d.FileName);
				}
			};
			form.Controls.AddRange(new Control[] { list, grid, add, remove, load, save, ok, cancel });
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// Inside a designer the editor service shows the dialog. With no provider or service,
			// the form shows itself.
			DialogResult result = edSvc != null ? edSvc.ShowDialog(form) : form.ShowDialog();
			// Any result other than OK returns the original value reference, and the edited clone
			// is dropped.
			return result == DialogResult.OK ? sheet : value;
		}
	}
}
