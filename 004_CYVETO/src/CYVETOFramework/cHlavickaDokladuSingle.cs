using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Doklad (hlavicka a radky) na serveru v jedne transakci: ulozeni hlavicky s radky, smazani radku.
    /// </summary>
    [ServerSide(ServerMode.ServerOnly)]
    internal class cHlavickaDokladuSingle : cBaseForSingl
    {
        /// <summary>
        /// Smaze vsechny radky dokladu (podle odkazu na hlavicku).
        /// </summary>
        [MethodSingl]
        public void HardDeleteRadky(cHlavickaDokladuSmall hlavicka, string guid)
        {
            cRadekDokladuSmall radek;
            hlavicka.VratRadek(out radek);
            foreach (string id in hlavicka.VratPoleIDRadkuzDB())
                radek.ServerHardDelete(id);
        }

        /// <summary>
        /// Ulozi hlavicku, pak zmeny radku z tabulky (pridane, zmenene, smazane); novym radkum doplni odkaz na hlavicku.
        /// Vrati id hlavicky. Duplicitni hlavicka konci DuplicitaHlavickyException.
        /// </summary>
        [MethodSingl]
        public string SaveAll(cHlavickaDokladuSmall hlavicka, DataTable dt)
        {
            hlavicka.BeforeTransactionSave();
            hlavicka.BeginTransaction();
            try
            {
                for (int cyklus = 0; cyklus < hlavicka.PocetCykluVSaveAll; cyklus++)
                {
                    hlavicka.ServerSave();
                    if (dt != null)
                    {
                        if (dt.Columns.Contains(hlavicka.OdkazHlavicka))
                            foreach (DataRow r in dt.Rows)
                                if (r.RowState == DataRowState.Added)
                                    r[hlavicka.OdkazHlavicka] = hlavicka.ID;
                        cRadekDokladuSmall radek;
                        hlavicka.VratRadek(out radek);
                        radek.ServerUlozDataZTabulky(dt);
                    }
                }
                hlavicka.BeforeTransactionCommit();
                hlavicka.CommitTransaction();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                hlavicka.RollbackTransaction();
                if (hlavicka.JeDuplicitaHlavicky(ex))
                    throw new DuplicitaHlavickyException(ex.Message);
                throw;
            }
            catch (Exception)
            {
                hlavicka.RollbackTransaction();
                throw;
            }
            return hlavicka.ID;
        }
    }
}
