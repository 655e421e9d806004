using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RPRozpocet
{
    /// <summary>Budget dimensions of an accounting year.</summary>
    public class RPUtils
    {
        public enum TypVolitelnychDimenzi
        {
            Vsechny,
            Volitelne
        }

        /// <summary>The dimensions of the year by their number; Volitelne gives only the optional ones.</summary>
        public static SortedList<int, cRPDimenzeRozpoctu> VratDimenzeRozpoctu(DBGuid sessionId, DBGuid ucetniRokId, TypVolitelnychDimenzi typ)
        {
            Hashtable parms = new Hashtable();
            parms.Add("cUcetniRok_id", ucetniRokId.ToString());
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cRPDimenzeRozpoctu", sessionId, null, parms);
            SortedList<int, cRPDimenzeRozpoctu> dimenze = new SortedList<int, cRPDimenzeRozpoctu>();
            foreach (DataRow row in dt.Rows)
            {
                cRPDimenzeRozpoctu dim = new cRPDimenzeRozpoctu(sessionId);
                dim.NactiZRadku(row);
                if (typ == TypVolitelnychDimenzi.Vsechny || dim.Volitelna.IsTrue)
                    dimenze[dim.Cislo.ToInt32()] = dim;
            }
            return dimenze;
        }

        /// <summary>The name of the dimension with the number, as the column captions show it.</summary>
        public static string VratNazevDimenzeDoColumnMapping(int cislo, DBGuid sessionId, DBGuid ucetniRokId)
        {
            cRPDimenzeRozpoctu dim;
            if (VratDimenzeRozpoctu(sessionId, ucetniRokId, TypVolitelnychDimenzi.Vsechny).TryGetValue(cislo, out dim) && !dim.Nazev.IsNull)
                return dim.Nazev.ToString();
            return "Dimenze " + cislo;
        }
    }
}
