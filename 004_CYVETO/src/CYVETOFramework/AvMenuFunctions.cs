namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Data;

    using CYVETO.Sys;

    /// <summary>
    /// Pomocne funkce
    /// </summary>
    public class AvMenuFunctions
    {
        /// <summary>
        /// Vytvori small object, nacte jej zteto session a smaze. Okolo toho chyty
        /// Historkoviho smalla, do catch bloku prida historical object a opet smaze.
        /// Pomocna administrativni funkce, z uzivatelskych kli jsou jen ze sharedu
        /// </summary>
        /// <param name="dt">tabulka, ve ktere jsou id k mazani</param>
        /// <param name="bdc">objekt, kteryz mazat</param>
        public static void DeleteDataTable(DataTable dt, SmallBaseObject bdc)
        {
            // Rows are walked from last to first, so the deletes never depend on rows still to
            // come; an empty table does nothing.
            int deleteCount = dt.Rows.Count;
            for (int i = deleteCount - 1; i > -1; i--)
            {
                // The passed object is replaced by each loaded instance, and that instance is what
                // is deleted and, on failure, cast for the hard delete.
                bdc = bdc.ClientLoad(dt.Rows[i]["id"].ToString());
                bdc.ID = dt.Rows[i]["id"].ToString();
                try
                {
                    //Je to historiclal smal nebo smal
                    if (bdc is SmallHistoricObject)
                        ((SmallHistoricObject)bdc).ClientDelete(dt.Rows[i]["id"].ToString());
                    else
                        bdc.ClientDelete(dt.Rows[i]["id"].ToString());
                }
                catch (Exception e)
                {
                    AvTrace.WriteToTrace("ETACU:" + e.ToString().Replace(Environment.NewLine,"|") + "-" + e.Message.Replace(Environment.NewLine, "|"), "AvMenuFunctions.cs", AvTrace.TraceType.Error, "ffebdf0d-5234-43d7-b3ce-dcfb91ab9035");
                    // Only a failure whose message contains "deleted" falls back to a hard delete;
                    // any other error is rethrown and stops the loop. The cast assumes a historic
                    // object and throws otherwise.
                    if (e.Message.IndexOf("deleted") > -1)
                        try
                        {
                            ((SmallHistoricObject)bdc).ClientHardDelete(dt.Rows[i]["id"].ToString());
                        }
                        catch (Exception ex)
                        {
                            AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(Environment.NewLine, "|") + "-" + ex.Message.Replace(Environment.NewLine, "|"), "AvMenuFunctions.cs", AvTrace.TraceType.Error, "df41238a-d8a1-4702-8b14-d2c23c41d68a");
                            // Rethrowing with "throw ex" resets the stack trace to this line; the
                            // full original text is only in the trace entry above.
                            throw ex;
                        }
                    else
                        throw e;
                }
            }
        }
    }
}
