/*
 * Gives the user a dialog for adding, editing and deleting the name-to-object entries of an
 * ObjectPointerCollection. The constructor copies each key and its value into the sorted list box
 * as ObjectPointer items. All edits then work on those list items only. When the form closes, the
 * Closed handler clears the passed collection and refills it from the list. Add and Edit both open
 * EditObjectNameForm with the stored descriptor context. After Add, Delete and any selection
 * change, UpdateControls enables Edit and Delete only while an item is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace JalveVex.Reporting.Components.Design {
	/// <summary>
	/// Editor form for a collection of named object pointers.
	/// </summary>
	internal class ObjectPointerCollectionEditorForm : Form {
		private GroupBox groupBox1;
		private ListBox nameListBox;
		private Button editButton;
		private Button closeButton;
		private Button deleteButton;
		private Button addButton;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Descriptor context handed on to every EditObjectNameForm this dialog opens.
		/// </summary>
		private ITypeDescriptorContext context;
		/// <summary>
		/// The collection being edited. Nothing is written to it until the form's Closed event.
		/// </summary>
		private ObjectPointerCollection objects;

		public ObjectPointerCollectionEditorForm() {
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the controls exist before the list is filled.
		/// </summary>
		public ObjectPointerCollectionEditorForm(ITypeDescriptorContext context, ObjectPointerCollection objects) : this() {
			this.context = context;
			this.objects = objects;
			foreach (string name in objects.Keys) {
				nameListBox.Items.Add(new ObjectPointer(name, objects[name]));
			}
			// The list starts with no selection, so Edit and Delete start disabled.
			UpdateControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ObjectPointerCollectionEditorForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.nameListBox = new System.Windows.Forms.ListBox();
			this.editButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.nameListBox});
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 214);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Data Bindings List";
			// 
			// nameListBox
			// 
			this.nameListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nameListBox.IntegralHeight = false;
			this.nameListBox.Location = new System.Drawing.Point(3, 16);
			this.nameListBox.Name = "nameListBox";
			this.nameListBox.Size = new System.Drawing.Size(474, 195);
			this.nameListBox.Sorted = true;
			this.nameListBox.TabIndex = 0;
			this.nameListBox.DoubleClick += new System.EventHandler(this.nameListBox_DoubleClick);
			this.nameListBox.SelectedIndexChanged += new System.EventHandler(this.nameListBox_SelectedIndexChanged);
			// 
			// editButton
			// 
			this.editButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.editButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.editButton.Location = new System.Drawing.Point(85, 218);
			this.editButton.Name = "editButton";
			this.editButton.TabIndex = 5;
			this.editButton.Text = "&Edit";
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.closeButton.Location = new System.Drawing.Point(401, 218);
			this.closeButton.Name = "closeButton";
			this.closeButton.TabIndex = 7;
			this.closeButton.Text = "&Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.deleteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.deleteButton.Location = new System.Drawing.Point(165, 218);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.TabIndex = 6;
			this.deleteButton.Text = "&Delete";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// addButton
			// 
			this.addButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.addButton.Location = new System.Drawing.Point(5, 218);
			this.addButton.Name = "addButton";
			this.addButton.TabIndex = 4;
			this.addButton.Text = "&Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// ObjectPointerCollectionEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 244);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 230);
			this.Name = "ObjectPointerCollectionEditorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Data binding editor";
			this.Closed += new System.EventHandler(this.ObjectPointerCollectionEditorForm_Closed);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public ObjectPointerCollection Objects {
			get { return objects; }
		}

		private void UpdateControls() {
			editButton.Enabled = nameListBox.SelectedIndex != -1;
			// A selection already implies at least one item, so Delete ends up enabled exactly
			// when Edit is.
			deleteButton.Enabled = nameListBox.Items.Count > 0 && editButton.Enabled;
		}

		private void AddName() {
			// A new entry starts as "New_Name" with a null item and reaches the list only if the
			// dialog returns OK.
			ObjectPointer op = new ObjectPointer("New_Name", null);
			using (EditObjectNameForm form = new EditObjectNameForm(context, op)) {
				if (form.ShowDialog() == DialogResult.OK) {
					nameListBox.Items.Add(form.EditObject);
					nameListBox.Update();
					// The list is sorted, so the new item's position is looked up with IndexOf
					// rather than assumed to be the last one.
					nameListBox.SelectedIndex = nameListBox.Items.IndexOf(form.EditObject);
				}
			}
		}

		private void EditName() {
			if (nameListBox.SelectedIndex == -1) return;
			ObjectPointer op = (ObjectPointer)nameListBox.Items[nameListBox.SelectedIndex];
			using (EditObjectNameForm form = new EditObjectNameForm(context, op)) {
				if (form.ShowDialog() == DialogResult.OK) {
					nameListBox.Items[nameListBox.SelectedIndex] = form.EditObject;
					// Redraws the list so a changed name shows at once.
					nameListBox.Refresh();
				}
			}
		}

		private void DeleteName() {
			int idx = nameListBox.SelectedIndex;
			if (idx == -1) return;
			nameListBox.Items.RemoveAt(idx);
			// Keeps a selection after removal. Example: deleting index 2 of 3 items leaves 2
			// items, so the selection moves to index 1. Emptying the list leaves nothing selected.
			if (idx < nameListBox.Items.Count)
				nameListBox.SelectedIndex = idx;
			else if (nameListBox.Items.Count > 0)
				nameListBox.SelectedIndex = nameListBox.Items.Count - 1;
		}

		private void closeButton_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void addButton_Click(object sender, System.EventArgs e) {
			AddName();
			UpdateControls();
		}

		private void deleteButton_Click(object sender, System.EventArgs e) {
			DeleteName();
			UpdateControls();
		}

		private void editButton_Click(object sender, System.EventArgs e) {
			EditName();
		}

		private void nameListBox_DoubleClick(object sender, System.EventArgs e) {
			EditName();
		}

		private void ObjectPointerCollectionEditorForm_Closed(object sender, System.EventArgs e) {
			// Rebuilds the collection from scratch, so deleted names disappear and edited names
			// replace their old keys.
			objects.Clear();
			foreach (ObjectPointer op in nameListBox.Items) {
				objects.Add(op.Name, op.Item);
			}
		}

		private void nameListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			UpdateControls();
		}
	}
}
