/*
 * Holds a byte buffer with its format, a flag for whether it was signed, and three timestamps, all
 * read and written through plain properties with no checks.
 */
using System;

namespace CYVETO.CYVETOFramework.Security
{
    public class SignedData
    {
        private byte[] _buffer;
        private bool wasSigned;

        private SignedDataFormat _format;
        private DateTime _obtained;
        private DateTime _request;
        private DateTime _received;

        public SignedData()
        {
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy, so later changes to that array show through
        /// Buffer; WasSigned stays false until set.
        /// </summary>
        public SignedData(byte[] buffer, SignedDataFormat format)
        {
            _buffer = buffer;
            _format = format;
        }

        public byte[] Buffer
        {
            set { _buffer = value;}
            get { return _buffer; }
        }

        public bool WasSigned
        {
            set { wasSigned = value; }
            get { return wasSigned; }
        }

        public SignedDataFormat Format
        {
            set { _format = value; }
            get { return _format; }
        }

        /// <summary>
        /// All three stamps stay DateTime.MinValue until a caller sets them.
        /// </summary>
        public DateTime StampObtained
        {
            set { _obtained = value; }
            get { return _obtained; }
        }

        public DateTime StampRequestSent
        {
            set { _request = value; }
            get { return _request; }
        }

        public DateTime StampReceived
        {
            set { _received = value; }
            get { return _received; }
        }
    }
}
