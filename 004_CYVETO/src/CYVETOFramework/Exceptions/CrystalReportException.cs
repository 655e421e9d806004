/*
 * Exception for a file conversion done with Crystal that failed. Beyond the base Exception data it
 * carries three settable strings: a type, a replacement message and a replacement stack trace. No
 * constructor takes a message, so callers fill these properties after construction.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Situace kdy se nezdari prevest soubor pomoci Crystalu 
    /// </summary>
    [Serializable]
    public class CrystalReportException : Exception
    {

        private string typeException = null;
        private string newMessage = null;
        private string newStackTrace = null;



        public CrystalReportException()
        {
        }



        /// <summary>
        /// Reads only the base Exception data. None of the three extra strings is read here.
        /// </summary>
        protected CrystalReportException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {            
        }


        public string TypeException
        {
            get { return typeException; }
            set { typeException = value; }
        }


        public string NewMessage
        {
            get { return newMessage; }
            set { newMessage = value; }
        }


        public string NewStackTrace
        {
            get { return newStackTrace; }
            set { newStackTrace = value; }
        }
    }
}
