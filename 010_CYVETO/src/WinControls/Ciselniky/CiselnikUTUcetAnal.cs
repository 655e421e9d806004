/*
 * Provides a lookup control over the accounts loaded through "cUTCiselnikUcetAnal". It shows
 * cisloUctu with nazevUctu as detail and takes typed input through a regular-expression mask. The
 * CModul_id, JenEMU and DPH properties add or remove named additional parameters on the base
 * lookup. The filter methods narrow CurrentDataView.RowFilter to chosen account ids or to accounts
 * under given syntetika ids. Some methods append to the current filter and others rebuild it from
 * VratRowFilter, so the order of calls decides which restrictions survive. Two subclasses force
 * multiselect with a temp table, and the last one also sends a synt333_335 parameter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for AvCiselnikCiselnikUctuAnal.
	/// </summary>
	public class CiselnikUTUcetAnal : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Chains to the bool constructor with false, which then chains with "id" as the key
		/// column, so the default instance has Aktual false.
		/// </summary>
		public CiselnikUTUcetAnal() : this(false)
		{
		}

		private System.ComponentModel.Container components = null;
		
		private string cModul_id = null;
		private int jenEMU = 0;
		private int dph = 0;

		/// <summary>
		/// Any exception during setup is shown in a message box and swallowed, so the control is
		/// still constructed but skips the settings after the failing step.
		/// </summary>
		public CiselnikUTUcetAnal(string keyFieldColumn, bool aktual)
		{
            try
            {
                InitializeComponent();

                #region Standart

                // Key, display, detail fields and the cache id are all assigned before Init, so
                // they are already in place when Init runs.
                KeyField = keyFieldColumn;
                DisplayField = "cisloUctu";
                DetailField = "nazevUctu";

                IDProCache = "cUTUcet";

                Init("cUTCiselnikUcetAnal");

                Aktual = aktual;

                // Implicitni definice popup formy
                AddPopupColumn("cisloUctu", "Číslo účtu", 120);
                AddPopupColumn("stredisko", "Středisko", 80);
                AddPopupColumn("nazevUctu", "Název účtu", 150);

                this.UseMaskBox = true;
			    this.MaskType = AvCiselnik.MaskTypes.Regular;
			    // Accepts three digits, a space, then fourteen digits, for example "123
			    // 00000000000456".
			    base.EditMask = "\\d{3} \\d{14}";
            
                #endregion

                Blank = "_";
                SaveLiteral = true;
		    }
            catch (Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message , "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		public CiselnikUTUcetAnal(bool aktual) : this("id", aktual)
		{
		}

		#region NastavPouzeRP
		public void NastavPouzeRP(bool pouzeRegenerace)
		{
            string rozsirene = "V";
            if (pouzeRegenerace)
                rozsirene = "R";
            PridejAdditionalParms("zobrazeniRP", rozsirene);

        }
        #endregion

        #region Parametry
        
        /// <summary>
        /// A null value removes the cModul_id parameter; any non-null value adds it under that
        /// name.
        /// </summary>
        [DefaultValue(null)]
        public string CModul_id 
		{
			get
			{
				return cModul_id;
			}
			set
			{
				cModul_id = value;
                if (value == null)
                    SmazAdditionalParms("cModul_id");
                else
				    PridejAdditionalParms("cModul_id", value);
			}
		}

		/// <summary>
		/// Zero removes the jenEMU parameter; any other value, negative ones included, is added.
		/// </summary>
		public int JenEMU
		{
			get
			{
				return jenEMU;
			}
			set
			{
				jenEMU = value;
                if (value == 0)
                    SmazAdditionalParms("jenEMU");
                else
				    PridejAdditionalParms("jenEMU", value);
			}
		}

		/// <summary>
		/// Follows the same rule as JenEMU: zero removes the DPH parameter and any other value adds
		/// it.
		/// </summary>
		public int DPH
		{
			get
			{
				return dph;
			}
			set
			{
				dph = value;
                if (value == 0)
                    SmazAdditionalParms("DPH");
                else
                    PridejAdditionalParms("DPH", value);
			}
		}
		#endregion

		#region Certainly customer methots

		/// <summary>
		/// Two paths. If CUcet_id is null or IsAnal is true, the filter is reset and Key takes
		/// CUcet_id. Otherwise the list keeps only rows whose cUcet_id_Syntetika equals CUcet_id,
		/// and Key is cleared. For example, CUcet_id set and IsAnal false gives the narrowed list,
		/// and the control is enabled and required.
		/// </summary>
		public void NastavSePodleOperace(CYVETO.CYVETOFramework.DBGuid CUcet_id, CYVETO.CYVETOFramework.DBGuid CUcet2_id, CYVETO.CYVETOFramework.DBBool IsAnal)
		{
			if(CUcet_id.IsNull || (bool) IsAnal == true)
			{
                // Assigns the base filter instead of appending to it, so restrictions added
                // earlier by VynechUcty or VyberJenUcty are dropped.
                CurrentDataView.RowFilter = VratRowFilter();
				Key = CUcet_id.ToString();
			}
			else
			{
				string text = VratRowFilter();
				if (!string.IsNullOrEmpty(text))
					text += " AND ";
                CurrentDataView.RowFilter = text + " cUcet_id_Syntetika = '" + CUcet_id.ToString() + "'";
				Key = null;
			}
			// Enabled when both ids are null, or when IsAnal is non-null and false. Povinne is set
			// only in that second case.
			Enabled = (CUcet_id.IsNull && CUcet2_id.IsNull) || (!IsAnal.IsNull && (bool) IsAnal == false);
			Povinne = !IsAnal.IsNull && ((bool) IsAnal == false);
		}

        /// <summary>
        /// Metoda, která číselník omezí nepovolenými účty
        /// </summary>
        /// <param name="cUcty_id"></param>
        public void VynechUcty(String[] cUcty_id)
        {
            // Builds terms such as "id <> 'a' and id <> 'b'". An empty array leaves the current
            // filter untouched.
            String customerfilter = "";

            foreach (String cUcet in cUcty_id)
            {
                customerfilter += "id <> '" + cUcet + "' and ";
            }

            if (customerfilter.Length > 0)
            {
                // Strips the trailing " and " left by the loop.
                customerfilter = customerfilter.Remove(customerfilter.Length - " and ".Length, " and ".Length);
                // The existing filter, if any, is wrapped in brackets.
                this.CurrentDataView.RowFilter = string.IsNullOrEmpty(this.CurrentDataView.RowFilter) ? customerfilter : "(" + this.CurrentDataView.RowFilter + ") and " + customerfilter;
            }
        }

        /// <summary>
        /// Metoda, která číselník omezí pouze na povolené účty
        /// </summary>
        /// <param name="cUcty_id"></param>
        public void VyberJenUcty(String[] cUcty_id)
        {
            String customerfilter = "";

            foreach (String cUcet in cUcty_id)
            {
                // Builds "id = 'a' or id = 'b'". The result is wrapped in brackets and ANDed with
                // any existing filter, giving "(old) and (id = 'a' or id = 'b')". An empty array
                // changes nothing.
                customerfilter += "id = '" + cUcet + "' or ";
            }

            if (customerfilter.Length > 0)
            {
                customerfilter = customerfilter.Remove(customerfilter.Length - " or ".Length, " or ".Length);
                this.CurrentDataView.RowFilter = string.IsNullOrEmpty(this.CurrentDataView.RowFilter) ? "(" + customerfilter + ")" : "(" + this.CurrentDataView.RowFilter + ") and (" + customerfilter + ")";
            }
        }

        /// <summary>
        /// Metoda, která se nastaví se podle syntetických účtů
        /// </summary>
        /// <param name="cUcty_id_Syntetika">Pokud je metoda předána s hodnotami, pak se číselník nastaví podle pole id účtů, které se předají a tyto ídčka bu0dou předány, jako syntetické účty. Pokud je předáno null, pak se číselník nastaví tak aby nic nenabízel.</param>
        public void NastavSePodleSyntetiky(String[] cUcty_id_Syntetika)
        {
            // Starts again from VratRowFilter rather than the current filter, so earlier
            // VynechUcty or VyberJenUcty restrictions are discarded.
            String rowfilter = this.VratRowFilter();
            if (!String.IsNullOrEmpty(rowfilter))
                rowfilter += " AND ";

            // A null or empty array appends the always-false condition "1=2", so the list offers
            // no rows.
            if ((cUcty_id_Syntetika != null) && (cUcty_id_Syntetika.Length > 0))
            {
                String filter = "";
                foreach (String id in cUcty_id_Syntetika)
                    filter += String.Format(" or cUtUcet_id_Syntetika = '{0}' ", id);

                // Substring(3) removes the leading " or". For ["A","B"] the result is "(
                // cUtUcet_id_Syntetika = 'A'  or cUtUcet_id_Syntetika = 'B' )".
                filter = "(" + filter.Substring(3) + ")";
                CurrentDataView.RowFilter = rowfilter + filter;
            }
            else
                CurrentDataView.RowFilter = rowfilter + " 1=2 ";
        }

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}

	/// <summary>
	/// Its Multiselect and UseTempTable overrides always return true. base() gives it the "id" key
	/// and Aktual false.
	/// </summary>
	public class CiselnikUTUcetAnalMulti: CiselnikUTUcetAnal
	{
		public CiselnikUTUcetAnalMulti() : base()
		{
		}

		public override bool Multiselect
		{ 
			get
			{
				return true;
			}
		}

		public override bool UseTempTable
		{ 
			get
			{
				return true;
			}
		}
	}
	public class CiselnikUTUcetAnalMulti_333_335 : CiselnikUTUcetAnalMulti
	{
		public CiselnikUTUcetAnalMulti_333_335() : base()
		{
			// The synt333_335 parameter is added after the full base constructor, and therefore
			// after Init, has run.
			this.PridejAdditionalParms("synt333_335", true);
		}
		public override bool Multiselect
		{ 
			get
			{
				return true;
			}
		}

		public override bool UseTempTable
		{ 
			get
			{
				return true;
			}
		}
	}
}
