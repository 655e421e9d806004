/*
 * Shows one budget authority (pravomoc) from a row of the cRTRozpadGridPravomoc query: its code,
 * cost centre, amounts and the values of the optional budget dimensions. At construction,
 * upravPodleDefinice builds a caption and value label pair in pnlDimenze for each dimension
 * returned by RTCache. ZobrazPravomoc loads the row by id and passes it to
 * ZobrazDataRowZAgendaPravomoc. That method first stores the row's dimension ids through
 * naplnIdeckaDimenzi, so VratIDDimenze answers for the row shown last. It then fills the labels,
 * and a null row resets them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using System.Windows.Forms;
using CYVETO.LanbeVan;

namespace CYVETO.LanbeVan.RTRozpocet
{
    public partial class usrRTZobrazeniPravomoc : AvUserControl
    {
        private bool castkyVisible = true;

        /// <summary>
        /// Filled once by upravPodleDefinice. Because it is a SortedList, the dimension labels are
        /// laid out in key order.
        /// </summary>
        private System.Collections.Generic.SortedList<string, cRTDimenze> dimenzeRozpoctu;
        /// <summary>
        /// Maps each dimension's Ciselnik string to the hod_id value of the row shown last. It is
        /// rebuilt on every display.
        /// </summary>
        private Dictionary<string, string> posledniNacteneDimenze;
        private Dictionary<string, string> posledniNacteneDimenzeKody;

        public usrRTZobrazeniPravomoc()
        {
            InitializeComponent();
            posledniNacteneDimenze = new Dictionary<string, string>();
            posledniNacteneDimenzeKody = new Dictionary<string, string>();
            // upravPodleDefinice reads the current Session and RTCache, so it is skipped in the
            // designer.
            if (NotDesignMode)
            {
                upravPodleDefinice();
            }
        }

        /// <summary>
        /// Caption labels get no Tag, while value labels get the dimension's Ciselnik string as
        /// their Tag. The display loops rely on this to skip captions. Rows are 18 px apart, and
        /// the panel height is rows × 18 + 28; for example, 3 dimensions give 82.
        /// </summary>
        private void upravPodleDefinice()
        {
            DBGuid cFirma_id = Session.Current.ID;
            DBGuid cRokUcetni_id = Session.Current.CUcetniRok_id;
            dimenzeRozpoctu = RTCache.VratDimenzeRozpoctu(cFirma_id, cRokUcetni_id, RTCache.TypVolitelnychDimenzi.Pravomoci);
            pnlDimenze.Controls.Clear();
            int i = 0;
            AvLabel lblDimenze;
            AvLabel lblDimenzeValue;
            foreach (cRTDimenze dimenze in dimenzeRozpoctu.Values)
            {
                lblDimenze = new AvLabel();
                lblDimenze.Top = i * 18;
                lblDimenze.Text = RTUtils.VratNazevDimenzeDoColumnMapping(dimenze.Ciselnik.ToString(), Session.Current.ID, Session.Current.CUcetniRok_id) + ":";

                lblDimenzeValue = new AvLabel();
                lblDimenzeValue.Top = lblDimenze.Top;
                lblDimenzeValue.Left = 114;
                lblDimenzeValue.Tag = dimenze.Ciselnik.ToString();
                lblDimenzeValue.Text = "";

                pnlDimenze.Controls.Add(lblDimenze);
                pnlDimenze.Controls.Add(lblDimenzeValue);
                i++;
            }
            pnlDimenze.Height = i*18 + 28;
        }


        [DefaultValue(true)]
        public bool CastkyVisible
        {
            set
            {
                castkyVisible = value;
                pnlCastky.Visible = castkyVisible;
            }
            get 
            {
                return castkyVisible;
            }
        }


        private bool dimenzePodZdroj = false;
        [DefaultValue(false)]
        public bool DimenzePodZdroj
        {
            set
            {
                dimenzePodZdroj = value;
                // Only true moves the dimension panel onto the amounts panel's position. Setting
                // false leaves it where it is.
                if (dimenzePodZdroj)
                {
                    pnlDimenze.Left = pnlCastky.Left;
                    pnlDimenze.Top = pnlCastky.Top;
                }
            }
            get { return dimenzePodZdroj; }
        }

        public void GetHodnotuDimenze()
        { 
        
        }

        /// <summary>
        /// A null or empty id, or a query that returns zero or several rows, shows the empty state.
        /// </summary>
        public void ZobrazPravomoc(string _cRPPravomoc_id)
        {
            if (String.IsNullOrEmpty(_cRPPravomoc_id))
            {
                ZobrazDataRowZAgendaPravomoc(null);
                return;
            }
            DataTable tab = cBaseDataCommunication.VratTabulkuZSQL("cRTRozpadGridPravomoc", Session.Current.ID,
                String.Format(" pravomoc_id = '{0}' ", _cRPPravomoc_id.Replace("'", "''")));
            if (tab.Rows.Count == 1)
                ZobrazDataRowZAgendaPravomoc(tab.Rows[0]);
            else
                ZobrazDataRowZAgendaPravomoc(null);
        }

        /// <summary>
        /// A null row clears the code, cost centre and dimension values and puts the amount labels
        /// back to "---".
        /// </summary>
        public void ZobrazDataRowZAgendaPravomoc(DataRow dr)
        {
            // Runs before any null check, so a null row also clears the stored dimension ids.
            naplnIdeckaDimenzi(dr);

            if (dr == null)
            {
                lblCisloStrediska.Text = "";
                lblNazevStrediska.Text = "";
                lblCisloPravomoci.Text = "";
                foreach (Object o in pnlDimenze.Controls)
                {
                    Control c = (Control)o;
                    if (c.Tag == null)
                        continue;
                    if (c is AvLabel)
                        ((AvLabel)c).Text = "";
                }
                lblCastkaCerpana.Text = "---";
                lblCastkaRozpocet.Text = "---";
                lblCastkaSchvalena.Text = "---";
                lblCastkaUpravena.Text = "---";
                lblCastkaUvolnena.Text = "---";
                lblCastkaZapojena.Text = "---";
                lblCastkaDisponibilni.Text = "---";
                return;
            }

            // Decides below which amount labels receive values.
            String typCastky = dr["typCastky"].ToString();
            lblCisloPravomoci.Text = dr["kodRozpadu"].ToString();
            lblCisloStrediska.Text = dr["stredisko_cislo"].ToString();
            lblNazevStrediska.Text = dr["stredisko_nazev"].ToString();
            foreach (Object o in pnlDimenze.Controls)
            {
                Control c = (Control)o;
                if (c.Tag == null)
                    continue;
                if (c is AvLabel)
                {
                    string dim = c.Tag.ToString();
                    String nctab = string.Format("kod_{0}", dim);
                    // A dimension with no kod_<Ciselnik> column keeps its previous text.
                    if (dr.Table.Columns.Contains(nctab))
                        ((AvLabel)c).Text = dr[nctab].ToString();
                }
            }

            if (dr.Table.Columns.Contains("castkaCerpana"))
                lblCastkaCerpana.Text = ((decimal)dr["castkaCerpana"]).ToString("N2");

            if (dr.Table.Columns.Contains("castkaRozpocet"))
                lblCastkaRozpocet.Text = ((decimal)dr["castkaRozpocet"]).ToString("N2");

            // These four labels are reset first, because each typCastky case fills only some of
            // them. An unknown type leaves all four as "---".
            lblCastkaSchvalena.Text = "---";
            lblCastkaUpravena.Text = "---";
            lblCastkaUvolnena.Text = "---";
            lblCastkaZapojena.Text = "---";

            string sloupecHodnotyVeV = "castkaSchvalena";
             // With stav "0", the NNV and MRZ amounts come from castkaUpravena; with any other
             // stav, they come from castkaSchvalena.
             if (dr["stav"].ToString() == "0")
                 sloupecHodnotyVeV = "castkaUpravena";
             switch (typCastky)
             {
                 case "SR":
                     if (dr.Table.Columns.Contains("castkaSchvalena"))
                         lblCastkaSchvalena.Text = ((decimal)dr["castkaSchvalena"]).ToString("N2");
                     if (dr.Table.Columns.Contains("castkaUpravena"))
                         lblCastkaUpravena.Text = ((decimal)dr["castkaUpravena"]).ToString("N2");
                    break;
                 case "NNV":
                     if (dr.Table.Columns.Contains(sloupecHodnotyVeV))
                         lblCastkaUvolnena.Text = ((decimal)dr[sloupecHodnotyVeV]).ToString("N2");
                    break;
                 case "MRZ":
                     if (dr.Table.Columns.Contains(sloupecHodnotyVeV))
                         lblCastkaZapojena.Text = ((decimal)dr[sloupecHodnotyVeV]).ToString("N2");
                    break;
             }

            if (dr.Table.Columns.Contains("disponibilniRozpocet"))
                lblCastkaDisponibilni.Text = ((decimal)dr["disponibilniRozpocet"]).ToString("N2");
        }

        private void naplnIdeckaDimenzi(DataRow dr)
        {
            // zruseni ulozenych hodnot
            posledniNacteneDimenze.Clear();
            posledniNacteneDimenzeKody.Clear();
            if (dr != null)
            {
                string hodnota;
                foreach (cRTDimenze dimenze in dimenzeRozpoctu.Values)
                {
                    // Columns are named hod_id_<Ciselnik>, and a missing column or an empty value
                    // adds no entry.
                    if (!dr.Table.Columns.Contains(string.Format("hod_id_{0}", dimenze.Ciselnik)))
                        continue;
                    hodnota = dr[string.Format("hod_id_{0}", dimenze.Ciselnik)].ToString();
                    if (!String.IsNullOrEmpty(hodnota))
                    {
                        posledniNacteneDimenze.Add(dimenze.Ciselnik.ToString(), hodnota);
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by the dimension's Ciselnik string. It returns null when the row shown last had no
        /// id for that dimension.
        /// </summary>
        public string VratIDDimenze(string _jmenoTabulky)
        {
            string vratkaPosledniNacVyraz = null;
            if (posledniNacteneDimenze.ContainsKey(_jmenoTabulky))
                vratkaPosledniNacVyraz = posledniNacteneDimenze[_jmenoTabulky];
            return vratkaPosledniNacVyraz;
        }

        public string VratKodDimenze(string _jmenoTabulky)
        {
            string vratkaPosledniNacVyraz = null;
            if (posledniNacteneDimenzeKody.ContainsKey(_jmenoTabulky))
                vratkaPosledniNacVyraz = posledniNacteneDimenzeKody[_jmenoTabulky];
            return vratkaPosledniNacVyraz;
        }

        private void usrZobrazeniPravomoc_Resize(object sender, EventArgs e)
        {
            // Keeps the dimension panel stretched to the right edge with a 20 px margin; for
            // example, a width of 572 with Left 231 gives 321.
            this.pnlDimenze.Width = this.Width - pnlDimenze.Left - 20;
        }

    }

}
