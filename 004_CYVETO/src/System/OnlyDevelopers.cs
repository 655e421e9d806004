/*
 * Shows a diagnostic message box only when AvTrace reports the current user type as OnlyDeveloper;
 * for every other user type the calls do nothing. The shorter overloads forward to the
 * two-argument version with a default text and no caption.
 */
using System;
using System.Windows.Forms;
using CYVETO.Sys;

namespace System
{
    public class OnlyDevelopers
    {
        /// <summary>
        /// Zobrazi Message Box
        /// </summary>
        public static void MessageBoxShow()
        {
            MessageBoxShow("A je to!", null);

        }    // message

        /// <summary>
        /// Zobrazi Message Box
        /// </summary>
        /// <param name="text"></param>
        public static void MessageBoxShow(object text)
        {
            MessageBoxShow(text, null);
        }    // message

        /// <summary>
        /// Zobrazi Message Box
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        public static void MessageBoxShow(object text, object caption)
        {
            try
            {
                if (AvTrace.UserType == AvTrace.UserTypeEnum.OnlyDeveloper)
                {
                    string sCaption = "";
                    // A non-empty caption is appended as OnlyDevMsg: caption; otherwise the title
                    // is just OnlyDevMsg.
                    if (caption != null && caption.ToString() != null && caption.ToString() != "")
                        sCaption = ": " + caption.ToString();
                    // A null text is shown as a visible marker instead of an empty box.
                    string sText = ">>> object je null <<<";
                    if (text != null)
                        sText = text.ToString();
                    MessageBox.Show(sText, "OnlyDevMsg" + sCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception)
            {
                throw;
            }        
        }   // MessageBoxShow
    }
}
