/*
 * Exception type that signals denied access. It adds no data of its own, and its protected
 * constructor rebuilds an instance from standard Exception serialization data.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad odepreneho pristupu
    /// </summary>
    [Serializable]
    public class AccessDeniedException : Exception
    {

        public AccessDeniedException()
        {
        }


        public AccessDeniedException(string message)
            : base(message)
        {
        }

        protected AccessDeniedException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
