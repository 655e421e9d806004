using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad vytvoreni duplicity v hlavicce (typicky cislo hlavicky pokladny ze stejnym rokem)
    ///</summary>
    [Serializable]
    public class DuplicitaHlavickyException : Exception
    {

        public DuplicitaHlavickyException()
        {
        }


        public DuplicitaHlavickyException(string message)
            : base(message)
        {
        }

        protected DuplicitaHlavickyException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {            
        }
    }
}
