using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
    /// <summary>
    /// Vyjimka pro pripad opakovaneho spusteni hlavni aplikace 
    /// </summary>
    public class ExModulUzBezi : Exception
    {

        /// <summary>
        /// Has no message or serialization constructor and is not marked Serializable.
        /// </summary>
        public ExModulUzBezi()
        {
        }


    }


}
