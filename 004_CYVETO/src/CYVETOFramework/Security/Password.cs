/*
 * Turns a password held as a DBString into a hex digest. Hash returns null for a null or empty
 * value and otherwise runs the text through two chained MD5 rounds with fixed salts. In the first
 * round each digest byte is folded below 128 and decoded as ASCII text, so it can be mixed into
 * the second round's input. The second digest becomes space-separated uppercase hex.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Security
{
    public class Password
    {
        public Password()
        {
        }

        public Password(string pValue)
        {
            password = (DBString)pValue;
        }

        public Password(DBString pValue)
        {
            password = pValue;
        }


        /// <summary>
        /// Convert byte array to HexString
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        private string byteArrayToHexString(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                throw new ArgumentException("Cannot convert null or 0 bytes to HexString.");

            // Each byte takes two hex digits plus a space, e.g. {0x0A, 0xFF} becomes "0A FF"; a
            // 16-byte MD5 digest yields 47 characters once the trailing space is cut.
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(3 * bytes.Length);

            for (int i = 0; i < bytes.Length; i++)
                strBuilder.AppendFormat("{0:X2} ", bytes[i]);

            return strBuilder.ToString(0, strBuilder.Length - 1); // remove last space character
        }

        protected string MD5Hash(string data)
        {
            string sblString = null;

            // An empty string yields null instead of a hash; Hash already maps null and empty
            // values to a null DBString before calling this.
            if (data.Length > 0)
            {
                System.Security.Cryptography.HashAlgorithm objHA = new System.Security.Cryptography.MD5CryptoServiceProvider();
                System.Text.ASCIIEncoding objAE = new System.Text.ASCIIEncoding();

                // bez tohoto prvniho kroku algoritmu MD5 se jeden zmeni na 131 (nevim proc, je to nejaka odchylka v CS/Win)
                string Salt1 = "125frtU(98";
                string Salt2 = "78R$^69gTr";
                byte[] encData = objAE.GetBytes(data + Salt1);
                byte[] hbytes = objHA.ComputeHash(encData);
                hbytes = this.upravOutpuvNa127(hbytes);
                sblString = objAE.GetString(hbytes);

                encData = objAE.GetBytes(data + sblString + Salt2);
                hbytes = objHA.ComputeHash(encData);
                sblString = byteArrayToHexString(hbytes);
            }
            return sblString;
        }
        private byte[] upravOutpuvNa127(byte[] input)
        {
            // output is the same array as input, so the bytes are changed in place; a byte above
            // 127 loses 128, e.g. 200 becomes 72, keeping every value within ASCII.
            byte[] output = input;
            for (int i = 0; i < input.Length; i++)
                if (input[i] > 127)
                    input[i] = (byte)((int)input[i] - 128);
            return output;
        }

        private DBString password = (DBString)(string)null;
        public DBString Value
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }
        public DBString Hash
        {
            get
            {
                if (password.IsNull || (password == (DBString)"").ToBoolean())
                    return (DBString)(string)null;
                else
                    return (DBString)MD5Hash(password.ToString());
            }
        }
    }
}
