using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad spatneho zadani session
    /// (session null, session neodpovida data source)
    /// </summary>
    [Serializable]
    public class SpatnePouzitiSessionException : Exception
    {

        public SpatnePouzitiSessionException()
        {
        }


        public SpatnePouzitiSessionException(string message)
            : base(message)
        {
        }

        protected SpatnePouzitiSessionException
             (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
