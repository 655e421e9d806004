/*
 * A plain holder of options for a PraAgenda with no logic of its own. The agenda is set by the
 * constructor and read-only, while the other members are read-write flags, an id string, a
 * ZobrazitFilterEnum choice and a CYVETODialogResult.
 */
using System.ComponentModel;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Custom
{
    public class DefiniceParametruProAgendu
    {
        public enum ZobrazitFilterEnum
        {
            Default = 0,
            NikdyNezobrazit = 1,
            PouzePokudNeniVybranZaznamVCiselniku = 2
        }

        /// <summary>
        /// Stays null when the parameterless constructor is used, since nothing else sets it.
        /// </summary>
        PraAgenda agenda;
        /// <summary>
        /// This public field also backs the DialogResult property, so callers can change it
        /// directly.
        /// </summary>
        public CYVETODialogResult dialogResult;
        bool zavritOknoSAgendou = false;
        string idZaznamuVCiselniku = null;
        ZobrazitFilterEnum zobrazitFilter = ZobrazitFilterEnum.Default;
        bool nastavitPoOtevreniZaznamZCiselniku = false;

        public DefiniceParametruProAgendu()
        {
        }
        public DefiniceParametruProAgendu(PraAgenda _agenda)
        {
            this.agenda = _agenda;
        }
        public PraAgenda Agenda
        {
            get { return agenda; }
        }

        public bool ZavritOknoSAgendou
        {
            get { return zavritOknoSAgendou; }
            set { zavritOknoSAgendou = value; }
        }

        public string IdZaznamuVCiselniku
        {
            get { return idZaznamuVCiselniku; }
            set { idZaznamuVCiselniku = value; }
        }

        public ZobrazitFilterEnum ZobrazitFilter
        {
            get { return zobrazitFilter; }
            set { zobrazitFilter = value; }
        }

        public bool NastavitPoOtevreniZaznamZCiselniku
        {
            get { return nastavitPoOtevreniZaznamZCiselniku; }
            set { nastavitPoOtevreniZaznamZCiselniku = value; }
        }
        /// <summary>
        /// DefaultValue only informs designers and serializers; the field starts at the enum's zero
        /// value regardless of this attribute.
        /// </summary>
        [DefaultValue(CYVETODialogResult.None)]
        public CYVETODialogResult DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; }
        }

    }
}
