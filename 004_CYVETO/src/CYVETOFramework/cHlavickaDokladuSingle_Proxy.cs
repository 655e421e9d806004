/*
 * Forwards row deletion and the saving of a document header with its DataTable to
 * cHlavickaDokladuSingle. When Sys.AvTrace.OnlyOneProxy is set the call goes through
 * CallProcedure.Invoke by method name; otherwise a fresh instance is called directly.
 */
namespace CYVETO.CYVETOFramework
{
    using System.Data;

    public class cHlavickaDokladuSingle_Proxy
    {
        public static void HardDeleteRadky(cHlavickaDokladuSmall hlavicka, string guid)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cHlavickaDokladuSingle), "HardDeleteRadky", new object[] { hlavicka, guid });
            }
            else
            {
                cHlavickaDokladuSingle single = new cHlavickaDokladuSingle();
                single.HardDeleteRadky(hlavicka, guid);
            }
        }

        public static string SaveAll(cHlavickaDokladuSmall hlavicka, DataTable dt)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                // The returned object is cast to string, so a null result stays null.
                return (string) CallProcedure.Invoke(typeof(cHlavickaDokladuSingle), "SaveAll", new object[] { hlavicka, dt });
            }
            else
            {
                cHlavickaDokladuSingle single = new cHlavickaDokladuSingle();
                return single.SaveAll(hlavicka, dt);
            }
        }
    }
}
