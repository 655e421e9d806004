using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Detail formuláře agendy ISPROFIN: horní panel s obsahem, dolní s tlačítky Uložit a Zpět.
    /// Uložit volá SaveForm a po úspěchu zavře okno, je-li detail zobrazen ve vlastním okně.
    /// </summary>
    public class frmIsprofinUPBase : frmUlozAPridej, IDetailForm
    {
        protected AgendaIsprofinBase iAgenda;
        protected cIsprofinCommunication objectProForm;

        public frmIsprofinUPBase() : base()
        {
            pripojTlacitka();
        }

        public frmIsprofinUPBase(AgendaIsprofinBase agenda) : base(agenda)
        {
            iAgenda = agenda;
            pripojTlacitka();
        }

        private void pripojTlacitka()
        {
            if (NotDesignMode)
                btnUloz.ItemUloz.Click += new EventHandler(btnUloz_Click);
        }

        private void btnUloz_Click(object sender, EventArgs e)
        {
            if (SaveForm() && Thisform != null)
                Thisform.Close();
        }

        /// <summary>
        /// Seznam, jehož řádek se po uložení obnoví (předaný jako RefreshObject).
        /// </summary>
        public ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh
        {
            get { return RefreshObject as ISeznamSCudlySeVsemaVlastnostma; }
        }

        public virtual void Nacti(DataRow dr)
        {
        }

        public virtual void Nacti(string uid, DataRow dr)
        {
            Nacti(dr);
        }

        /// <summary>
        /// Uloží data formuláře; vrací true po úspěšném uložení.
        /// </summary>
        protected virtual bool SaveForm()
        {
            return CheckControl();
        }

        /// <summary>
        /// Chybu ukládání ukáže uživateli a zapíše ji.
        /// </summary>
        protected virtual void OsetriVyjimkuPriSave(Exception exc)
        {
            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
        }
    }
}
