using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Ulozeni vyberu syntetickych uctu pro sestavu (jako cUcelVyberSingl a cStrediskaVyberSingl).
    /// </summary>
    [ServerSide(ServerMode.ServerOnly)]
    internal class cSyntetikaVyberSingl : cBaseForSingl
    {
        /// <summary>
        /// Smaze dosavadni vyber sestavy; s ok ulozi vybrane radky (sestava, cislo, cUzivatel_id).
        /// </summary>
        [MethodSingl]
        public void SaveSelectedSynt(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
        {
            cBaseDataCommunication.SpustSQLProceduru("dsp_cSyntetikaVyberObj_delete", sId, sestava);
            if (ok)
            {
                cSyntetikaVyber novy = new cSyntetikaVyber(sId);
                foreach (DataRow row in tmpDataTable.Rows)
                {
                    novy.Sestava = (DBString)row["sestava"].ToString();
                    novy.Cislo = (DBString)row["cislo"].ToString();
                    novy.CUzivatel_id = (DBGuid)row["cUzivatel_id"].ToString();
                    novy.ServerSave();
                    novy.Reset();
                }
            }
        }
    }
}
