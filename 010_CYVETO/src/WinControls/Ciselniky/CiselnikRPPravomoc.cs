/*
 * Runs a lookup control over rows loaded from the cRPCiselnikPravomoc source, keyed by a Guid id
 * and showing the account number and its name. Rows are narrowed in two ways. On the server, named
 * additional parameters are added or removed and NactiRucneData reloads. Locally, the DataView
 * RowFilter built by VratRowFilter uses the stored centre and account ids. SetKey and
 * SetCUcet_idCStredisko_id switch between a key-based query and an account/centre query, each
 * removing the other's parameters, and NastavOperaci adds operation parameters and can preselect a
 * row by priority.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRPPravomoc : AvCiselnik, AvICiselnik
	{
        /// <summary>
        /// Key, display and detail fields and the popup columns are set before Init is called; the
        /// extra dimension columns from CiselnikRPDimenze are added only at run time, not in the
        /// designer.
        /// </summary>
        public CiselnikRPPravomoc()
        {
            //Nastaveni povinnych parametru 
            KeyField = "id";
            DisplayField = "cisloUctu";
            DetailField = "nazevUctu";

            // Povinne sloupce - navratove hodnoty
            AddPopupColumn("cisloUctu", "Číslo účtu", 80);
            AddPopupColumn("stredisko_kod", "Středisko", 80);
            AddPopupColumn("zdroj_kod", "Zdroj", 50);
            AddPopupColumn("uroven", "Úroveň", 80);
            
            IDProCache = "cRPPravomoc";
            Init("cRPCiselnikPravomoc");
            if (NotDesignMode)
                CiselnikRPDimenze.PridejPopupColumnsDynDimenzi(this);
        }
        #region Custom Atributtes

        /// <summary>
        /// Inverse of ThreadingRead: when true, SetKey and SetCUcet_idCStredisko_id requery the
        /// source after a change; when false they only store the value.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrenacitatZSQLPriZmeneUctuNeboStrediska
        {
            get { return !ThreadingRead; }
            set { ThreadingRead = !value; }
        }

        /// <summary>
        /// When reloading is on and the key is non-empty, the key is parsed as a Guid, and a
        /// non-Guid string makes the Guid constructor throw. It is then compared with the current
        /// Key, where an empty Key counts as Guid.Empty. Only when they differ are the account and
        /// centre parameters dropped, the key passed as cRPPravomoc_key_id and the data reloaded.
        /// Key is assigned last in every case.
        /// </summary>
        public void SetKey(string key)
        {
            if (PrenacitatZSQLPriZmeneUctuNeboStrediska)
                if (!string.IsNullOrEmpty(key))
                {
                    Guid oldValue = new Guid(key);
                    Guid currValue = Guid.Empty;
                    if (!string.IsNullOrEmpty(Key)) currValue = new Guid(Key);

                    if (oldValue != currValue)
                    {
                        SmazAdditionalParms("cUcet_id");
                        SmazAdditionalParms("cStredisko_id");
                        PridejAdditionalParms("cRPPravomoc_key_id", key);
                        NactiRucneData();
                    }
                }
            Key = key;
            
        }

        /// <summary>
        /// The incoming ids are compared with the stored fields before those fields are overwritten
        /// at the end. For example, with stored account A and no centre, a call with A and an empty
        /// centre reloads nothing. On a change, the key parameter is dropped and each id is either
        /// passed or, when empty, removed.
        /// </summary>
        public void SetCUcet_idCStredisko_id(string cUcet_id, string cStredisko_id)
        {
            if (PrenacitatZSQLPriZmeneUctuNeboStrediska)
            {
                Guid oldcUcet_id = Guid.Empty;
                if (!string.IsNullOrEmpty(cUcet_id)) oldcUcet_id = new Guid(cUcet_id);
                Guid oldcStredisko_id = Guid.Empty;
                if (!string.IsNullOrEmpty(cStredisko_id)) oldcStredisko_id = new Guid(cStredisko_id);

                Guid newcUcet_id = Guid.Empty;
                if (!this.cUcet_id.IsNull) newcUcet_id = this.cUcet_id.ToGuid();
                Guid newcStredisko_id = Guid.Empty;
                if (!this.cStredisko_id.IsNull) newcStredisko_id = this.cStredisko_id.ToGuid();

                if (oldcUcet_id != newcUcet_id || oldcStredisko_id != newcStredisko_id)
                {
                    SmazAdditionalParms("cRPPravomoc_key_id");
                    if (string.IsNullOrEmpty(cUcet_id))
                        SmazAdditionalParms("cUcet_id");
                    else
                        PridejAdditionalParms("cUcet_id", cUcet_id);

                    if (string.IsNullOrEmpty(cStredisko_id)) 
                        SmazAdditionalParms("cStredisko_id");
                    else
                        PridejAdditionalParms("cStredisko_id", cStredisko_id); 
                    
                    NactiRucneData();
                }
            }
            // Assigned through the properties so each setter reapplies the row filter to the
            // current view; this runs even when reloading is off.
            this.CUcet_id = (DBGuid)cUcet_id;
            this.CStredisko_id = (DBGuid)cStredisko_id;
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public DBGuid CStredisko_id
        {
            get { return cStredisko_id; }
            // Every change of the centre id rebuilds the view's RowFilter through VratRowFilter;
            // with no view yet, only the field is stored.
            set
            { 
                cStredisko_id = value;
                if (CurrentDataView != null) CurrentDataView.RowFilter = this.VratRowFilter();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public DBGuid CUcet_id
        {
            get { return cUcet_id; }
            // Same rule as CStredisko_id: the account id feeds VratRowFilter, so the filter is
            // rebuilt at once.
            set
            { 
                cUcet_id = value; 
                if (CurrentDataView != null) CurrentDataView.RowFilter = this.VratRowFilter();
            }
        }
        
        /// <summary>
        /// This value and CUcOperace_id are written only by NastavOperaci and are exposed
        /// read-only.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public DBGuid CRPPravomoc_id
        {
            get { return cRPPravomoc_id; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public DBGuid CUcOperace_id
        {
            get { return cUcOperace_id; }
        }

        private DBGuid cStredisko_id;
        private DBGuid cUcet_id;
        private DBGuid cRPPravomoc_id;
        private DBGuid cUcOperace_id;
        private System.ComponentModel.Container components = null;

       
        /// <summary>
        /// Nastaveni operace
        /// </summary>
        /// <param name="cUcOperace_id">Guid Operace</param>
        /// <param name="cRPPravomoc_id">Guid Pravomoci</param>
        /// <param name="nastrelit">true ve chvili kdyz je zadana operace a je zadano stredisko a ucet pokusi se najit vhodny zaznam jako pravomoc.
        /// Priorita je nastavena v cRPPravomoc. V tomto zpusobu budou nastrelovany zaznamy prvni ktery je nalezen priorita = 1,
        ///pokud ostatni kriteria sedi potom druhek atd.
        /// </param>
        public void NastavOperaci(DBGuid cUcOperace_id, DBGuid cRPPravomoc_id, bool nastrelit)
        {
            this.cUcOperace_id = cUcOperace_id;
            this.cRPPravomoc_id = cRPPravomoc_id;
            // Each id is passed to the source as an additional parameter, or its parameter is
            // removed when the id is null, so a value from an earlier call does not stay in the
            // query.
            if (!this.cUcOperace_id.IsNull)
            {
                this.PridejAdditionalParms("cUcOperace_id", cUcOperace_id.ToString());
            }
            else
                this.SmazAdditionalParms("cUcOperace_id");
            if (!this.cRPPravomoc_id.IsNull)
            {
                PridejAdditionalParms("cRPPravomoc_id", cRPPravomoc_id.ToString());
            }
            else
                SmazAdditionalParms("cRPPravomoc_id");

            NactiRucneData();
            // CurrentDataView is used here without a null check, so the reload must have produced
            // a view.
            CurrentDataView.RowFilter = this.VratRowFilter();

            if (!this.cUcOperace_id.IsNull && nastrelit)
            {
                VyberPrioritniZaznam();
                // Fallback when no priority-1 row matched and Key is still null. Every row of the
                // whole table, not only the filtered view, is tested, and the loop has no break,
                // so the last row matching the centre and account wins. A null centre or account
                // matches any row.
                if (Key == null && CurrentDataView.Table != null && CurrentDataView.Table.Rows.Count > 0)
                {
                    foreach (DataRow dr in CurrentDataView.Table.Rows)
                    {
                        
                        // The cast applies to the lower-cased string, which is then compared with
                        // the stored DBGuid.
                        if ((cStredisko_id.IsNull || (DBGuid)dr["cStredisko_id"].ToString().ToLower() == cStredisko_id) &&
                            (cUcet_id.IsNull || (DBGuid)dr["cUcet_id"].ToString().ToLower() == cUcet_id))
                            Key = dr["id"].ToString();
                    }
                }
            }


        }
        
        public override string VratRowFilter()
        {
            string rows = base.VratRowFilter();//zpracuj standardni omezeni z navaznosti
            // A neutral term keeps the appended and-clauses valid. For example, an empty base
            // filter, centre X and no account give " 1=1  and cStredisko_id='X' ".
            if (string.IsNullOrEmpty(rows)) rows = " 1=1 "; // A kdyz je standardni omezeci prazdne pak aby se to poradne slozilo
            
            if(cStredisko_id != (string)null && !cStredisko_id.IsNull)
                rows += " and cStredisko_id='"+CStredisko_id.ToString()+"' ";

            if (cUcet_id != (string)null && !cUcet_id.IsNull)
                rows += " and cUcet_id='" + CUcet_id.ToString() + "' ";
            
            return rows;
        }

        /// <summary>
        /// Scans the whole underlying table in row order and takes the first row whose priorita
        /// prints as "1" and whose centre and account match the stored ids, where a null id matches
        /// any row. If no row matches, or there is no view, Key is left unchanged.
        /// </summary>
        public void VyberPrioritniZaznam()
        {
            DataTable dt = null;
            if(CurrentDataView!=null)
            {
                dt = CurrentDataView.Table;
            }
            //cyklus pres celou tabulku hledame pravomoc s prioritou jedna kterou pouzijeme vzdy
            //jakmile existuje pak vyber jen tuto moznost.
            if (dt != null)
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["priorita"].ToString() == "1" &&
                        (cStredisko_id.IsNull || (DBGuid)dr["cStredisko_id"].ToString().ToLower() == cStredisko_id) &&
                        (cUcet_id.IsNull || (DBGuid)dr["cUcet_id"].ToString().ToLower() == cUcet_id))
                    {
                        Key = dr["id"].ToString();
                        break;
                    }
                }
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the components container only when disposing is true, then lets the base class
        /// release its own resources.
        /// </summary>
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
