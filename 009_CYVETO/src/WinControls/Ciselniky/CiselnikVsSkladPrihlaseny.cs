using System;
using CYVETO.LanbeVan.VystrojniSklad;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Třída pro nový číselník s sklady na formulářích.
    /// </summary>
    public class CiselnikVsSkladPrihlaseny: CiselnikVsSklad
    {

        /// <summary>
        /// Stays true until the first HandleCreated, so the logged-in warehouse is preset, with
        /// login allowed, only once per control.
        /// </summary>
        private bool panna = true;

        #region Kontruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikVsSkladPrihlaseny()
            : base()
        {

            // ciselnik je zneaktivnen protoze se automaticky vyplnuje hodnotou pokud je pracovnik prihalsen jako pracovnik skladu
            this.Enabled = false;
            // The picker is disabled and required: in the "od" filter the value always comes from
            // the logged-in warehouse and never from the user.
            this.Povinne = true;
            this.DoplnovatHodnotuProPovinnePriJednomZaznamu = false;
            // Preset at construction without forcing a login, so that building the form triggers
            // no login prompt.
            nastavSiPrihlSklad(false);
            // The login-enabled preset is deferred until the control has a window handle.
            this.HandleCreated += new EventHandler(CiselnikVsSkladPrihlaseny_HandleCreated);
        }
        #endregion

        /// <summary>
        /// Pokud jsem v agendě od - nastavím sklad ke kterému je pracovník přihlášen
        /// </summary>
        /// <param name="prihlasit"></param>
        protected override void nastavSiPrihlSklad(bool prihlasit)
        {
            // Outside the "od" filter the Key is left as it is.
            if (VeFiltruJsemOd)
            {
                // A login is attempted only when asked for and only when no warehouse is known
                // yet; a repeat call does not prompt again.
                if (prihlasit && VsAktualniPristup.Sklad == null) VsAktualniPristup.JePrihlasen(true);

                // With no logged-in warehouse the Key is cleared, so a required picker then fails
                // validation.
                if (VsAktualniPristup.Sklad == null)
                    Key = null;
                else Key = VsAktualniPristup.Sklad.ID;
            }
        }


        public override bool IsValid()
        {
            // Before validating, the Key is refreshed from the logged-in warehouse, with login
            // allowed, so the Key checked is the current one.
            nastavSiPrihlSklad(true);
            return base.IsValid();
        }


        private void CiselnikVsSkladPrihlaseny_HandleCreated(object sender, EventArgs e)
        {
            // The handle can be created again (for example after reparenting); the flag keeps the
            // preset, with its possible login, from repeating.
            if (panna)
            {
                nastavSiPrihlSklad(true);
                panna = false;
            }
        }

    }
}
