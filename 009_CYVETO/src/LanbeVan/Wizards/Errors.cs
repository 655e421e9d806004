/*
 * Turns a database exception message into short Czech text by looking for known English phrases;
 * otherwise it returns the message with every "Error : " removed.
 */
using System;

namespace CYVETO.LanbeVan.Wizards
{
    public sealed class Errors
    {
        public static string Message(Exception ex)
        {
            string strMessage = ex.Message;
            
            // Checks run in order, case-sensitively, and the first match wins. Example: a message
            // containing both "Violation of UNIQUE KEY" and "Cannot insert duplicate key" gives
            // the unique-code text.
            if (strMessage.IndexOf("DELETE statement conflicted with COLUMN REFERENCE") > -1)
            {
                return "Položku nelze smazat neboť je již použita.";
            }
            else if (strMessage.IndexOf("Row changed between retrieve and update") > -1)
            {
                return "¨Záznam nelze uložit protože byl změněn jiným uživatelem.";
            }
            else if (strMessage.IndexOf("Violation of UNIQUE KEY")>-1)
            {
                return "Kód musí být unikátní.";
            }
            else if(strMessage.IndexOf("Cannot insert duplicate key") > -1)
            {
                return "Zadaný kód již existuje.";
            }
            else
            {
                return ex.Message.Replace("Error : ", "");
            }
        }
    }
}
