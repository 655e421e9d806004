/*
 * Exception for a transaction that was not finished. It can carry a byte array, set after
 * construction and exposed through InnerXmlOfTransaction.
 */
using System;
using System.Web;
using CYVETO.Sys.Data;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{
    /// <summary>
    /// Vyjimka pro pripad neukoncene transakce.
    /// </summary>
    [Serializable]
    public class NeukoncenaTransakceException : Exception
    {
        /// <summary>
        /// The getter returns this same array reference, so changes a caller makes to it are
        /// visible to every holder of the exception.
        /// </summary>
        private byte[] innerXmlOfTransaction = null;


        public NeukoncenaTransakceException()
        {
        }


        public NeukoncenaTransakceException(string message)
            : base(message)
        {
        }


        protected NeukoncenaTransakceException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        public byte[] InnerXmlOfTransaction
        {
            get { return innerXmlOfTransaction; }
            set { innerXmlOfTransaction = value; }
        }

    }

}
