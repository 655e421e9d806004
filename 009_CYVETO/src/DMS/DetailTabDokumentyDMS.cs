/*
 * Shows a record's DMS documents as a tree that fills a tab page. The constructor gives the tree a
 * DataProSeznam source for "cDokumentDMS_Grid". NactiDMS then points that source at a record's UID
 * and loads or refreshes the tree, or it clears the tree when no UID is given.
 */
#region using
using System.Windows.Forms;
using System.Data;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using System.Drawing;
#endregion using
namespace CYVETO.DMS
{
	public class DetailTabDokumentyDMS : AvTabPage
	{
		private CYVETO.WinControls.Agendy.AvTreeViewSCudly treeDMS;

		public DetailTabDokumentyDMS()
		{
			InitializeComponent();
			// This must come after InitializeComponent, which creates the tree and sets its
			// ObjektProLoad to null.
			this.treeDMS.ObjektProLoad = (CYVETO.CYVETOFramework.IDataSource)new CYVETO.WinControls.Agendy.DataProSeznam("cDokumentDMS_Grid", CYVETO.CYVETOFramework.Session.Current.ID);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.treeDMS = new AvTreeViewSCudly();
            this.SuspendLayout();
            // 
            // treeDMS
            // 
            this.treeDMS.BLock = false;
            this.treeDMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeDMS.IDIdentifier = "id";
            this.treeDMS.IDParentIdentifier = "cDokumentDMS_ID";
            this.treeDMS.IDText = "jmeno";
            this.treeDMS.IgnorujChybejiciNody = false;
            this.treeDMS.ImageIndexField = null;
            this.treeDMS.ItemForDoubleClick = null;
            this.treeDMS.Location = new System.Drawing.Point(0, 0);
            this.treeDMS.Name = "treeDMS";
            this.treeDMS.NevyhazujCekaciOkno = false;
            this.treeDMS.ObjektProLoad = null;
            this.treeDMS.ObjektProSynchronizaci = null;
            this.treeDMS.Picture = null;
            this.treeDMS.SelectedImageIndexField = null;
            this.treeDMS.SelectedPicture = null;
            this.treeDMS.Size = new System.Drawing.Size(916, 549);
            this.treeDMS.TabIndex = 0;
            this.treeDMS.UID = null;
            // 
            // tabDMS
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.treeDMS);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "tabDMS";
            this.Size = new System.Drawing.Size(916, 549);
            this.TabIndex = 5;
            this.Text = "Dokumenty DMS";
            this.ResumeLayout(false);

		}
		#endregion

		public CYVETO.CYVETOFramework.IDataSource ObjektProLoad
		{
			get{return (this.treeDMS.ObjektProLoad);}
			set{this.treeDMS.ObjektProLoad = value;}
		}
		/// <summary>
		/// The dr argument is not read. A null or empty UID only clears the nodes and leaves the
		/// source's ID as it was.
		/// </summary>
		public void NactiDMS(string UID, DataRow dr )
		{
			if (string.IsNullOrEmpty(UID))
			{
				treeDMS.TreeView.Nodes.Clear();
			}
			else
			{
				//	nastaví pøíslušný ID dom·cího objektu do naèítání
				((DataProSeznam) treeDMS.ObjektProLoad).ID = UID;

				// The cast above requires ObjektProLoad to still be a DataProSeznam, and the
				// property setter could replace it with another source.
				if (treeDMS.TreeView.GetDataTable()==null)
				{
					//Requery naète i strom
					treeDMS.Requery();
				}
				else
				{
					treeDMS.RefreshDataset();
				}
			}
		}

	}
}
