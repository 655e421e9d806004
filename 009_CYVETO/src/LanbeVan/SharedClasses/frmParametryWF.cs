/*
 * Edits two stored parameters: the sender e-mail address and the password used for workflow
 * notifications. The constructor seeds a Hashtable with both keys, hides the "save and add" menu
 * item, wires the plain save item and loads the current values through Nacti. Nacti lets
 * UserFunctionSingl_Proxy fill the table and copies its values into the text boxes. Saving checks
 * the form, writes the text back into the same table, sends it to SaveParameters and closes the
 * form.
 */
using System;
using System.Data;
using System.Collections;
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

namespace CYVETO.LanbeVan.SharedClasses
{
    public class frmParametryWF : frmUlozAPridej, IDetailForm
    {
        private AvLabel lblMailOdesilatel;
        private AvTextBox txtMailOdesilatel;
        private AvTextBox txtHeslo;
        private AvLabel lblheslo;
        
        /// <summary>
        /// Maps parameter names to values; the same table is passed to LoadParameters and later to
        /// SaveParameters.
        /// </summary>
        private Hashtable param = null;

        private System.ComponentModel.Container components = null;

        public frmParametryWF()
            : base()
        {
            this.InitializeComponent();

            //Skryj tlacítko pridej
            param = new Hashtable();
            // The keys have to exist before Nacti runs, because the table sent to LoadParameters
            // names what to load; null is only a placeholder.
            param.Add("OOWFAdresaOdesilateleNotifikace", null);
            param.Add("OOWFHesloOdesilateleNotifikace", null);           
            this.btnUloz.ItemUlozAPridej.Visible = false;
            this.btnUloz.ItemUloz.Click += new EventHandler(this.btnUloz_Click);
            //Načtení definovaných uživatelských hodnot
            this.Nacti("", null);
        }
        #region metody IDetailForm


        public void Nacti(string uid, DataRow dr)
        {
         
            try
            {
                // param is replaced by the table the proxy returns, and ulozParametry later writes
                // into that one.
                param = UserFunctionSingl_Proxy.LoadParameters(param, Session.Current.ID);
                // If either value is still null, ToString throws; UserErrors then reports it and
                // the remaining text box is left unset.
                txtMailOdesilatel.Text = param["OOWFAdresaOdesilateleNotifikace"].ToString();
                txtHeslo.Text = param["OOWFHesloOdesilateleNotifikace"].ToString();

               
            }
            catch (Exception err)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(err, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        #endregion

        private void ulozParametry()
        {
            param["OOWFAdresaOdesilateleNotifikace"] = txtMailOdesilatel.Text;
            param["OOWFHesloOdesilateleNotifikace"] = txtHeslo.Text;
            // Both keys are sent together, each with the current text of its box.
            UserFunctionSingl_Proxy.SaveParameters(param, CYVETO.CYVETOFramework.Session.Current.ID);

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
            this.lblMailOdesilatel = new CYVETO.WinControls.Basic.AvLabel();
            this.txtMailOdesilatel = new CYVETO.WinControls.Basic.AvTextBox();
            this.lblheslo = new CYVETO.WinControls.Basic.AvLabel();
            this.txtHeslo = new CYVETO.WinControls.Basic.AvTextBox();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(90, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(215, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 136);
            this.DolniPanel.Size = new System.Drawing.Size(381, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.txtHeslo);
            this.HorniPanel.Controls.Add(this.lblheslo);
            this.HorniPanel.Controls.Add(this.txtMailOdesilatel);
            this.HorniPanel.Controls.Add(this.lblMailOdesilatel);
            this.HorniPanel.Size = new System.Drawing.Size(381, 136);
            // 
            // lblMailOdesilatel
            // 
            this.lblMailOdesilatel.GuidProText = "frmParametryWF.lblTempFile";
            this.lblMailOdesilatel.Location = new System.Drawing.Point(8, 29);
            this.lblMailOdesilatel.Name = "lblMailOdesilatel";
            this.lblMailOdesilatel.Size = new System.Drawing.Size(194, 13);
            this.lblMailOdesilatel.TabIndex = 2;
            this.lblMailOdesilatel.Text = "E-mail adresa pro odesilatele notifikací :";
            // 
            // txtMailOdesilatel
            // 
            this.txtMailOdesilatel.Location = new System.Drawing.Point(11, 45);
            this.txtMailOdesilatel.MaxLength = 50;
            this.txtMailOdesilatel.Name = "txtMailOdesilatel";
            this.txtMailOdesilatel.NenastavovatNahodnouHodnotu = false;
            this.txtMailOdesilatel.ObjektVyplneneHodnoty = null;
            this.txtMailOdesilatel.Povinne = true;
            this.txtMailOdesilatel.Size = new System.Drawing.Size(348, 20);
            this.txtMailOdesilatel.TabIndex = 0;
            // 
            // lblheslo
            // 
            this.lblheslo.GuidProText = "frmParametryWF.lblTempFile";
            this.lblheslo.Location = new System.Drawing.Point(8, 68);
            this.lblheslo.Name = "lblheslo";
            this.lblheslo.Size = new System.Drawing.Size(40, 13);
            this.lblheslo.TabIndex = 3;
            this.lblheslo.Text = "Heslo :";
            // 
            // txtHeslo
            // 
            this.txtHeslo.Location = new System.Drawing.Point(11, 84);
            this.txtHeslo.MaxLength = 50;
            this.txtHeslo.Name = "txtHeslo";
            this.txtHeslo.NenastavovatNahodnouHodnotu = false;
            this.txtHeslo.ObjektVyplneneHodnoty = null;
            this.txtHeslo.PasswordChar = '*';
            this.txtHeslo.Povinne = true;
            this.txtHeslo.Size = new System.Drawing.Size(178, 20);
            this.txtHeslo.TabIndex = 1;
            // 
            // frmParametryWF
            // 
            this.NadpisNadForm = "Nastavení parametrů";
            this.Name = "frmParametryWF";
            this.Size = new System.Drawing.Size(381, 176);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.HorniPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private void btnUloz_Click(object sender, EventArgs e)
        {
            // Saves and closes only when CheckControl returns true; otherwise the form stays open
            // with nothing saved.
            if (this.CheckControl())
            {
                this.ulozParametry();
                this.Thisform.Close();
            }
            
        }

    }
}
