/*
 * Text box whose tooltip message for an unfilled or wrongly filled value can be changed at run
 * time through a setter method, because the overridden property is read-only.
 */
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.EDS.Base.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
    public class IsTextBoxFD : AvTextBoxFD, IErrorMessage
    {
        private string errorMessage = "Špatně či neúplně vyplněno.";

        public IsTextBoxFD()
            : base()
        {
        }

        /// <summary>
        /// Matches the field's initial value, so the designer treats an unchanged message as the
        /// default.
        /// </summary>
        [DefaultValue("Špatně či neúplně vyplněno.")]
        public override string ErrorMessageToolTipNadVykricnikemProNevyplneny
        {
            get
            {
                return errorMessage;
            }
        }

        public void SetErrorMessageToolTipNadVykricnikemProNevyplneny(string text)
        {
            errorMessage = text;
        }
    }
}
