/*
 * Loads an object's history rows on the server and turns each row into a history item that also
 * keeps its own one-row dataset.
 */
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
    [ServerSide(ServerMode.Server)]
    class SmallHistoricObjectSingl : cBaseForSingl
    {
        public SmallHistoricObjectSingl() { }

        [MethodSingl]
        public SmallHistoricItemCollection LoadHistory(SmallHistoricObject objekt)
        {
            SmallHistoricItemCollection ret = new SmallHistoricItemCollection();

            // Made only to get the SQL object name for the query.
            SmallHistoricItem pom = objekt.CreateNewHistoricItem();

            System.Data.DataTable tabulka = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, pom.SQLObjectName, objekt.SessionId);

            for (int i = 0; i < tabulka.Rows.Count; i++)
            {
                SmallHistoricItem item = objekt.CreateNewHistoricItem();

                item.NactiItemZDataRow(tabulka.Rows[i]);

                DataSetMain pomdataset = new DataSetMain();
                // Clone copies columns but no rows, so each dataset holds just row i;
                // AcceptChanges marks it unchanged, e.g. 3 rows give 3 items of one row each.
                pomdataset.Tables.Add(tabulka.Clone());
                pomdataset.Tables[0].ImportRow(tabulka.Rows[i]);
                pomdataset.AcceptChanges();

                item.NastavObjektNaStary(pomdataset);

                ret.AddItem(item);
            }
            
            return ret;
        }

    }
}
