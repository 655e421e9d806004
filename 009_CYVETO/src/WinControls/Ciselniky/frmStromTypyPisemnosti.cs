/*
 * Dialog showing document types as a tree, built from rows linked by id and idNadriz and labelled
 * by popis. The tree is filled either by NactiStrom, which sets a data object and refreshes it, or
 * by assigning a DataTable to Data. Setting ID selects a node. Each row change in the tree stores
 * the node's UID, enables OK only for rows whose imageIndex is "1", and passes the row to
 * SelectionChange subscribers. RozbalStrom expands the top-level nodes.
 */
#region using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
#endregion
namespace CYVETO.WinControls.Ciselniky
{
	public class frmStromTypyPisemnosti : frmOkZrus
	{
		#region Konstruktor, dispose, inicializace
		private CYVETO.WinControls.Agendy.AvTreeViewSCudly treeTypyPisemnosti;
		private System.ComponentModel.Container components = null;
		public frmStromTypyPisemnosti()
		{
			InitializeComponent();
		}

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
			this.treeTypyPisemnosti = new CYVETO.WinControls.Agendy.AvTreeViewSCudly();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.treeTypyPisemnosti});
			this.HorniPanel.TabIndex = 0;
			// 
			// treeTypyPisemnosti
			// 
			this.treeTypyPisemnosti.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeTypyPisemnosti.IDIdentifier = "id";
			this.treeTypyPisemnosti.IDParentIdentifier = "idNadriz";
			this.treeTypyPisemnosti.IDText = "popis";
			this.treeTypyPisemnosti.ImageIndexField = null;
			this.treeTypyPisemnosti.Name = "treeTypyPisemnosti";
			this.treeTypyPisemnosti.ObjektProLoad = null;
			this.treeTypyPisemnosti.ObjektProSynchronizaci = null;
			this.treeTypyPisemnosti.AddImage(@"\Images\univerzalni\zpet.ico");
			this.treeTypyPisemnosti.AddImage(@"\Images\spisova_sluzba\SS_ciselnik_typy_pisemnosti.ico");
			this.treeTypyPisemnosti.ImageIndexField = "imageIndex";
			this.treeTypyPisemnosti.SelectedImageIndexField = "imageIndex";
			this.treeTypyPisemnosti.Size = new System.Drawing.Size(264, 272);
			this.treeTypyPisemnosti.TabIndex = 0;
			this.treeTypyPisemnosti.TreeView.RowChange += new CYVETO.WinControls.Basic.AvTreeView.EventHandlerUID(this.TreeView_RowChange);
			// 
			// frmStromTypyPisemnosti
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.HorniPanel,
																		  this.DolniPanel});
			this.NadpisNadForm="Typy písemností";
			this.Name = "frmStromTypyPisemnosti";
			this.Size = new System.Drawing.Size(520, 500);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion


		#region Metody

		public delegate void EventHandlerSelectionChange(DataRow datRow);
		private EventHandlerSelectionChange _SelectionChange;

		/// <summary>
		/// událost vyvolaná při změně vybraného řádku ve stromu
		/// </summary>
		public event EventHandlerSelectionChange SelectionChange
		{
			// Synchronized accessors lock on the instance, so concurrent add and remove calls
			// cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImplAttribute (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_SelectionChange += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_SelectionChange -= value;
			}
		}


		public void RozbalStrom ()
		{
			try
			{
				if (this.treeTypyPisemnosti.TreeView.Nodes != null)
				{
					// Expands only the root nodes. Deeper levels stay as they were.
					foreach (TreeNode tn in this.treeTypyPisemnosti.TreeView.Nodes)
						tn.Expand ();
				}
			}
			catch (Exception e)
			{
				// Errors are reported with the current session ID and login name instead of being
				// thrown.
				CYVETOErrors.UserErrors (e,Session.Current.ID, Session.Current.LoginName);
			}
		}


		
		/// <summary>
		/// Metoda, která nastaví zdroj dat stromu a načte jej.
		/// </summary>
		public void NactiStrom(DataProSeznam seznam)
		{
			this.treeTypyPisemnosti.ObjektProLoad = seznam;
			this.treeTypyPisemnosti.RefreshDataset();
		}


		public DBString ID
		{
			get
			{
				return this.id;
			}
			set
			{
				// The tree selection is moved to the node with this ID before the value is stored.
				treeTypyPisemnosti.TreeView.CurrentNodeID =value.ToString();
				this.id = value;
			}
		}


		public bool CheckPlatnost
		{
			get
			{
				return this.checkPlatnost;
			}
			set
			{
				this.checkPlatnost = value;
			}
		}


		public DataTable Data
		{
			get
			{
				return this.treeTypyPisemnosti.TreeView.GetDataTable();
			}
			set
			{
				// Uses the same id, parent and text columns that InitializeComponent configures
				// for the tree.
				this.treeTypyPisemnosti.TreeView.SetDataTable(value,"id","idNadriz","popis");
			}
		}

		#endregion
		
		#region Privátní proměnné


		private CYVETO.CYVETOFramework.DBString id=null; 
		private bool checkPlatnost = false;
		#endregion

		
		#region Privátní metody


		/// <summary>
		/// Událost při změně aktuálního řádku v TreeView
		/// </summary>
		private void TreeView_RowChange(string UID, DataRow dr)
		{
			// The node's string UID is stored as the current ID, so ID reflects the last row
			// selected in the tree.
			this.id = UID;
			// Image index 1 is the second image added in InitializeComponent, the document-type
			// icon; index 0 is the back icon. For example, a row with imageIndex 0 disables OK and
			// a row with 1 enables it.
			this.btnOK.Enabled = (dr["imageIndex"].ToString()=="1");
			if (_SelectionChange != null) 
			{
				_SelectionChange(dr);
			}
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
