/*
 * Shows, in a grid inside an OK/Cancel dialog, the contacts from the "cKontakt" source that belong
 * to one object ID. The constructor creates the source and the column captions. Each Nacti call
 * builds a WHERE filter on k.idObjektu. The first call attaches the source, runs Requery and then
 * restores the saved grid options. Later calls only replace the filter and call RefreshDataset.
 * Saving and loading options is passed on to the grid, and every exception is reported through
 * CYVETOErrors.UserErrors instead of being rethrown.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.CiselnikyVyber;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Ciselniky;

namespace CYVETO.LanbeVan.Obecne.PodAgendy
{
    /// <summary>
    /// Summary description for frmSeznamKontakty.
    /// </summary>
    public class frmSeznamKontakty : frmOkZrus, IDetailForm, IOptionToXML
    {
        /// <summary>
        /// List source for "cKontakt", bound to the session ID; the first Nacti call hands it to
        /// the grid as ObjektProLoad.
        /// </summary>
        private DataProSeznam kontakty;
        private System.ComponentModel.IContainer components;
        private CYVETO.WinControls.Agendy.AvSeznamSCudly grid;

        public frmSeznamKontakty()
            : base()
        {
            InitializeComponent();
            if (kontakty == null) kontakty = new DataProSeznam("cKontakt", Session.Current.ID);
            // The two arrays pair up by position, so "platnostOd" gets the caption "Platnost od";
            // keep both the same length and order.
            grid.ColumnMapping(new string[] {"kontakt", "nazevDruhu", "platnostOd","platnostDo","poznamka" },
                new string[] { "Kontakt", "Název druhu", "Platnost od", "Platnost do", "Poznámka" });
            grid.GroupingEnabled = true;
            // The designer sets FilterEnabled to true, but the filter tab page is hidden here.
            grid.FilterTabPageVisible = false;
        }

        public void Nacti(string idObjektu)
        {
            // A null ID is replaced by a freshly generated GUID, so the filter text is never built
            // from null.
            if (idObjektu == null) idObjektu = System.Guid.NewGuid().ToString();
            try
            {
                // A null ObjektProLoad marks the first load; from then on the grid keeps the same
                // source.
                if (grid.ObjektProLoad == null)
                {
                    grid.ObjektProLoad = kontakty;
                    // Single quotes are doubled to keep the value inside the SQL literal, e.g. a'b
                    // gives " k.idObjektu='a''b'".
                    grid.ObjektProLoad.Where = " k.idObjektu='" + idObjektu.Replace("'", "''") + "'";
                    grid.Requery();
                    // Saved grid options are read only on this first load, after the data has been
                    // fetched.
                    this.ReadOptionFromXML();
                }
                else
                {
                    grid.ObjektProLoad.Where = " k.idObjektu='" + idObjektu.Replace("'", "''") + "'";
                    // Later loads keep the source and only reload it under the new filter.
                    grid.RefreshDataset();
                }
            }
            catch (Exception ex)
            {
                // The exception is reported with the session ID and login name and is not
                // rethrown, so the caller sees no failure.
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Unlike the single-argument overload, an empty uid is also replaced by a GUID, and
        /// nothing loads when dr is null, so the grid keeps its previous rows.
        /// </summary>
        public void Nacti(string uid, DataRow dr)
        {
            if (uid == null) uid = System.Guid.NewGuid().ToString();
            else if (uid.Length == 0) uid = System.Guid.NewGuid().ToString();
            try
            {
                if (dr != null)
                {
                    if (grid.ObjektProLoad == null)
                    {
                        grid.ObjektProLoad = kontakty;
                        grid.ObjektProLoad.Where = " k.idObjektu='" + uid.Replace("'", "''") + "'";
                        grid.Requery();
                        this.ReadOptionFromXML();
                    }
                    else
                    {
                        grid.ObjektProLoad.Where = " k.idObjektu='" + uid.Replace("'", "''") + "'";
                        grid.RefreshDataset();
                    }
                }
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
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
            this.components = new System.ComponentModel.Container();
            this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(components);
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(266, 9);
            this.btnOK.Visible = true;
            //
            // btnZrus
            //
            this.btnZrus.Location = new System.Drawing.Point(346, 9);
            this.btnZrus.Visible = true;
            //
            // DolniPanel
            //
            this.DolniPanel.Size = new System.Drawing.Size(688, 40);
            //
            // HorniPanel
            //
            this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.grid });
            this.HorniPanel.Size = new System.Drawing.Size(688, 272);
            //
            // grid
            //
            this.grid.ColorStyles = (CYVETO.WinControls.Custom.ZaltevexGridStyle[])null;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.FilterEnabled = true;
            this.grid.GroupingEnabled = true;
            this.grid.CheckBoxColumns = null;
            this.grid.IsMultiSelect = false;
            this.grid.ItemForDoubleClick = null;
            this.grid.LoadKeyValue = null;
            this.grid.Name = "grid";
            this.grid.ObjektProSynchronizaci = null;
            this.grid.Size = new System.Drawing.Size(688, 272);
            this.grid.SortEnabled = true;
            this.grid.TabIndex = 0;
            this.grid.UID = null;
                        //
                        // frmSeznamKontakty
            //
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.HorniPanel,
            this.DolniPanel});
            this.Name = "frmSeznamKontakty";
            this.Size = new System.Drawing.Size(688, 312);
                        this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Load and Save Option


        /// <summary>
        /// Passes the call to the grid; the null guard covers calls made while grid is not yet
        /// created.
        /// </summary>
        public void ReadOptionFromXML()
        {
            try
            {
                if (grid != null) grid.ReadOptionFromXML();
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Stores the grid's current options; errors are reported, not thrown.
        /// </summary>
        public void SaveOptionToXML()
        {
            try
            {
                if (grid != null) grid.SaveOptionToXML();
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }
        #endregion
    }
}
