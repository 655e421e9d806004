/*
 * Holds state for one web action: which control should run it, its parameters, the list control,
 * an applied where-clause, and the selected list record and menu item. A caller tests
 * JePozadavekNaVyrizeni to decide whether anything must be handled.
 */
namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Tato trida v sobe udrzuje informace pro prace s WebovymiAkcemi.
    /// </summary>
    public class WebAkce
    {
        /// <summary>
        /// Null and "" both count as "no action control" in JePozadavekNaVyrizeni.
        /// </summary>
        private string wusrControlProAkci = null;

        private object[] parametryProAkci = null;

        private string wusrControlProSeznam = null;

        private string nastavenyWhere = null;

        private string idZvolenehoZaznamuVSeznamu = null;
        private string idPosledniVybranePolozkyMenu = null;


        private bool refreshSeznam = false;

        public WebAkce() { }


        /// <summary>
        /// Vrati true, pokud je pozadovan refresh seznamu
        /// nebo je specifikovany wusrControlProAkci
        /// </summary>
        public bool JePozadavekNaVyrizeni
        {
            // A requested refresh short-circuits the check. Otherwise the control name must be
            // non-null and non-empty. For example, RefreshSeznam false with WusrControlProAkci ""
            // gives false, and with "x" it gives true. ParametryProAkci and the other fields do
            // not affect the result.
            get
            {
                bool retVal = refreshSeznam;
                if(!retVal) retVal = (wusrControlProAkci != null && wusrControlProAkci != "");
                return retVal;
            }
        }

        
        public string IdZvolenehoZaznamuVSeznamu
        {
            get { return idZvolenehoZaznamuVSeznamu; }
            set { idZvolenehoZaznamuVSeznamu = value; }
        }

        public string IdPosledniVybranePolozkyMenu
        {
            get { return idPosledniVybranePolozkyMenu; }
            set { idPosledniVybranePolozkyMenu = value; }
        }


        public bool RefreshSeznam
        {
            get { return refreshSeznam; }
            set { refreshSeznam = value; }
        }


        public string WusrControlProAkci
        {
            get { return wusrControlProAkci; }
            set { wusrControlProAkci = value; }
        }

        public object[] ParametryProAkci
        {
            get { return parametryProAkci; }
            set { parametryProAkci = value; }
        }

        public string WusrControlProSeznam
        {
            get { return wusrControlProSeznam; }
            set { wusrControlProSeznam = value; }
        }

        public string NastavenyWhere
        {
            get { return nastavenyWhere; }
            set { nastavenyWhere = value; }
        }
    }
}
