/*
 * Exception with only the standard constructors and no data of its own. Its type alone carries the
 * meaning of an invisible error to whatever code catches it.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad vytvoreni neviditelna vyjimka
    /// </summary>
    [Serializable]
    public class InvisibleException : Exception
    {

        public InvisibleException()
        {
        }


        public InvisibleException(string message)
            : base(message)
        {
        }

        protected InvisibleException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {            
        }

  
    }
}
