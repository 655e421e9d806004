/*
 * Exception for query failures. It has only the standard constructors, carries nothing beyond the
 * base Exception message and state, and is rebuilt from serialization data through the protected
 * constructor.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad dotazu
    /// </summary>
    [Serializable]
    public class DotazException : Exception
    {

        public DotazException()
        {
        }


        public DotazException(string message)
            : base(message)
        {
        }

        protected DotazException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
