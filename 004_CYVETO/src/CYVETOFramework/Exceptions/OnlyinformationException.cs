/*
 * Exception that is logged and shown only as an information message. It can carry a separate main
 * exception in HlavniChyba, independent of the base InnerException, and an arbitrary helper object
 * in PomocnyObject.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    ///Vyjimka pro pripad vytvoreni zaznamu pouze v logu a zobrazeni informace (messageBoxu) - okno se nezobrazi 
    /// </summary>
    [Serializable]
    public class OnlyInformationException : Exception
    {


        /// <summary>
        /// Settable after construction. It is kept apart from InnerException, which the
        /// constructors here never set.
        /// </summary>
        private Exception hlavniChyba = null;

        private object pomocnyObject = null;


        public OnlyInformationException()
        {
        }


        public OnlyInformationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Only the base Exception data is restored. HlavniChyba and PomocnyObject are not read
        /// here.
        /// </summary>
        protected OnlyInformationException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {            
        }

        public Exception HlavniChyba
        {
            get { return hlavniChyba; }
            set { hlavniChyba = value; }
        }

        public object PomocnyObject
        {
            get { return pomocnyObject; }
            set { pomocnyObject = value; }
        }
  
    }
}
