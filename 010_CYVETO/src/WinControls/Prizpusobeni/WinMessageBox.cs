/*
 * Implements IMessageBox on top of AvMessageBox by translating enums by member name: each value's
 * ToString result is parsed into the matching enum of the other side. The overloads with fewer
 * arguments pass fewer values on, and all results come back through the same name translation.
 */
using System;

namespace CYVETO.WinControls.Prizpusobeni
{
    public class WinMessageBox : CYVETO.Prizpusobeni.IMessageBox
    {
        #region IMessageBox Members

        public CYVETO.Prizpusobeni.CYVETODialogResult Show(string text, string caption, CYVETO.Prizpusobeni.CYVETOMessageBoxButtons buttons, CYVETO.Prizpusobeni.CYVETOMessageBoxIcon icon)
        {
            return transDialogResult(CYVETO.WinControls.Basic.AvMessageBox.Show(text, caption, transMessageBoxButtons(buttons),
               transMessageBoxIcon(icon)));
        }

        public CYVETO.Prizpusobeni.CYVETODialogResult Show(string text, string caption, CYVETO.Prizpusobeni.CYVETOMessageBoxButtons buttons)
        {
            // Without an icon argument, MessageBoxIcon.None is passed explicitly.
            return transDialogResult(CYVETO.WinControls.Basic.AvMessageBox.Show(text, caption, transMessageBoxButtons(buttons),
                System.Windows.Forms.MessageBoxIcon.None));
        }

        public CYVETO.Prizpusobeni.CYVETODialogResult Show(string text, string caption)
        {
            return transDialogResult(CYVETO.WinControls.Basic.AvMessageBox.Show(text, caption));
        }

        public CYVETO.Prizpusobeni.CYVETODialogResult Show(string text)
        {
            return transDialogResult(CYVETO.WinControls.Basic.AvMessageBox.Show(text));
        }
        #endregion

        /// <summary>
        /// Example: DialogResult.Yes becomes "Yes" and parses to CYVETODialogResult.Yes. A name
        /// that is missing from the target enum makes Enum.Parse throw ArgumentException.
        /// </summary>
        private CYVETO.Prizpusobeni.CYVETODialogResult transDialogResult(System.Windows.Forms.DialogResult _co)
        {
            return (CYVETO.Prizpusobeni.CYVETODialogResult)System.Enum.Parse(typeof(CYVETO.Prizpusobeni.CYVETODialogResult), _co.ToString());
        }
        private System.Windows.Forms.MessageBoxButtons transMessageBoxButtons(CYVETO.Prizpusobeni.CYVETOMessageBoxButtons _co)
        {
            return (System.Windows.Forms.MessageBoxButtons)System.Enum.Parse(typeof(System.Windows.Forms.MessageBoxButtons), _co.ToString());
        }
        private System.Windows.Forms.MessageBoxIcon transMessageBoxIcon(CYVETO.Prizpusobeni.CYVETOMessageBoxIcon _co)
        {
            return (System.Windows.Forms.MessageBoxIcon)System.Enum.Parse(typeof(System.Windows.Forms.MessageBoxIcon), _co.ToString());
        }
    }
}
