/*
 * Lets a user pick an organisational unit from a tree and shows the chosen unit's name in a text
 * box with a button. CiselnikUtvaru copies its ID, code and name into a new UtvarData and opens
 * frmUtvarBrowse. It loads the tree, passes that object in through SetData and shows the dialog.
 * Choosing a tree row stores the row's ID, name and code in the dialog and enables OK. Pressing OK
 * writes them into the shared UtvarData. Only when the dialog returns OK does the control copy the
 * values back and show the name, so cancelling leaves it unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    public class frmUtvarBrowse : CYVETO.WinControls.BasicForms.frmOkZrus
    {
        /// <summary>
        /// The caller's UtvarData; btnOK_Click writes the chosen unit through it, so SetData has to
        /// run before OK can be pressed.
        /// </summary>
        private UtvarData data;
        private AvTreeViewSCudly treeUtvar;
        private System.ComponentModel.Container components = null;
        private DBGuid id = null;
        private DBString nazev = null;
        private DBString kod = null;

        /// <summary>
        /// UtvarData is a class, so the dialog holds the same instance as the caller even without
        /// ref, and its writes reach the caller.
        /// </summary>
        public void SetData(ref UtvarData rdata)
        {
            this.data = rdata;
        }
        public DBGuid ID
        {
            get { return this.id; }
            set
            {
                // The tree is pointed at the node first, then the field is stored; this uses
                // value.ToString(), so value is dereferenced.
                treeUtvar.TreeView.CurrentNodeID = value.ToString();
                this.id = value;
            }
        }
        public frmUtvarBrowse()
        {
            InitializeComponent();
        }
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.treeUtvar = new CYVETO.WinControls.Agendy.AvTreeViewSCudly();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeUtvar
            // 
            this.treeUtvar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeUtvar.IDIdentifier = "id";
            this.treeUtvar.IDParentIdentifier = "cUtvar_id";
            this.treeUtvar.IDText = "nazevUtvaru";
            this.treeUtvar.ImageIndexField = null;
            this.treeUtvar.Name = "treeUtvar";
            this.treeUtvar.ObjektProLoad = null;
            this.treeUtvar.ObjektProSynchronizaci = null;
            this.treeUtvar.AddImage(@"\Images\zamestnanci\agenda_organizacni_struktura.ico");
            this.treeUtvar.AddImage(@"\Images\univerzalni\zpet.ico");
            this.treeUtvar.ImageIndexField = "imgIndex";
            this.treeUtvar.SelectedImageIndexField = "imgIndex";
            this.treeUtvar.Size = new System.Drawing.Size(264, 272);
            this.treeUtvar.TabIndex = 0;
            this.treeUtvar.TreeView.RowChange += new CYVETO.WinControls.Basic.AvTreeView.EventHandlerUID(this.TreeView_RowChange);
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.treeUtvar});
            this.HorniPanel.TabIndex = 0;
            // 
            // frmUtvarBrowse
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.HorniPanel,
            this.DolniPanel});
            this.NadpisNadForm = "Útvary";
            this.Name = "frmUtvarBrowse";
            this.Size = new System.Drawing.Size(320, 376);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds a new "cUtvarTree" source on each call; the tree is set up with id, cUtvar_id and
        /// nazevUtvaru as its node, parent and text columns.
        /// </summary>
        public void NactiUtvar()
        {
            DataProSeznam data = new DataProSeznam("cUtvarTree",Session.Current.ID);
            treeUtvar.ObjektProLoad = data;
            treeUtvar.RefreshDataset();
        }

        /// <summary>
        /// Runs when the tree row changes; the UID string and the row's text are assigned to DBGuid
        /// and DBString fields.
        /// </summary>
        private void TreeView_RowChange(string UID,System.Data.DataRow dr)
        {
            id = UID;
            // The row must contain the nazevUtvaru and kodUtvaru columns, or DataRow indexing
            // throws.
            nazev = dr["nazevUtvaru"].ToString();
            kod = dr["kodUtvaru"].ToString();
            // OK is enabled once a row has been chosen.
            btnOK.Enabled = true;
        }
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Until a row has been chosen these fields are still null, and null is what gets
            // written.
            data.ID = id;
            data.Kod = kod;
            data.Nazev = nazev;
        }
    }
    /// <summary>
    /// Carries the ID, code and name of a unit between CiselnikUtvaru and frmUtvarBrowse.
    /// </summary>
    public class UtvarData
    {
        private CYVETO.CYVETOFramework.DBGuid id;
        private CYVETO.CYVETOFramework.DBString kod;
        private CYVETO.CYVETOFramework.DBString nazev;

        public CYVETO.CYVETOFramework.DBGuid ID
        {
            get { return id; }
            set { id = value; }
        }
        public CYVETO.CYVETOFramework.DBString Kod
        {
            get { return kod; }
            set { kod = value; }
        }
        public CYVETO.CYVETOFramework.DBString Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }
    }
    /// <summary>
    /// The chosen unit is kept in id, kod and nazev, while Text shows only the name.
    /// </summary>
    public class CiselnikUtvaru : CYVETO.WinControls.Basic.AvTextBoxButton
    {
        private CYVETO.CYVETOFramework.DBGuid id;
        private CYVETO.CYVETOFramework.DBString kod;
        private CYVETO.CYVETOFramework.DBString nazev;
        private UtvarData data;

        public CYVETO.CYVETOFramework.DBGuid ID
        {
            get { return id; }
            set { id = value; }
        }
        public CYVETO.CYVETOFramework.DBString Kod
        {
            get { return kod; }
            set { kod = value; }
        }
        public CYVETO.CYVETOFramework.DBString Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        private System.ComponentModel.Container components = null;
        public CiselnikUtvaru()
        {
            // InitializeComponent turns EnableEdit off, so the value changes through the button
            // dialog.
            InitializeComponent();
            this.ButtonClick += new EventHandler(CiselnikUtvaru_ButtonClick);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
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
        private void InitializeComponent()
        {
            this.EnableEdit = false;
        }
        #endregion

        private void CiselnikUtvaru_ButtonClick(object sender, System.EventArgs e)
        {
            // A new holder is filled with the current values each time the button is clicked.
            data = new UtvarData();
            data.ID = id;
            data.Kod = kod;
            data.Nazev = nazev;
            frmUtvarBrowse ciselnik = new frmUtvarBrowse();
            ciselnik.NactiUtvar();
            ciselnik.SetData(ref data);
            // The values are copied back only on DialogResult.OK.
            if (ciselnik.ShowAsDialog() == DialogResult.OK)
            {
                id = data.ID;
                kod = data.Kod;
                nazev = data.Nazev;
                // Shows the chosen unit's name in the text box.
                Text = nazev.ToString();
            }
            // The dialog is disposed whatever the result.
            ciselnik.Dispose();
        }
    }
}
