/*
 * Checks the state of a primary document's predkontace before a user action: each method returns
 * an empty string when the action may proceed, otherwise a message to show. The state checks all
 * go through VratStavPredkontace, which runs the stored query cStavPredkontaceInt for one document
 * and one kind, "P" for payment or "Z" for settlement. The callers read the predkontaceInt column
 * of the first row, where "-1" and "0" are the two unconfirmed states and any other value counts
 * as confirmed.
 */
using System;
using System.Collections;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    public class Predkontace
    {
        public static string JenJednaPlatba(string ID, DBGuid sessionID)
        {
            string strText = "";

            // Counts rows of cPlatbaObject whose cObject_id equals ID; a null ID is matched as an
            // empty string, and each single quote is doubled so it stays inside the SQL string
            // literal.
            int pocetPlateb = cBaseDataCommunication.VratPocetRadkuZSQL("cPlatbaObject", sessionID, "cObject_id = '" + (ID ?? "").Replace("'", "''") + "'", null);
            // Zero or one payment returns an empty string; only two or more produce the message.
            if (pocetPlateb > 1) { strText = "Existuje více plateb."; }

            return strText;
        }

        public static string ExistujePotvrzenaZuctovaci(string IDPrvDok, DBGuid sessionID)
        {
            string strText = "";

            DataTable stavPredkontace= VratStavPredkontace(IDPrvDok, "Z", sessionID);
            // Rows[0] assumes the query returns at least one row, and an empty result throws here;
            // "-1" gives the not-created message, "0" the not-confirmed one, and any other value
            // returns empty.
            if (stavPredkontace.Rows[0]["predkontaceInt"].ToString() == "-1") { strText = "Zúčtovací předkontace nebyla vytvořena."; }
            else if (stavPredkontace.Rows[0]["predkontaceInt"].ToString() == "0") { strText = "Zúčtovací předkontace nebyla potvrzena."; }

            return strText;
        }

        public static string LzePridatDoklad(string IDPrvDok, bool platebni, DBGuid sessionID)
        {
            string strText = "";

            DataTable stavPredkontace;
            if (platebni) { stavPredkontace = VratStavPredkontace(IDPrvDok, "P", sessionID);}
            else { stavPredkontace = VratStavPredkontace(IDPrvDok, "Z", sessionID); }
            // Adding is blocked only once the chosen kind is confirmed; the unconfirmed states
            // "-1" and "0" leave the result empty.
            if (stavPredkontace.Rows[0]["predkontaceInt"].ToString() != "-1" && stavPredkontace.Rows[0]["predkontaceInt"].ToString() != "0")
            { strText = "Předkontace již byla potvrzena."; }
            
            return strText;
        }

        /// <summary>
        /// Applies the same test as LzePridatDoklad, but the message names the kind that was
        /// already confirmed.
        /// </summary>
        public static string LzePotvrdit(string IDPrvDok, bool platebni, DBGuid sessionID)
        {
            string strText = "";

            DataTable stavPredkontace;
            if (platebni) 
            { 
                stavPredkontace = VratStavPredkontace(IDPrvDok, "P", sessionID);
                if (stavPredkontace.Rows[0]["predkontaceInt"].ToString() != "-1" && stavPredkontace.Rows[0]["predkontaceInt"].ToString() != "0")
                { strText = "Platební předkontace již byla potvrzena."; }
            }
            else 
            {
                stavPredkontace = VratStavPredkontace(IDPrvDok, "Z", sessionID);
                if (stavPredkontace.Rows[0]["predkontaceInt"].ToString() != "-1" && stavPredkontace.Rows[0]["predkontaceInt"].ToString() != "0")
                { strText = "Zúčtovací předkontace již byla potvrzena."; }
            }

            return strText;
        }

        public static DataTable VratStavPredkontace(string IDPrvDok, string charakter, DBGuid sessionID)
        {
            // The keys cObject_id and charakter are the parameters the cStavPredkontaceInt query
            // is called with; no filter string is passed.
            Hashtable parametry = new Hashtable();
            parametry.Add("cObject_id", IDPrvDok);
            parametry.Add("charakter", charakter);

            DataTable stavPredkontace = cBaseDataCommunication.VratTabulkuZSQL("cStavPredkontaceInt", sessionID, null, parametry);

            return stavPredkontace;
        }


    }
}
