/*
 * Shows the designer's report document as a tree of pages and nested controls and keeps the tree
 * and the designer selection in step. UpdateTool runs only while the control is visible. It
 * reconciles the nodes with the document through UpdateNode and selects the node of the selected
 * object. Choosing a node in the tree sets the designer selection and moves the view to that page
 * or control. The Delete key deletes the selected objects. updateFlag keeps the tree's own
 * programmatic selection changes from being sent back to the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using JalveVex.Reporting.DOM;
using IContainerControl = JalveVex.Reporting.DOM.IContainerControl;

namespace JalveVex.Reporting.Designer
{
	[ToolboxBitmap (typeof (DesignerDocumentTree))]
	public class DesignerDocumentTree : DesignerToolControl
	{
		private TreeView treeView;
		private GroupBox groupBox;
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;
		private bool updateFlag=false;

		public DesignerDocumentTree()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Init ();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DesignerDocumentTree));
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.ImageList = this.imageList;
			this.treeView.Location = new System.Drawing.Point(3, 16);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(242, 333);
			this.treeView.TabIndex = 0;
			this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// groupBox
			// 
			this.groupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.treeView});
			this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(248, 352);
			this.groupBox.TabIndex = 1;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Document Tree";
			// 
			// DesignerDocumentTree
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox});
			this.Name = "DesignerDocumentTree";
			this.Size = new System.Drawing.Size(248, 352);
			this.VisibleChanged += new System.EventHandler(this.DesignerDocumentTree_VisibleChanged);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Init ()
		{
			foreach (Type type in ReportControl.ControlTypes)
			{
				int index = 2;
				object[] atts = type.GetCustomAttributes (typeof (ToolboxBitmapAttribute),true);
				if (atts.Length>0)
				{
					ToolboxBitmapAttribute bit = (ToolboxBitmapAttribute)atts[0];
					Image image = bit.GetImage (type);
					// Passing white as the mask colour makes white pixels of the toolbox bitmap
					// transparent.
					if (image!=null) index = imageList.Images.Add (image,	Color.White);
				}
			}

			this.InitTreeView ();
		}
		
		private void InitTreeView ()
		{
			this.treeView.Nodes.Clear ();
			if (this.Designer!=null && this.Designer.Document!=null)
			{
				// The root node is tagged with the Document and uses image index -1.
				TreeNode root = new TreeNode (this.Designer.Document.Name,-1,-1);
				root.Tag = this.Designer.Document;
				this.treeView.Nodes.Add (root);
			}
		}

		private TreeNode GetNode (TreeNode parentNode, ReportControl control)
		{
			foreach (TreeNode subnode in parentNode.Nodes)
				if (subnode.Tag==control) return subnode;
			return null;
		}
		/// <summary>
		/// Reconciles a node's children with its model list, which is pages for the document and
		/// Controls for containers. It first removes nodes whose tag is gone, then inserts missing
		/// nodes at their list index and moves misplaced ones, and then recurses. For example,
		/// nodes [B, A] for pages [A, B] become [A, B] when A is moved to index 0.
		/// </summary>
		private void UpdateNode (TreeNode node)
		{
			node.Text = (node.Tag as ReportComponent).Name;

			IList childControls = null;
			if (node.Tag is Document) childControls = (node.Tag as Document).Pages;
			else if (node.Tag is IContainerControl) childControls = (node.Tag as IContainerControl).Controls;
			
			if (childControls!=null)
			{
				//check for deleted items
				ArrayList removeList = new ArrayList ();
				foreach (TreeNode subnode in node.Nodes)
				{
					// Removals are collected first because removing nodes while enumerating
					// node.Nodes would break the enumeration.
					if (!childControls.Contains (subnode.Tag)) removeList.Add (subnode);
				}
				foreach (TreeNode subnode in removeList) node.Nodes.Remove (subnode); 
				//check for inserted items
				foreach (ReportControl rc in childControls)
				{
					TreeNode subnode = GetNode (node, rc);
					if (subnode == null)
					{
						subnode = new TreeNode (rc.Name);
						subnode.Tag = rc;
						// Pages use image 1, and other controls use 2 plus their position in
						// ReportControl.ControlTypes.
						if (rc is Page) subnode.ImageIndex=1;
						else subnode.ImageIndex = 2+ReportControl.ControlTypes.IndexOf (rc.GetType ());
						subnode.SelectedImageIndex = subnode.ImageIndex;
						node.Nodes.Insert (childControls.IndexOf (rc), subnode);
					}
					else if (node.Nodes.IndexOf (subnode)!=childControls.IndexOf (rc))
					{
						node.Nodes.Remove (subnode);
						node.Nodes.Insert (childControls.IndexOf (rc), subnode);
						
					}
					UpdateNode (subnode);
				}
			}
		}
		
		/// <summary>
		/// Depth-first search by reference comparison of node tags; returns null if no node holds
		/// obj.
		/// </summary>
		private TreeNode FindNode (TreeNode root, object obj)
		{
			if (root.Tag == obj) return root;
			else
			{
				foreach (TreeNode subnode in root.Nodes)
				{
					TreeNode node = FindNode (subnode, obj);
					if (node!=null) return node;
				}
				return null;
			}
		}
		
		private void SelectNode (object obj)
		{
			// This assumes the root node exists. An object not in the tree yields null, which
			// clears the tree selection.
			TreeNode node = FindNode(this.treeView.Nodes[0], obj);
			
			if (this.treeView.SelectedNode != node) this.treeView.SelectedNode=node;

		}

		public override void UpdateTool(DesignerToolArgs args)
		{
			if (this.Visible)
			{
				this.treeView.BeginUpdate ();
				// While this flag is set, AfterSelect ignores the selection changes that
				// SelectNode makes.
				updateFlag=true;
				if (args.DocumentChanged || args.Init)
				{
					// The tree is rebuilt from its root on initialisation or when it is empty;
					// otherwise the existing nodes are reconciled in place.
					if (this.treeView.Nodes.Count==0 || args.Init) InitTreeView ();
					if (this.Designer.Document!=null) this.UpdateNode (this.treeView.Nodes[0]);
					if (this.Designer.Selection.SelectedObject!=null) SelectNode (this.Designer.Selection.SelectedObject);
				}
				if (args.SelectionChange)
				{
					if (this.Designer.Selection.SelectedObject!=null) SelectNode (this.Designer.Selection.SelectedObject);
				}
				updateFlag=false;
				this.treeView.EndUpdate ();
			}
		}

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (!updateFlag)
			{
				if (this.treeView.SelectedNode!=null)
					if (this.Designer.Selection.Main != this.treeView.SelectedNode.Tag)
					{
						this.Designer.Selection.SelectedObject= this.treeView.SelectedNode.Tag;
						// A page sets the designer's current page number to that page's position.
						// Another control is scrolled into view, and any other tag, which is the
						// root document, selects the Document.
						if (this.treeView.SelectedNode.Tag is Page)
							this.Designer.PageNumber = this.Designer.Document.Pages.IndexOf (this.treeView.SelectedNode.Tag as Page);
						else if (this.treeView.SelectedNode.Tag is ReportControl)
							this.Designer.ViewController.EnsureVisible (this.treeView.SelectedNode.Tag as ReportControl);
						else this.Designer.Selection.SelectedObject=this.Designer.Document;
					}
			}
		}

		private void treeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Delete && this.treeView.SelectedNode != null)
			{
				this.Designer.DeleteSelectedObjects ();
			}
		}

		private void DesignerDocumentTree_VisibleChanged(object sender, System.EventArgs e)
		{
			// UpdateTool skips work while the control is hidden, so on becoming visible a full
			// document and selection refresh is forced.
			if (this.Visible && this.Designer!=null)
			{
				DesignerToolArgs args = new DesignerToolArgs ();
				args.DocumentChanged = true;
				args.SelectionChange = true;
				this.UpdateTool (args);
			}
		}
	}
}
