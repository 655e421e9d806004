/*
 * Shows three free-text notes and keeps them in sync with rows 1, 2 and 3 of a notes table keyed
 * by poradoveCislo. Nacti loads the table once per nacteno cycle and copies each note's text into
 * its box. When the panel reports changes, VratBusiness makes sure all three rows exist through
 * opravaTabulky and then writes the box text back into them. ResetNacteno clears the flag so the
 * next Nacti reloads. In the edsKM application the first two boxes are read-only.
 */
using System;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework.Interfaces;
using System.Data;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
    public class PoznamkaPanel : EDSFormPanel
    {
       #region privatni proemnne
        private CYVETO.WinControls.Basic.AvLabel lblPoznamka1;
        private CYVETO.WinControls.Basic.AvLabel lblPoznamka2;
        private CYVETO.WinControls.Basic.AvLabel lblPoznamka3;
        private CYVETO.EDS.Base.IsTextBox txtPoznamka1;
        private CYVETO.EDS.Base.IsTextBox txtPoznamka2;
        private CYVETO.EDS.Base.IsTextBox txtPoznamka3;
        /// <summary>
        /// Guards Nacti so the table is fetched and the boxes filled only once until ResetNacteno
        /// is called.
        /// </summary>
        private bool nacteno = false;
        /// <summary>
        /// The notes table shared by Nacti, VratBusiness and opravaTabulky; it stays null until
        /// Nacti runs, so Nacti must come before VratBusiness.
        /// </summary>
        private DataTable tabulkaProGrid = null;
        #endregion

        public PoznamkaPanel()
        {
            InitializeComponent();

            nastavFormDleTypu();
        }
        /// <summary>
        /// Resetuje nacteno na hodnotu false
        /// </summary>
        public void ResetNacteno()
        {
            nacteno = false;
        }

        /// <summary>
        /// V dodávce jsou pole pro poznámky správců pro uživatele needitovatelná.
        /// </summary>
        private void nastavFormDleTypu()
        {
            CYVETOAplication.ApplicationIdentifierEnum appID;
            appID = CYVETOAplication.Instance.ApplicationIdentifier;

            switch (appID)
            {

                // Only edsKM locks the first two notes; any other identifier leaves all three
                // editable.
                case CYVETOAplication.ApplicationIdentifierEnum.edsKM:
                    //  nastaveni poli Poznamek na read only od dodavky 2008/07/14
                    txtPoznamka1.ReadOnly = true;
                    txtPoznamka2.ReadOnly = true;
                    break;
            }
        }
        public override void Nacti()
        {
            if (!nacteno)
            {
                cPoznamka poznamky = new cPoznamka(Session.Current.ID);
                this.tabulkaProGrid = ObjDataZalozek.dataFormu.VratTabulku(poznamky.SQLObjectName);

                // Adds the deleteRow column, defaulting to false, only if the fetched table lacks
                // it, so repeated loads do not add it twice.
                if (!tabulkaProGrid.Columns.Contains("deleteRow"))
                {
                    tabulkaProGrid.Columns.Add("deleteRow", typeof(bool));
                    tabulkaProGrid.Columns["deleteRow"].DefaultValue = false;
                }

                if (tabulkaProGrid.Rows.Count > 0)
                {
                    // The key is set only when rows exist; each note is looked up by
                    // poradoveCislo, and a missing row leaves its box unchanged.
                    tabulkaProGrid.PrimaryKey = new DataColumn[] { tabulkaProGrid.Columns["poradoveCislo"] };
                    DataRow razka;
                    razka = tabulkaProGrid.Rows.Find("1");
                    if (razka != null)
                    {
                        txtPoznamka1.Text = razka["poznamka"].ToString();
                    }

                    razka = tabulkaProGrid.Rows.Find("2");
                    if (razka != null)
                    {
                        txtPoznamka2.Text = razka["poznamka"].ToString();
                    }

                    razka = tabulkaProGrid.Rows.Find("3");
                    if (razka != null)
                    {
                        txtPoznamka3.Text = razka["poznamka"].ToString();
                    }
                }
                // Change tracking is hooked only after the boxes have been filled.
                NastavOnChangeUdalosti(this);

                nacteno = true;
            }
        }
        /// <summary>
        /// Metoda, která z formuláře přenese data do businessu. 
        /// </summary>
        /// <typeparam name="T"> objekt </typeparam>
        /// <returns></returns>
        public override T VratBusiness<T>()
        {
            // test, zda-li se vraci data
            if (typeof(T) != typeof(DataTable))
            {
                throw new Exception("Panel Poznámky musí vracet objekt typu DataTable");
            }
            // test, zda se v panelu neco nezmenilo

            if (Zmeneno)
            {
                // kontorla vzorovych dat: --------------
                opravaTabulky();
                DataRow razka;
                // The key is set again here because Nacti skips it when the table was empty; after
                // opravaTabulky rows 1 to 3 all exist, so each Find returns a row.
                tabulkaProGrid.PrimaryKey = new DataColumn[] { tabulkaProGrid.Columns["poradoveCislo"] };
                razka = tabulkaProGrid.Rows.Find("1");
                razka["deleteRow"] = false;
                razka["poznamka"] = this.txtPoznamka1.Text;

                razka = tabulkaProGrid.Rows.Find("2");
                razka["deleteRow"] = false;
                razka["poznamka"] = this.txtPoznamka2.Text;

                razka = tabulkaProGrid.Rows.Find("3");
                razka["deleteRow"] = false;
                razka["poznamka"] = this.txtPoznamka3.Text;


                return this.tabulkaProGrid as T;
            }

            // An unchanged panel yields null instead of the table.
            return null;
        }
        /// <summary>
        /// Před odesláním dat kontroluje, zda jsou uloženy data pro poznámky 1, 2, 3
        /// </summary>
        private void opravaTabulky()
        {
            bool[] ulozene = new bool[3];
            // Acts only when fewer than three rows exist; a row with poradoveCislo n marks slot
            // n-1, so stored numbers must lie between 1 and 3.
            if (tabulkaProGrid.Rows.Count < 3)
            {
                ulozene[0] = false;
                ulozene[1] = false;
                ulozene[2] = false;

                DataRow newRow;
                int cislo = tabulkaProGrid.Rows.Count;
                for (int i = 0; i < cislo; i++)
                {
                    ulozene[Convert.ToInt16(tabulkaProGrid.Rows[i]["poradoveCislo"]) - 1] = true;
                }
                
                // Adds a row with a new Guid ID for each missing number; e.g. stored rows 1 and 3
                // give one new row numbered 2, whose note text VratBusiness then fills in.
                for (int i = 0; i < 3; i++)
                {
                    if (!ulozene[i])
                    {
                        newRow= tabulkaProGrid.NewRow();
                        newRow["poradoveCislo"]= (i+1);
                        newRow["ID"] = Guid.NewGuid().ToString();
                        tabulkaProGrid.Rows.Add(newRow);
                    }
                }
            }
        }

        #region Reporty
        /// <summary>
        /// Adds one report row per non-empty box, with its number 1 to 3 in poradoveCislo and its
        /// text in poznamecka; empty boxes add nothing, so dt gains zero to three rows.
        /// </summary>
        public void NaplnReportTable(DataTable dt)
        {
            DataRow radek;
            if (txtPoznamka1.Text.Length > 0)
            {
                radek = dt.NewRow();
                radek["poradoveCislo"] = 1;
                radek["poznamecka"] = txtPoznamka1.Text;

                dt.Rows.Add(radek);
            }
            if (txtPoznamka2.Text.Length > 0)
            {
                radek = dt.NewRow();
                radek["poradoveCislo"] = 2;
                radek["poznamecka"] = txtPoznamka2.Text;
                dt.Rows.Add(radek);
            }
            if (txtPoznamka3.Text.Length > 0)
            {
                radek = dt.NewRow();
                radek["poradoveCislo"] = 3;
                radek["poznamecka"] = txtPoznamka3.Text;
                dt.Rows.Add(radek);
            }
        }
        #endregion

        public override bool ValidujHodnoty()
        {
            // The notes have no checks of their own, so the panel always reports valid.
            return true;
        }

        #region Implementace komponenty

        /// <summary>
        /// Each box takes multiline text of up to 7980 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPoznamka3 = new CYVETO.EDS.Base.IsTextBox();
            this.lblPoznamka3 = new CYVETO.WinControls.Basic.AvLabel();
            this.lblPoznamka1 = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPoznamka1 = new CYVETO.EDS.Base.IsTextBox();
            this.lblPoznamka2 = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPoznamka2 = new CYVETO.EDS.Base.IsTextBox();
            this.SuspendLayout();
            // 
            // txtPoznamka3
            // 
            this.txtPoznamka3.AcceptsReturn = true;
            this.txtPoznamka3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtPoznamka3.Location = new System.Drawing.Point(7, 332);
            this.txtPoznamka3.MaxLength = 7980;
            this.txtPoznamka3.Multiline = true;
            this.txtPoznamka3.Name = "txtPoznamka3";
            this.txtPoznamka3.NenastavovatNahodnouHodnotu = false;
            this.txtPoznamka3.ObjektVyplneneHodnoty = null;
            this.txtPoznamka3.Size = new System.Drawing.Size(1035, 133);
            this.txtPoznamka3.TabIndex = 106;
            this.txtPoznamka3.TextChanged += new System.EventHandler(this.txtPoznamka3_TextChanged);
            // 
            // lblPoznamka3
            // 
            this.lblPoznamka3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPoznamka3.Location = new System.Drawing.Point(4, 313);
            this.lblPoznamka3.Name = "lblPoznamka3";
            this.lblPoznamka3.Size = new System.Drawing.Size(156, 13);
            this.lblPoznamka3.TabIndex = 109;
            this.lblPoznamka3.Text = "Osobní poznámky a komentáře";
            // 
            // lblPoznamka1
            // 
            this.lblPoznamka1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPoznamka1.Location = new System.Drawing.Point(4, 6);
            this.lblPoznamka1.Name = "lblPoznamka1";
            this.lblPoznamka1.Size = new System.Drawing.Size(199, 13);
            this.lblPoznamka1.TabIndex = 108;
            this.lblPoznamka1.Text = "Poznámky a komentáře správce kapitoly";
            // 
            // txtPoznamka1
            // 
            this.txtPoznamka1.AcceptsReturn = true;
            this.txtPoznamka1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtPoznamka1.Location = new System.Drawing.Point(7, 26);
            this.txtPoznamka1.MaxLength = 7980;
            this.txtPoznamka1.Multiline = true;
            this.txtPoznamka1.Name = "txtPoznamka1";
            this.txtPoznamka1.NenastavovatNahodnouHodnotu = false;
            this.txtPoznamka1.ObjektVyplneneHodnoty = null;
            this.txtPoznamka1.Size = new System.Drawing.Size(1035, 132);
            this.txtPoznamka1.TabIndex = 104;
            // 
            // lblPoznamka2
            // 
            this.lblPoznamka2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPoznamka2.Location = new System.Drawing.Point(4, 161);
            this.lblPoznamka2.Name = "lblPoznamka2";
            this.lblPoznamka2.Size = new System.Drawing.Size(185, 13);
            this.lblPoznamka2.TabIndex = 107;
            this.lblPoznamka2.Text = "Poznámky a komentáře správce titulu";
            // 
            // txtPoznamka2
            // 
            this.txtPoznamka2.AcceptsReturn = true;
            this.txtPoznamka2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtPoznamka2.Location = new System.Drawing.Point(7, 180);
            this.txtPoznamka2.MaxLength = 7980;
            this.txtPoznamka2.Multiline = true;
            this.txtPoznamka2.Name = "txtPoznamka2";
            this.txtPoznamka2.NenastavovatNahodnouHodnotu = false;
            this.txtPoznamka2.ObjektVyplneneHodnoty = null;
            this.txtPoznamka2.Size = new System.Drawing.Size(1035, 130);
            this.txtPoznamka2.TabIndex = 105;
            // 
            // PoznamkaPanel
            // 
            this.Controls.Add(this.txtPoznamka3);
            this.Controls.Add(this.lblPoznamka3);
            this.Controls.Add(this.lblPoznamka1);
            this.Controls.Add(this.txtPoznamka1);
            this.Controls.Add(this.lblPoznamka2);
            this.Controls.Add(this.txtPoznamka2);
            this.Name = "PoznamkaPanel";
            this.Size = new System.Drawing.Size(1049, 479);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void txtPoznamka3_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
