/*
 * Each method forwards to the cPokladnaSingl method of the same name, either by name through
 * CallProcedure or by a direct call. On the CallProcedure path the compiler checks nothing, so the
 * method-name string, the order of the argument array and the cast of the result must all match
 * the server method.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cPokladnaSingl.
    /// </summary>
    public class cPokladnaSingl_Proxy
    {
        public static bool VyprselIntervalProPrenosDoPU(cPokladna pokladna)
        {
            if (AvTrace.OnlyOneProxy)
                return (bool)CallProcedure.Invoke(typeof(cPokladnaSingl), "VyprselIntervalProPrenosDoPU", new object[] { pokladna });
            return new cPokladnaSingl().VyprselIntervalProPrenosDoPU(pokladna);
        }

        /// <summary>
        /// The argument array keeps the parameter order of UdelejPrenosDoUcta; swapping two of the
        /// bools would still compile and type-check but would invert their meaning on the server.
        /// </summary>
        public static string UdelejPrenosDoUcta(cPokladna pokladna, bool jenKontrola, string cStredisko_id, bool vcetneNezaknihovanych, bool vylocitDobropisyDoHU)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cPokladnaSingl), "UdelejPrenosDoUcta", new object[] { pokladna, jenKontrola, cStredisko_id, vcetneNezaknihovanych, vylocitDobropisyDoHU });
            return new cPokladnaSingl().UdelejPrenosDoUcta(pokladna, jenKontrola, cStredisko_id, vcetneNezaknihovanych, vylocitDobropisyDoHU);
        }

        /// <summary>
        /// There is no result, so whatever CallProcedure.Invoke returns is discarded.
        /// </summary>
        public static void UdelejUzaverku(cPokladna pokladna)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cPokladnaSingl), "UdelejUzaverku", new object[] { pokladna });
            else
                new cPokladnaSingl().UdelejUzaverku(pokladna);
        }

        public static System.Data.DataTable GetPoklInfo(cPokladna pokladna)
        {
            if (AvTrace.OnlyOneProxy)
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cPokladnaSingl), "GetPoklInfo", new object[] { pokladna });
            return new cPokladnaSingl().GetPoklInfo(pokladna);
        }

    }
}
