/*
 * Exception for a parent record that is not valid. It carries three strings: a parameter, the
 * parent record and the affected record. GetObjectData writes them under the keys "parametr",
 * "kteryZaznam" and "nadrizenyZaznam", and the protected constructor reads the same three keys
 * back. Adding a field therefore means updating both methods with one shared key.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad neplatnosti nadrizeneho zaznamu
    /// </summary>
    [Serializable]
    public class PlatnostNadrizenehoZaznamuException : Exception
    {

        private string parametr = null;

        private string nadrizenyZaznam = null;

        private string kteryZaznam = null;



        public PlatnostNadrizenehoZaznamuException()
        {
        }


        public PlatnostNadrizenehoZaznamuException(string message)
            : base(message)
        {
        }

        protected PlatnostNadrizenehoZaznamuException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the same keys that GetObjectData adds. The order of reading does not matter
            // because lookup is by name.
            parametr = info.GetString("parametr");
            kteryZaznam = info.GetString("kteryZaznam");
            nadrizenyZaznam = info.GetString("nadrizenyZaznam");
        }

        public override void GetObjectData
     (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("parametr", parametr);
            info.AddValue("kteryZaznam", kteryZaznam);
            info.AddValue("nadrizenyZaznam", nadrizenyZaznam);
        }


        public string Parametr
        {
            get { return parametr; }
            set { parametr = value; }
        }


        public string NadrizenyZaznam
        {
            get { return nadrizenyZaznam; }
            set { nadrizenyZaznam = value; }
        }


        public string KteryZaznam
        {
            get { return kteryZaznam; }
            set { kteryZaznam = value; }
        }

    }
}
