/*
 * Exception meant to be shown only as a message box. It carries one extra string, Parametr, which
 * GetObjectData writes and the protected constructor reads back under the key "parametr".
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad vytvoreni zaznamu pouze v hlasce - okno se nezobrazi
    /// </summary>
    [Serializable]
    public class OnlyMessageBoxException : Exception
    {

        private string parametr = null;



        public OnlyMessageBoxException()
        {
        }


        public OnlyMessageBoxException(string message)
            : base(message)
        {
        }

        protected OnlyMessageBoxException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one added in GetObjectData.
            parametr = info.GetString("parametr");
        }

        public override void GetObjectData
     (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("parametr", parametr);
        }


        public string Parametr
        {
            get { return parametr; }
            set { parametr = value; }
        }

    }
}
