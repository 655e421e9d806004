namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Detail projektu (akce): k detailu ISPROFIN přidává zámek projektu. Zamčený projekt
    /// (otevřený jiným uživatelem) nelze uložit.
    /// </summary>
    public class frmIsprofinAkceUPBase : frmIsprofinUPBase
    {
        private bool projektZamcen = false;

        public frmIsprofinAkceUPBase() : base()
        {
        }

        public frmIsprofinAkceUPBase(AgendaIsprofinBase agenda) : base(agenda)
        {
        }

        public bool ProjektZamcen
        {
            get { return projektZamcen; }
            set
            {
                projektZamcen = value;
                btnUloz.Enabled = !value;
            }
        }
    }
}
