/*
 * Reads two switches about predkontace: the result of a named SQL query for a given document kind,
 * and the SO module parameter specialniNavaznostPredkontaci.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class Utils
    {

        /// <summary>
        /// Returns true unless cRoZrusPkInfo, run with typ and the parameters typ = typDruh and kod
        /// = kodDruh, returns a first cell that parses as true. A null table or no rows keeps the
        /// result true, and any text other than true or false makes bool.Parse throw.
        /// </summary>
        public static bool ZachovatPovinnouPlatebniPredkontaci(string id, string typ, string kodDruh, string typDruh)
        {
            bool zach = true;

            Hashtable parametry = new Hashtable();
            parametry.Add("typ", typDruh);
            parametry.Add("kod", kodDruh);

            DataTable obsah = cBaseDataCommunication.VratTabulkuZSQL("cRoZrusPkInfo", Session.Current.ID, typ, parametry);
            if (obsah != null && obsah.Rows.Count > 0)
            {
                bool roPlatnostPk = bool.Parse(obsah.Rows[0][0].ToString());
                if (roPlatnostPk)
                {
                    zach = false;
                }
            }

            return zach;
        }

        public static bool ZrusitPovinnouPlatebniPredkontaci(string id, string typ, string kodDruh, string typDruh)
        {
            return !ZachovatPovinnouPlatebniPredkontaci(id, typ, kodDruh, typDruh);
        }

        public static bool ParametrOOSOspecialniNavaznostPredkontaci()
        {
            bool isValid=false;
            cParametr parametr = new cParametr(Session.Current.ID);
            parametr.Modul = "SO";
            parametr.Organizace = "OO";
            parametr = (cParametr)parametr.ClientLoad("specialniNavaznostPredkontaci");

            // The match is exact and case-sensitive, so only the text "true" enables the switch,
            // and "True" gives false.
            if (parametr.Hodnota.ToString().Equals("true")) 
                    isValid=true;

            return isValid;
        }
    }
}
