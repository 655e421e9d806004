using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Hodnoty parametru (SQL objekt cParametr) podle organizace, modulu a klice. Seznam vsech parametru se drzi
    /// na serveru a nacte se znovu, kdyz ho ulozeni parametru (cParametr.ServerSave) zahodi.
    /// </summary>
    [ServerSide(ServerMode.Singlethon)]
    internal class cParametrSingl : cBaseForSingl
    {
        internal static DataTable seznamParametru = null;

        [MethodSingl]
        public string DejHodnotu(string organizace, string modul, string klic, DBGuid sId)
        {
            DataTable seznam;
            lock (typeof(cParametr))
            {
                if (seznamParametru == null)
                    seznamParametru = cBaseDataCommunication.VratTabulkuZSQL("cParametr", sId);
                seznam = seznamParametru;
            }
            foreach (DataRow r in seznam.Rows)
            {
                if (string.Equals(r["organizace"].ToString(), organizace ?? "", StringComparison.OrdinalIgnoreCase)
                    && string.Equals(r["modul"].ToString(), modul ?? "", StringComparison.OrdinalIgnoreCase)
                    && string.Equals(r["key"].ToString(), klic, StringComparison.OrdinalIgnoreCase))
                    return r["hodnota"].ToString();
            }
            NeexistujiciParametrException ex = new NeexistujiciParametrException();
            ex.NazevParametru = (organizace ?? "") + (modul ?? "") + klic;
            throw ex;
        }
    }
}
