using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad vytvoreni zaznamu pouze v logu - tj. okno se nezobrazi
    /// </summary>
    [Serializable]
    public class OnlyErrorLogException : Exception
    {

        public OnlyErrorLogException()
        {
        }


        public OnlyErrorLogException(string message)
            : base(message)
        {
        }

        protected OnlyErrorLogException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {            
        }

  
    }
}
