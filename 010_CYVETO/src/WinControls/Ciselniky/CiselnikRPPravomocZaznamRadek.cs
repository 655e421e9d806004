/*
 * Lookup control listing the account rows of the cRPCiselnikZaznamRadekPravomoc list, keyed by id
 * and showing the account number and name. The caller sets CStredisko_id and
 * ZobrazitINuloveCastky, then calls NactiUplnaDataZSQL, which turns them into the list's
 * additional parameters and reloads the data. OdeberPravomoc then drops single rows from the
 * loaded table on the client side.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikRPPravomocZaznamRadek.
	/// </summary>
	public class CiselnikRPPravomocZaznamRadek : AvCiselnik, AvICiselnik
	{
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// NactiUplnaDataZSQL requires this value; it stays null until a caller sets CStredisko_id.
        /// </summary>
        private string cStredisko_id=null;
        /// <summary>
        /// Sent as 1 or 0; the default is 1.
        /// </summary>
        private bool zobrazitINuloveCastky=true;

        public CiselnikRPPravomocZaznamRadek()
		{
			KeyField="id";
            DisplayField="cisloUctu";
            DetailField="nazevUctu";
            AddPopupColumn("cisloUctu","Číslo účtu",80);
            AddPopupColumn("stredisko_kod","Středisko",80);
            AddPopupColumn("zdroj_kod","Zdroj",50);
            IDProCache = "cRPPravomoc";
            this.Init("cRPCiselnikZaznamRadekPravomoc");
            // The dimension columns are added only at run time, between the source column and the
            // two amount columns, so in the designer the popup shows five columns.
            if( NotDesignMode )
                CiselnikRPDimenze.PridejPopupColumnsDynDimenzi( this );
            AddPopupColumn("castkaAlokovana","Částka alokovana",60);
            AddPopupColumn("castkaDisponibilni","Částka disponibilní",60);
        }

        #region Properties
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CStredisko_id
        {
            get { return this.cStredisko_id; }
            set { this.cStredisko_id = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ZobrazitINuloveCastky
        {
            get { return this.zobrazitINuloveCastky; }
            set { this.zobrazitINuloveCastky = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Replaces any earlier additional parameters with a new set and then refreshes the data.
        /// Example: CStredisko_id "7" with ZobrazitINuloveCastky false sends cStredisko_id="7",
        /// zobrazitINuloveCastky=0 and uplnaData=1.
        /// </summary>
        public void NactiUplnaDataZSQL()
        {
            Hashtable parms = new Hashtable();

            // A missing id throws before any parameter is applied, so the previously loaded data
            // stays as it was.
            if (this.cStredisko_id != null)
            {
                parms.Add("cStredisko_id", this.cStredisko_id);
            }
            else
            {
                throw new Exception("Neni vyplnena property 'cStredisko_id' v ciselniku 'cRPCiselnikZaznamRadekPravomoc'!");
            }

            if (this.zobrazitINuloveCastky)
            {
                parms.Add("zobrazitINuloveCastky", 1);
            }
            else
            {
                parms.Add("zobrazitINuloveCastky", 0);
            }

            parms.Add("uplnaData", 1);
 
            this.AdditionalParms = parms;
            this.RefreshDataSet();
        }

        /// <summary>
        /// Removes from the loaded table the first row whose id, as text, equals cRPPravomoc_id; if
        /// nothing matches, the table is unchanged. The break leaves the foreach right after the
        /// removal, so enumeration never continues over the changed row collection.
        /// </summary>
        public void OdeberPravomoc(string cRPPravomoc_id)
        {
            foreach (DataRow _dr in this.Data.Rows)
            {
                if (_dr["id"].ToString() == cRPPravomoc_id)
                {
                    this.Data.Rows.Remove(_dr);
                    break;
                }
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
        }
		#endregion
        #region Dispose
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
        #endregion
    }
}
