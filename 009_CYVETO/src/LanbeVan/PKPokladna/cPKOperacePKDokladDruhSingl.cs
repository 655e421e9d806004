using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>Server service of the links between PK cash operations and document kinds.</summary>
    public class cPKOperacePKDokladDruhSingl : cBaseForSingl
    {
        /// <summary>
        /// Stores the links added (rows with cPKOperace_id and cPKDokladDruh_id) and removes the
        /// links deleted (rows with their id) between two grids, in one transaction.
        /// </summary>
        public void UlozG2G_2(DataTable inserted, DataTable deleted, DBGuid sessionId)
        {
            cPKOperacePKDokladDruh transakce = new cPKOperacePKDokladDruh(sessionId);
            transakce.BeginTransaction();
            try
            {
                if (inserted != null)
                    foreach (DataRow row in inserted.Rows)
                    {
                        cPKOperacePKDokladDruh vazba = new cPKOperacePKDokladDruh(sessionId);
                        vazba.CPKOperace_id = row["cPKOperace_id"].ToString();
                        vazba.CPKDokladDruh_id = row["cPKDokladDruh_id"].ToString();
                        vazba.ServerSave();
                    }
                if (deleted != null)
                    foreach (DataRow row in deleted.Rows)
                        new cPKOperacePKDokladDruh(sessionId).ServerHardDelete(row["id"].ToString());
                transakce.CommitTransaction();
            }
            catch (Exception)
            {
                transakce.RollbackTransaction();
                throw;
            }
        }
    }
}
