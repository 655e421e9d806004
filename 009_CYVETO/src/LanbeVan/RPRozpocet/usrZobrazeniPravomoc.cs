/*
 * Displays one budget authority record: account, cost centre, source, up to eight dimension codes
 * and six amounts. When the control is built outside design mode, upravPodleDefinice hides the
 * dimension rows not configured for the session's accounting year and closes the gaps.
 * ZobrazPravomoc loads a row by id and hands it to ZobrazDataRowZAgendaPravomoc. That method first
 * refreshes two dictionaries keyed by table name through naplnIdeckaDimenzi, then fills the
 * labels. VratIDDimenze and VratKodDimenze read those dictionaries until the next row is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RPRozpocet
{
    public partial class usrZobrazeniPravomoc : CYVETO.WinControls.Basic.AvUserControl
    {
        /// <summary>
        /// DIMENZE
        /// </summary>
        SortedList<int, cRPDimenzeRozpoctu> dimenzeRozpoctu;

        /// <summary>
        /// Posledni nactene ideka dimenzi v pravomoci
        /// </summary>
        Dictionary<string, string> posledniNacteneDimenze;

        /// <summary>
        /// Posledni nactene kody dimenzi v pravomoci
        /// </summary>
        Dictionary<string, string> posledniNacteneDimenzeKody;

        public usrZobrazeniPravomoc()
        {
            InitializeComponent();
            // Both dictionaries start empty, so VratIDDimenze and VratKodDimenze return null until
            // a row has been shown.
            posledniNacteneDimenze = new Dictionary<string, string>();
            posledniNacteneDimenzeKody = new Dictionary<string, string>();
            // In design mode dimenzeRozpoctu stays null and every dimension row keeps its designer
            // layout.
            if (NotDesignMode)
            {
                upravPodleDefinice();
            }
        }

        private void upravPodleDefinice()
        {
            DBGuid sessionId = Session.Current.ID;
            DBGuid ucetniRokId = Session.Current.CUcetniRok_id;

            // Keys are dimension indexes; only keys present here stay visible, and
            // naplnIdeckaDimenzi later walks these same keys.
            this.dimenzeRozpoctu = RPUtils.VratDimenzeRozpoctu(sessionId, ucetniRokId, RPUtils.TypVolitelnychDimenzi.Volitelne);
            int pocetSkrytychDimenzi = 0;
            for (int i = 1; i <= 8; i++)                                    // DIMENZE 1-8
            {
                foreach (Control c in pnlDimenze.Controls)                  // PROCHAZI CONTROLY
                {
                    // Each dimension has two labels, lblDimNKod and lblDimNPopisek, and both are
                    // matched by the "lblDimN" prefix.
                    if (c.Name.IndexOf(string.Format("lblDim{0}", i)) != -1)  // PATRI DO AKTUALNI DIMENZE
                    {
                        c.Visible = dimenzeRozpoctu.ContainsKey(i);            // SET VISIBLE
                        // The counter grows once per hidden label, so by two for each hidden
                        // dimension; that is why the shifts below divide by 2.
                        if (!c.Visible)
                            pocetSkrytychDimenzi++;
                        else
                        {
                            // Both labels move up 19 px for each hidden dimension above them. If
                            // only dimension 3 is hidden, the counter is 2 when i reaches 4, so
                            // 2*19/2 = 19 and lblDim4Kod moves from 56 to 37.
                            c.Top = c.Top - ((pocetSkrytychDimenzi * 19) / (2));    // POSUN PRAVOU CAST DIMENZI NAHORU
                        }
                    }
                    if (c.Visible)
                    {
                        // The caption becomes the dimension name from RPUtils for index i followed
                        // by a colon.
                        if (c.Name == string.Format("lblDim{0}Popisek", i))
                            if (c is AvLabel)
                                ((AvLabel)c).Text = RPUtils.VratNazevDimenzeDoColumnMapping(i, Session.Current.ID, Session.Current.CUcetniRok_id) + ":";       // SET NAZEV DIMENZE
                    }
                }
            }
            // The panel shrinks by the same 19 px per hidden dimension; with three hidden, 6*19/2
            // = 57 and the height goes from 157 to 100.
            pnlDimenze.Height = pnlDimenze.Height - ((pocetSkrytychDimenzi * 19) / (2));        // SET VYSKU CELEHO PANELU
        }

        private bool castkyVisible = true;
        [System.ComponentModel.DefaultValue(true)]
        public bool CastkyVisible
        {
            get { return castkyVisible; }
            set
            {
                // Only shows or hides the amounts panel; the labels inside keep their values.
                castkyVisible = value;
                pnlCastky.Visible = castkyVisible;
            }
        }

        private bool dimenzePodZdroj = false;
        [System.ComponentModel.DefaultValue(false)]
        public bool DimenzePodZdroj
        {
            get { return dimenzePodZdroj; }
            set
            {
                dimenzePodZdroj = value;
                // Moves the dimension panel to the spot of the amounts panel. Setting false only
                // stores the flag, and the panel keeps its current position.
                if (dimenzePodZdroj)
                {
                    pnlDimenze.Left = pnlCastky.Left;
                    pnlDimenze.Top = pnlCastky.Top; 
                }
            }
        }

        public void GetHodnotuDimenze()
        { }


        /// <summary>
        /// Vola z MasterForm, pokud existuje l_ID
        /// </summary>
        /// <param name="_cRPPravomoc_id"></param>
        public void ZobrazPravomoc(string _cRPPravomoc_id)
        {
            // A null or empty id shows the placeholder "XXX" everywhere and clears the stored
            // dimension ids and codes.
            if (string.IsNullOrEmpty(_cRPPravomoc_id))
            {
                ZobrazDataRowZAgendaPravomoc(null);
            }
            else
            {
                // The id goes into a SQL filter with single quotes doubled, so a quote inside it
                // stays part of the literal.
                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cRPRozpadPravomocGrid", Session.Current.ID, string.Format(" P.id = '{0}' ", _cRPPravomoc_id.Replace("'", "''")));
                // Any result other than exactly one row, whether zero or several, is shown as no
                // record.
                if (dt.Rows.Count == 1)
                    ZobrazDataRowZAgendaPravomoc(dt.Rows[0]);
                else
                    ZobrazDataRowZAgendaPravomoc(null);
            }
        }

        /// <summary>
        /// Zobrazeni dat pravomoci dane z datarowu
        /// </summary>
        /// <param name="dr"></param>
        public void ZobrazDataRowZAgendaPravomoc(DataRow dr)
        {
            // Runs before the labels are filled, so VratIDDimenze and VratKodDimenze match what is
            // on screen.
            naplnIdeckaDimenzi(dr); 
            if (dr == null)
            {
                this.lblCisloStrediska.Text = "XXX";
                this.lblCisloUctu.Text = "XXX";
                this.lblZdrojKod.Text = "XXX";
                this.lblDim1Kod.Text = "XXX";
                this.lblDim2Kod.Text = "XXX";
                this.lblDim3Kod.Text = "XXX";
                this.lblDim4Kod.Text = "XXX";
                this.lblDim5Kod.Text = "XXX";
                this.lblDim6Kod.Text = "XXX";
                this.lblDim7Kod.Text = "XXX";
                this.lblDim8Kod.Text = "XXX";
                this.lblCastkaCerpana.Text = "XXX";
                this.lblCastkaRozpocet.Text = "XXX";
                this.lblCastkaSchvalena.Text = "XXX";
                this.lblCastkaUpravena.Text = "XXX";
                this.lblCastkaUvolnena.Text = "XXX";
                this.lblCastkaZapojena.Text = "XXX";
            }
            else
            {
                // These three columns are read without a Contains check, so the row must have
                // them.
                this.lblCisloStrediska.Text = dr["stredisko_kod"].ToString();
                this.lblCisloUctu.Text = dr["cisloUctu"].ToString();
                this.lblZdrojKod.Text = dr["zdroj_kod"].ToString();

                // NACTENI DIMENZI
                if (dr.Table.Columns.Contains("dim1_kod"))
                    this.lblDim1Kod.Text = dr["dim1_kod"].ToString();
                if (dr.Table.Columns.Contains("dim2_kod"))
                    this.lblDim2Kod.Text = dr["dim2_kod"].ToString();
                if (dr.Table.Columns.Contains("dim3_kod"))
                    this.lblDim3Kod.Text = dr["dim3_kod"].ToString();
                if (dr.Table.Columns.Contains("dim4_kod"))
                    this.lblDim4Kod.Text = dr["dim4_kod"].ToString();
                if (dr.Table.Columns.Contains("dim5_kod"))
                    this.lblDim5Kod.Text = dr["dim5_kod"].ToString();
                if (dr.Table.Columns.Contains("dim6_kod"))
                    this.lblDim6Kod.Text = dr["dim6_kod"].ToString();
                if (dr.Table.Columns.Contains("dim7_kod"))
                    this.lblDim7Kod.Text = dr["dim7_kod"].ToString();
                if (dr.Table.Columns.Contains("dim8_kod"))
                    this.lblDim8Kod.Text = dr["dim8_kod"].ToString();

                // NACTENI CASTEK
                if (dr.Table.Columns.Contains("castkaCerpana"))
                    this.lblCastkaCerpana.Text = ((decimal)dr["castkaCerpana"]).ToString("N2");
                if (dr.Table.Columns.Contains("castkaRozpocet"))
                    this.lblCastkaRozpocet.Text = ((decimal)dr["castkaRozpocet"]).ToString("N2");
                if (dr.Table.Columns.Contains("castkaSchvalena"))
                    this.lblCastkaSchvalena.Text = ((decimal)dr["castkaSchvalena"]).ToString("N2");
                if (dr.Table.Columns.Contains("castkaUpravena"))
                    this.lblCastkaUpravena.Text = ((decimal)dr["castkaUpravena"]).ToString("N2");
                if (dr.Table.Columns.Contains("castkaUvolnena"))
                    this.lblCastkaUvolnena.Text = ((decimal)dr["castkaUvolnena"]).ToString("N2");
                if (dr.Table.Columns.Contains("castkaZapojena"))
                    this.lblCastkaZapojena.Text = ((decimal)dr["castkaZapojena"]).ToString("N2");
            }
        }

        /// <summary>
        /// Naplni pole ID dimenzi z datarowu
        /// </summary>
        /// <param name="dr"></param>
        private void naplnIdeckaDimenzi(DataRow dr)
        {
            // Clearing first means a null row leaves both lookups empty instead of keeping the
            // previous record's values.
            posledniNacteneDimenze.Clear();
            posledniNacteneDimenzeKody.Clear();

            if (dr != null)
            {
                // The source id and code are stored under the fixed key "isp_kodyZdroj", which
                // Isp_kodyZdroj_id reads back.
                posledniNacteneDimenze.Add("isp_kodyZdroj", dr["isp_kodyZdroj_id"].ToString());
                posledniNacteneDimenzeKody.Add("isp_kodyZdroj", dr["zdroj_kod"].ToString());

                string id;
                cRPDimenzeRozpoctu dim;
                // Unlike the display code, dimN_id and dimN_kod are read here without a Contains
                // check, so each configured dimension needs both columns in the row.
                foreach (int key in dimenzeRozpoctu.Keys)
                {
                    // ulozeni id
                    id = dr[string.Format("dim{0}_id", key)].ToString();
                    // Empty strings, including DBNull values turned into text, are not stored, so
                    // a lookup for that table returns null.
                    if (id != "")
                    {
                        dim = dimenzeRozpoctu[key];
                        // Dictionary.Add throws ArgumentException if two configured dimensions
                        // give the same JmenoTabulky text.
                        posledniNacteneDimenze.Add(dim.JmenoTabulky.ToString(), id);
                    }

                    // ulozeni kodu
                    id = dr[string.Format("dim{0}_kod", key)].ToString();
                    if (id != "")
                    {
                        dim = dimenzeRozpoctu[key];
                        posledniNacteneDimenzeKody.Add(dim.JmenoTabulky.ToString(), id);
                    }
                }
            }
        }

        public string Isp_kodyZdroj_id
        {
            get
            {
                return VratIDDimenze("isp_kodyZdroj");
            }
        }

        /// <summary>
        /// Vraci ID dimenze dle jejího jména tabulky [dle MasterFormu]
        /// </summary>
        /// <param name="_jmenoTabulky"></param>
        /// <returns></returns>
        public string VratIDDimenze(string _jmenoTabulky)
        {
            // Returns null for a table name not stored by the last naplnIdeckaDimenzi call.
            string dimenzeId = null;
            if (posledniNacteneDimenze.ContainsKey(_jmenoTabulky))
                dimenzeId = posledniNacteneDimenze[_jmenoTabulky];

            return dimenzeId;
        }

        /// <summary>
        /// Vraci kod dimenze dle jejího jména tabulky [dle MasterFormu]
        /// </summary>
        /// <param name="_jmenoTabulky"></param>
        /// <returns></returns>
        public string VratKodDimenze(string _jmenoTabulky)
        {
            // Works like VratIDDimenze, but reads the codes dictionary.
            string dimenzeKod = null;
            if (posledniNacteneDimenzeKody.ContainsKey(_jmenoTabulky))
                dimenzeKod = posledniNacteneDimenzeKody[_jmenoTabulky];

            return dimenzeKod;
        }

        private void usrZobrazeniPravomoc_Resize(object sender, EventArgs e)
        {
            // Only when the dimension panel sits under the source does it stretch, keeping a 10 px
            // right margin; width 526 with Left 8 gives 508.
            if (dimenzePodZdroj)
            {
                pnlDimenze.Width = this.Width - pnlDimenze.Left - 10;
            }
        }
    }

}
