/*
 * Exception for a parameter that does not exist. It can carry the parameter's name through a
 * settable property, in addition to the usual message constructors.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad neexistujiciho parametru
    /// </summary>
    [Serializable]
    public class NeexistujiciParametrException : Exception
    {

        private string nazevParametru = null;


        public NeexistujiciParametrException()
        {
        }


        public NeexistujiciParametrException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Restores only the base Exception data. NazevParametru is not read here and stays null
        /// after deserialization.
        /// </summary>
        protected NeexistujiciParametrException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        public string NazevParametru
        {
            get { return nazevParametru; }
            set { nazevParametru = value; }
        }
    }
}
