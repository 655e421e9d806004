/*
 * A designer tool panel hosting a DataSourcesControl, which it rebuilds from the designer's data
 * source manager and current page. A rebuild is attempted at construction and whenever the panel
 * becomes visible. It also happens on UpdateTool calls flagging init, a document change or a
 * selection change, as long as the panel is visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Data;

namespace JalveVex.Reporting.Designer
{
	[ToolboxBitmap(typeof(DesignerDataSourcesTree))]
	public class DesignerDataSourcesTree : DesignerToolControl
	{
		private System.Windows.Forms.ImageList imageList;
		private JalveVex.Reporting.Designer.DataSourcesControl dataSourcesControl;
		private System.ComponentModel.IContainer components;

		public DesignerDataSourcesTree()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Init();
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
			this.components = new System.ComponentModel.Container();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.dataSourcesControl = new JalveVex.Reporting.Designer.DataSourcesControl();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// dataSourcesControl
			// 
			this.dataSourcesControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataSourcesControl.Location = new System.Drawing.Point(0, 0);
			this.dataSourcesControl.Manager = null;
			this.dataSourcesControl.Name = "dataSourcesControl";
			this.dataSourcesControl.Page = null;
			this.dataSourcesControl.Size = new System.Drawing.Size(248, 352);
			this.dataSourcesControl.TabIndex = 0;
			// 
			// DesignerDataSourcesTree
			// 
			this.Controls.Add(this.dataSourcesControl);
			this.Name = "DesignerDataSourcesTree";
			this.Size = new System.Drawing.Size(248, 352);
			this.VisibleChanged += new System.EventHandler(this.DesignerDataSourcesTree_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion


		private void Init()
		{
			InitTreeView(null);
		}

		private void InitTreeView(DataBand band)
		{
			// With no designer set, the control keeps its current contents.
			if(this.Designer==null)
				return;
			dataSourcesControl.Manager=this.Designer.DataSourceManager;
			dataSourcesControl.Page=this.Designer.CurrentPage;
			dataSourcesControl.Build(band);
		}

		/// <summary>
		/// Always returns null, so the tree is built without a band.
		/// </summary>
		private DataBand FindBand()
		{
			return null;
		}
		
		
		public override void UpdateTool(DesignerToolArgs args)
		{
			if((args.Init || args.DocumentChanged || args.SelectionChange)&& Visible)
			{
				InitTreeView(FindBand());
			}
		}

		private void DesignerDataSourcesTree_VisibleChanged(object sender, System.EventArgs e)
		{
			// Setting Init and DocumentChanged makes UpdateTool rebuild, because Visible is
			// already true here.
			if(Visible)
			{
				DesignerToolArgs a=new DesignerToolArgs();
				a.Init=true;
				a.DocumentChanged=true;
				UpdateTool(a);
			}
		}
	}
}
