/*
 * Lets a report filter pick the form of subsidy from a drop-down and turns the choice into a where
 * condition. The constructor loads the cFormaDotace items with the extra "V" (all) entry and
 * preselects it, so a fresh control adds no condition. VratVyrazWhere builds the condition from
 * UID and Kod unless ModAddParams is set or Kod is "V". A change of value is passed on through
 * AfterValueChange. The layout, operator and preset properties only store what callers give them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using System.Collections;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sestavy;
using System.Data;

namespace CYVETO.EDS.Ciselniky
{
    public partial class DDFormaDotaceRPT : DropDownComboBox, ISourceProFiltry, IWhereAbleControl, ICloneable
    {
        [DefaultValue(FilterRezim.Simple)]
        private FilterRezim rezim=FilterRezim.Simple;
        private string[] povoleneOperatory;
        private string prednastavitOperator;
        private string hodnotaKPredvyplneni;
        private CYVETO.Sestavy.DefiniceSestavy definiceSestavy;
        int topProSimple = -1;
        private int tabIndexProSimple=0;
        private int topProDetail;
        private int tabIndexProDetail;

        public DDFormaDotaceRPT()
        {
            InitializeComponent();
            DDItems = new cFormaDotace(true);
            Kod = "V";
        }

        /// <summary>
        /// Filter mode, Simple until a caller sets another.
        /// </summary>
        public FilterRezim Rezim
        {
            get { return rezim; }
            set { rezim=value; }
        }

        /// <summary>
        /// Private delegate behind AfterValueChange; the custom add and remove keep subscribers on
        /// this field, so DDFormaDotace_ValueChanged_1 can raise it directly.
        /// </summary>
        private event EventHandler afterValueChange;
        public event EventHandler AfterValueChange
        {
            add { afterValueChange+=value; }
            remove { afterValueChange -= value; }
        }

        bool modAddParams = false;
        string dalsiWhere = null;
        VyplneneHodnoty objektVyplneneHodnoty;
        
        /// <summary>
        /// TopProSimple, TabIndexProSimple, TopProDetail and TabIndexProDetail are plain stored
        /// values that nothing in this class reads; topProSimple starts at -1 and the others at 0.
        /// </summary>
        public int TopProSimple
        {
            get { return topProSimple; }
            set { topProSimple = value; }
        }

        public int TabIndexProSimple
        {
            get { return tabIndexProSimple; }
            set { tabIndexProSimple = value; }
        }

        public int TopProDetail
        {
            get { return topProDetail; }
            set { topProDetail = value; }
        }

        public int TabIndexProDetail
        {
            get { return tabIndexProDetail; }
            set { tabIndexProDetail = value; }
        }

        public string[] PovoleneOperatory
        {
            get
            {
                return this.povoleneOperatory;
            }
            set
            {
                this.povoleneOperatory = value;
            }
        }

        public string PrednastavitOperator
        {
            get
            {
                return this.prednastavitOperator;
            }
            set
            {
                this.prednastavitOperator = value;
            }
        }

        public string HodnotaKPredvyplneni
        {
            get
            {
                return this.hodnotaKPredvyplneni;
            }
            set
            {
                this.hodnotaKPredvyplneni = value;
            }
        }

        public string GuidProXML
        {
            get
            {
                return null;
            }
        }

        public DefiniceSestavy DefiniceSestavy
        {
            get
            {
                return definiceSestavy;
            }

            set
            {
                this.definiceSestavy = value;
            }

        }

        public virtual DataView DataProCiselnik
        {
            get
            {
                return null;
            }
        }

        public bool Multiselect
        {
            get
            {
                return false;
            }
        }

        public bool UseTempTable
        {
            get
            {
                return false;
            }
        }

        public bool NewWindow
        {
            get
            {
                return false;
            }
        }

        public string[] DataSetNames
        {
            get
            {
                return null;
            }
        }

        public string[] PublicNames
        {
            get
            {
                return null;
            }
        }

        public string DetailField
        {
            get
            {
                return "DetailField";
            }
        }

        public string DisplayField
        {
            get
            {
                return "DisplayField";
            }
        }

        public string KeyField
        {
            get
            {
                return "KeyField";
            }
        }

        public virtual void ZpracujZmenuPriZadani()
        {
        }


        public VyplneneHodnoty ObjektVyplneneHodnoty
        {
            get
            {
                return this.objektVyplneneHodnoty;
            }

            set
            {
                this.objektVyplneneHodnoty = value;
            }

        }

        public object Clone()
        {
            return null;
        }


        public void Smaz()
        {
        }

        public void RozeberVyraz(string vyraz)
        {
        }

        /// <summary>
        /// Returns null, meaning no condition, in add-params mode or when "V" is selected;
        /// otherwise it compares the column named by UID with the selected code. Example: Kod "S"
        /// gives UID + " = 'S'".
        /// </summary>
        public virtual string VratVyrazWhere(bool cesky)
        {
            if (ModAddParams)
                return null;

            // With default options string.Compare is case-sensitive, so only an upper-case "V"
            // counts as all.
            if (string.Compare(Kod, "V") == 0)
                return null;
            string kod = Kod;
            // Single quotes are doubled so the code stays one SQL literal: a code O'X becomes
            // 'O''X'. A null code concatenates as empty, giving UID = ''.
            string vraceny = UID + " = '" + (kod != null ? kod.Replace("'", "''") : kod) + "'";

            return vraceny;
        }

        public virtual string PridejAddParams(ref Hashtable addp, bool cesky)
        {
            String name = null;
            if (!ModAddParams)
                return name;

            if (!cesky)
                name = null;
            return name;

        }

        /// <summary>
        /// When true the control works in add-params mode, and VratVyrazWhere gives null.
        /// </summary>
        public virtual bool ModAddParams
        {
            get
            {
                return modAddParams;
            }
            set
            {
                modAddParams = value;
            }
        }

        public virtual string DalsiWhere
        {
            get
            {
                return dalsiWhere;
            }

            set
            {
                dalsiWhere = value;
            }
        }

        /// <summary>
        /// Forwards a value change to AfterValueChange subscribers with this control as sender; the
        /// null check skips raising when nobody has subscribed.
        /// </summary>
        private void DDFormaDotace_ValueChanged_1(object sender, EventArgs e)
        {
            if (afterValueChange != null)
                afterValueChange(this, new EventArgs());
        }
    }
}
