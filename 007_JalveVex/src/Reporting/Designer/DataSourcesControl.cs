/*
 * A designer panel with two tabs, each holding a DataSourceTreeView: one lists data sources and
 * the other arranges fields by band. Build passes the manager and the document's script language
 * to both trees and then rebuilds them. Dragging a node whose Tag is ReportDragData starts a copy
 * drag-and-drop.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.DOM.Design;

namespace JalveVex.Reporting.Designer
{
	internal class DataSourcesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private DataSourceTreeView dataSourcesTreeView;
		private DataSourceTreeView bandsTreeView;
		private IDataSourceManager manager;
		private Page page;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DataSourcesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.bandsTreeView = new JalveVex.Reporting.DOM.Design.DataSourceTreeView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataSourcesTreeView = new JalveVex.Reporting.DOM.Design.DataSourceTreeView();
            this.tabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(264, 328);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.bandsTreeView);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(256, 299);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Bands";
            // 
            // bandsTreeView
            // 
            this.bandsTreeView.CurrentControl = null;
            this.bandsTreeView.DataSourceTreeType = JalveVex.Reporting.DOM.Design.DataSourceTreeType.ByBand;
            this.bandsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bandsTreeView.HideSelection = false;
            this.bandsTreeView.ImageIndex = -1;
            this.bandsTreeView.Location = new System.Drawing.Point(0, 0);
            this.bandsTreeView.Manager = null;
            this.bandsTreeView.Name = "bandsTreeView";
            this.bandsTreeView.PathSeparator = ".";
            this.bandsTreeView.SelectedImageIndex = -1;
            this.bandsTreeView.ShowNoneValue = false;
            this.bandsTreeView.ShowSpecialFields = true;
            this.bandsTreeView.Size = new System.Drawing.Size(256, 299);
            this.bandsTreeView.Sorted = true;
            this.bandsTreeView.TabIndex = 0;
            this.bandsTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataSourcesTreeView);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(256, 299);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "DataSources";
            // 
            // dataSourcesTreeView
            // 
            this.dataSourcesTreeView.CurrentControl = null;
            this.dataSourcesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataSourcesTreeView.HideSelection = false;
            this.dataSourcesTreeView.ImageIndex = -1;
            this.dataSourcesTreeView.Location = new System.Drawing.Point(0, 0);
            this.dataSourcesTreeView.Manager = null;
            this.dataSourcesTreeView.Name = "dataSourcesTreeView";
            this.dataSourcesTreeView.PathSeparator = ".";
            this.dataSourcesTreeView.SelectedImageIndex = -1;
            this.dataSourcesTreeView.ShowNoneValue = false;
            this.dataSourcesTreeView.ShowSpecialFields = true;
            this.dataSourcesTreeView.Size = new System.Drawing.Size(256, 299);
            this.dataSourcesTreeView.Sorted = true;
            this.dataSourcesTreeView.TabIndex = 1;
            this.dataSourcesTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            // 
            // DataSourcesControl
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "DataSourcesControl";
            this.Size = new System.Drawing.Size(264, 328);
            this.tabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public IDataSourceManager Manager 
		{
			get { return manager; }
			set { manager = value; }
		}

		[Browsable(false)]
		public Page Page 
		{
			get { return page; }
			set { page = value; }
		}

		/// <summary>
		/// Manager and Page are expected to be set first. With a null control, the band tree is
		/// anchored at the page.
		/// </summary>
		public void Build(ReportControl control) {
			dataSourcesTreeView.Manager = Manager;
            // The script language is copied only when a page with a document exists; otherwise the
            // trees keep their current setting.
            if (page != null && page.Document != null) {
                dataSourcesTreeView.ScriptLanguage = page.Document.ScriptLanguage;
                bandsTreeView.ScriptLanguage = page.Document.ScriptLanguage;
            }
            dataSourcesTreeView.BuildTree();

			bandsTreeView.Manager = Manager;
			if (control != null)
				bandsTreeView.CurrentControl = control;
			else
				bandsTreeView.CurrentControl = page;
			bandsTreeView.BuildTree();
		}

		/// <summary>
		/// Nodes whose Tag is null or another type start no drag.
		/// </summary>
		private void treeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			TreeView treeView = sender as TreeView;
			object data = ((TreeNode) e.Item).Tag;
			if(data != null && data is ReportDragData)
				treeView.DoDragDrop((ReportDragData) data, DragDropEffects.Copy);
		}
	}
}
