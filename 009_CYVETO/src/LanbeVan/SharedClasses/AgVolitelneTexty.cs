/*
 * Inserts a chosen optional text into an AvTextBox and supplies the column names and titles for
 * the optional-text grid, together with enums of module and agenda codes. VratText rebuilds the
 * whole Text property around the caret or the selection, then focuses the box. DataSetNames and
 * PublicNames return seven entries each, in matching order.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.LanbeVan.SharedClasses;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgVolitelneTexty
    {

        /// <summary>
        /// Statická metoda pro vložení textu do textboxu na pozici kurzoru.
        /// </summary>
        /// <param name="txtBox"></param>
        /// <param name="volitelnyText"></param>
        public static void VratText(ref AvTextBox txtBox, string volitelnyText)
        {
            // Without a selection the text goes in at the caret: Text "abcd" with SelectionStart 2
            // and "X" becomes "abXcd".
            if (txtBox.SelectionLength==0)
            {
                // An empty or null box simply takes the text, which keeps Substring from running
                // on a null Text.
                if (txtBox.SelectionStart == 0 && (txtBox.Text == null || txtBox.Text == string.Empty))
                    txtBox.Text = volitelnyText;
                else
                    txtBox.Text = txtBox.Text.Substring(0, txtBox.SelectionStart) + volitelnyText + txtBox.Text.Substring(txtBox.SelectionStart, txtBox.Text.Length - txtBox.SelectionStart);
            }
            else
            {
                // The selected range is replaced: Text "abcdef" with SelectionStart 1,
                // SelectionLength 3 and "X" gives "aXef".
                txtBox.Text = txtBox.Text.Substring(0, txtBox.SelectionStart) + volitelnyText + txtBox.Text.Substring(txtBox.SelectionStart + txtBox.SelectionLength, txtBox.Text.Length - (txtBox.SelectionStart + txtBox.SelectionLength));
            }
            txtBox.Focus();
            // The caret moves to the end of the whole text, not to the end of the inserted part.
            txtBox.SelectionStart = txtBox.Text.Length;
        }

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            string[] result = {"popis",
                               "volitelnyText",
                               "kodModulu",
                               "popisModul",
                               "popisAgenda",
                               "platnostOd",
                               "platnostDo"};
            return result;
        }


        /// <summary>
        /// Vrací titulky sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            string[] result = {"Popis textu",
                               "Volitelný text",
                               "Kód modulu",
                               "Modul",
                               "Agenda",
                               "Platnost od",
                               "Platnost do"};
            return result;
        }



        #region Enumy

        /// <summary>
        /// Enum pro moduly
        /// </summary>
        public enum Modul
        {
            /// <summary>
            /// Codes are kept as they stand; with no explicit values each takes its position from
            /// 0, so EM is 0 and VS is 20.
            /// </summary>
            EM,
            FA,
            GC,
            GS,
            HL,
            IN,
            ISP,
            JU,
            OP,
            PO,
            PU,
            RE,
            RO,
            RZ,
            SB,
            SE,
            SO,
            SS,
            SV,
            US,
            VS
           
        }
        #endregion

                /// <summary>
        /// Enum pro agendy
        /// </summary>
        public enum Agenda
        {
            SO_OBJEDNAVKY,
            SO_ZADANKY,
            SO_SMLOUVY,
        }
   }
}
