/*
 * Exception for a report that came out empty. It has only the standard constructors and no data of
 * its own, and is rebuilt from serialization data through the protected constructor.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad prazdne sestavy
    /// </summary>
    [Serializable]
    public class EmptyReport : Exception
    {

        public EmptyReport()
        {
        }


        public EmptyReport(string message)
            : base(message)
        {
        }

        protected EmptyReport
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
