/*
 * Designer tool panel that lists the errors from the designer's last script compilation and opens
 * the script behind an error on double-click. UpdateTool refills the list box from
 * Designer.CompilerResults and keeps a parallel errors list whose entries match list box rows by
 * index. The double-click handler reads the entry for the selected row and edits the data binding
 * or Script property it names in a ScriptEditorForm. It then records the change with
 * designer.AddCommand and refreshes the designer view.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.CodeDom.Compiler;
using JalveVex.Reporting;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.DOM.Design;

namespace JalveVex.Reporting.Designer {
	[ToolboxBitmap(typeof(DesignerErrorList))]
	public class DesignerErrorList : DesignerToolControl {
		private System.Windows.Forms.GroupBox errorListGroupBox;
		private System.Windows.Forms.ListBox errorListBox;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// One row's error, split into the report object and property it came from, plus its
		/// position in the script.
		/// </summary>
		private struct ErrorInfo {
			public string ObjectName;
			public string PropertyName;
			public string ErrorText;
			public int Line;
			public int Column;
		}

		/// <summary>
		/// Entries are added in the same order as the list box items, so a list box index selects
		/// the matching ErrorInfo.
		/// </summary>
		private ArrayList errors = new ArrayList();
		private CompilerResults compilerResults;

		public DesignerErrorList() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.errorListGroupBox = new System.Windows.Forms.GroupBox();
			this.errorListBox = new System.Windows.Forms.ListBox();
			this.errorListGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorListGroupBox
			// 
			this.errorListGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.errorListBox});
			this.errorListGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.errorListGroupBox.Name = "errorListGroupBox";
			this.errorListGroupBox.Size = new System.Drawing.Size(560, 232);
			this.errorListGroupBox.TabIndex = 0;
			this.errorListGroupBox.TabStop = false;
			this.errorListGroupBox.Text = "Error List";
			// 
			// errorListBox
			// 
			this.errorListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.errorListBox.IntegralHeight = false;
			this.errorListBox.Location = new System.Drawing.Point(3, 16);
			this.errorListBox.Name = "errorListBox";
			this.errorListBox.Size = new System.Drawing.Size(554, 213);
			this.errorListBox.TabIndex = 0;
			this.errorListBox.DoubleClick += new System.EventHandler(this.errorListBox_DoubleClick);
			// 
			// DesignerErrorList
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.errorListGroupBox});
			this.Name = "DesignerErrorList";
			this.Size = new System.Drawing.Size(560, 232);
			this.errorListGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion		

		public override void UpdateTool(DesignerToolArgs e) {
			// Init clears only the visible rows; the errors list is rebuilt on the next error list
			// update.
			if (e.Init) errorListBox.Items.Clear();
			if (e.UpdateErrorList) UpdateErrorList();			
		}

		private void UpdateErrorList() {
			compilerResults = Designer.CompilerResults;
			errorListBox.BeginUpdate();
			errorListBox.Items.Clear();
			errors.Clear();
			if (Designer.CompilerResults != null) {
				ErrorInfo er;
				foreach (CompilerError error in compilerResults.Errors) {
					er = new ErrorInfo();
					string fileName = error.FileName;
					// The file name is cut after its last backslash, '$' becomes '.', and the
					// result is split at the first dot. For example, "TextBox1$Text" gives
					// "TextBox1.Text", with ObjectName "TextBox1" and PropertyName "Text"; with no
					// dot, the whole name is the object and the property is empty.
					int index = fileName.LastIndexOf("\\");
					fileName = fileName.Substring(index + 1).Replace("$", ".");
					int dotIndex = fileName.IndexOf(".");
					er.ObjectName = dotIndex < 0 ? fileName : fileName.Substring(0, dotIndex);
					er.PropertyName = dotIndex < 0 ? string.Empty : fileName.Substring(dotIndex + 1);
					er.Line = error.Line;
					er.Column = error.Column;
					er.ErrorText = error.ErrorText;
					errors.Add(er);
					errorListBox.Items.Add(fileName + "  line: " + er.Line + " column: " + er.Column +  " " + er.ErrorText);
				}
			}
			errorListBox.EndUpdate();
		}

		private void errorListBox_DoubleClick(object sender, System.EventArgs e) {
			// Double-clicking with no row selected does nothing.
			if (errorListBox.SelectedIndex == -1) return;
			
			ReportDesigner designer = Designer;
			ErrorInfo er = (ErrorInfo)errors[errorListBox.SelectedIndex];
			ReportControl control = designer.Document.ControlByName(er.ObjectName);
			bool checkDataBindings = false;
			PropertyInfo pi;
			if (control != null) {
				// A data binding is looked up only when the control has a public instance property
				// with that name.
				pi = control.GetType().GetProperty(er.PropertyName, BindingFlags.Public | BindingFlags.Instance);
				ReportDataBinding db = pi != null ? control.DataBindings.FindBinding(er.PropertyName) : null;
				if (db != null) {
					using (ScriptEditorForm form = new ScriptEditorForm(Designer)) {
						string oldValue = db.Expression;
						form.textBox.Text = db.Expression;
						// The caret is placed at the error's column in the expression text.
						form.textBox.SelectionStart = er.Column;
						form.textBox.SelectionLength = 0;
						if (form.ShowDialog(ParentForm) == DialogResult.OK) {
							// Text that is empty after trimming removes the binding and records a
							// delete command with its old index. Any other changed text replaces
							// the expression and records a property change with the old value.
							if (oldValue != form.textBox.Text.Trim())
								if (form.textBox.Text.Trim() == string.Empty) {
									int index = control.DataBindings.IndexOf(db);
									control.DataBindings.Remove(db);
									designer.AddCommand(new JalveVex.Reporting.CommandModel.DeleteCommand(db, control.DataBindings, index));
								} else {
									db.Expression = form.textBox.Text;
									designer.AddCommand(new JalveVex.Reporting.CommandModel.ChangePropertyCommand(db, "Expression", form.textBox.Text, oldValue));
								}
						}
						// Set even when the dialog is cancelled, so the script-property fallback
						// is skipped and the view still refreshes.
						checkDataBindings = true;
						designer.Selection.SelectedObject = control;
					}
				}
			}
			if (!checkDataBindings) {
				// Without a matching binding, the error is looked up as a property named
				// PropertyName plus "Script". It is looked up on the control, or on the document
				// when no control has ObjectName.
				object o = control == null ? (object)designer.Document : control;
				pi = o.GetType().GetProperty(er.PropertyName + "Script", BindingFlags.Instance | BindingFlags.Public);
				if (pi != null) {
					using (ScriptEditorForm form = new ScriptEditorForm(Designer)) {
						string oldValue = (string)pi.GetValue(o, null);
						form.textBox.Text = oldValue;
						form.textBox.SelectionStart = er.Column;
						form.textBox.SelectionLength = 0;
						if (form.ShowDialog(ParentForm) == DialogResult.OK) {
							if (form.textBox.Text != oldValue) {
								pi.SetValue(o, form.textBox.Text, null);
								designer.AddCommand(new JalveVex.Reporting.CommandModel.ChangePropertyCommand(o, pi.Name, form.textBox.Text, oldValue));
							}
						}
						checkDataBindings = true;
						designer.Selection.SelectedObject = o;
					}
				}
			}
			
			// The view is refreshed with a selection change only when an editor was opened.
			if (checkDataBindings) {
				DesignerToolArgs args = new DesignerToolArgs();
				args.SelectionChange = true;
				designer.UpdateView(args);
			}		
		}
	}
}
