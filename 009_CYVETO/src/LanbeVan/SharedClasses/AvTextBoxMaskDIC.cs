/*
 * A masked text box that fills in missing leading characters from the start of its mask text
 * before showing a value.
 */
using System;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AvTextBoxMaskDIC : AvTextBoxMask
    {
        /// <summary>
        /// A leading digit gets the first two mask characters prepended; a digit only in second
        /// place gets the first one. With a mask starting "XY", both "123" and "Y123" become
        /// "XY123".
        /// </summary>
        protected override void nastavSiHodnotu(string hodnota)
        {
            try
            {
                if (!string.IsNullOrEmpty(hodnota))
                {
                    if (Char.IsDigit(hodnota[0]))
                        hodnota = TextSMaskou.Substring(0, 2) + hodnota;
                    else
                    {
                        if (hodnota.Length > 1)
                            if (Char.IsDigit(hodnota[1]))
                                hodnota = TextSMaskou.Substring(0, 1) + hodnota;
                    }
                }

                this.Text = hodnota;
                this.SelectionStart = hodnota.Length;
            }
            catch (Exception ex)
            {
                // Any exception, such as a mask shorter than two characters, goes to the framework
                // error reporter instead of propagating.
                CYVETOErrors.UserErrorsDeveloperOnly(ex);
            }
}

    }
}
