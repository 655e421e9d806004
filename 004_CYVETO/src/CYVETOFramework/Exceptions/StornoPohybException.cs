/*
 * Exception for a reversed (storno) movement. It has only the standard constructors and no data of
 * its own, and is rebuilt from serialization data through the protected constructor.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad storna pohybu
    /// </summary>
    [Serializable]
    public class StornoPohybException : Exception
    {

        public StornoPohybException()
        {
        }


        public StornoPohybException(string message)
            : base(message)
        {
        }

        protected StornoPohybException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {            
        }

  
    }
}
