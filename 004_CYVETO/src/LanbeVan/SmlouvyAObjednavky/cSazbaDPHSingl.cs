/*
 * Finds the id of a VAT rate by its numeric value: it scans cCiselnikSazbaDph for a row whose
 * platnost is "P" (case-insensitive) and whose sazba equals the given rate.
 */
using System;
using CYVETO.CYVETOFramework;
using System.Data;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
    [CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Server)]
    internal class cSazbaDPHSingl : cBaseForSingl
    {
        public cSazbaDPHSingl()
        {
        }

        [MethodSingl]
        public String VratIDSazbyZCisla(decimal sazba, DBGuid sId)
        {
            string idSazby = null;
            DataTable dtSazby = cBaseDataCommunication.VratTabulkuZSQL(null,"cCiselnikSazbaDph",sId);
            // The first matching row wins. null is returned when no valid row has that rate, e.g.
            // a 21 row whose platnost is not P does not count.
            foreach (DataRow drSazba in dtSazby.Rows)
            {
                if (drSazba["platnost"].ToString().ToUpper() == "P" && Convert.ToDecimal(drSazba["sazba"]) == sazba)
                {
                    idSazby = drSazba["id"].ToString();
                    break;
                }
            }
            return idSazby;
        }
    }
}
