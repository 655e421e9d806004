/*
 * Routes EloClientSingle calls. With OnlyOneProxy set, CallProcedure.Invoke receives the method
 * name and boxed arguments, and its result is cast back to the return type.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.DMS
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local EloClientSingle.
    /// </summary>
    public class EloClientSingle_Proxy
    {
        public static EloDocumentContainer GetDocumentById(DBGuid Session_ID, DBGuid dmsId)
        {
            // The method name is a plain string, so the compiler does not check it against
            // EloClientSingle.
            if (AvTrace.OnlyOneProxy)
                return (EloDocumentContainer)CallProcedure.Invoke(typeof(EloClientSingle), "GetDocumentById", new object[] { Session_ID, dmsId });
            // A fresh instance per call; each EloClientSingle method opens and disposes its own
            // IndexServer connection.
            return new EloClientSingle().GetDocumentById(Session_ID, dmsId);
        }

        public static EloDocumentContainer CheckInDocument(DBGuid Session_ID, EloDocumentContainer container)
        {
            if (AvTrace.OnlyOneProxy)
                return (EloDocumentContainer)CallProcedure.Invoke(typeof(EloClientSingle), "CheckInDocument", new object[] { Session_ID, container });
            return new EloClientSingle().CheckInDocument(Session_ID, container);
        }

        public static bool IsConnected(string Session_ID)
        {
            // The result is unboxed with (bool), so a null result would throw.
            if (AvTrace.OnlyOneProxy)
                return (bool)CallProcedure.Invoke(typeof(EloClientSingle), "IsConnected", new object[] { Session_ID });
            return new EloClientSingle().IsConnected(Session_ID);
        }
    }
}
