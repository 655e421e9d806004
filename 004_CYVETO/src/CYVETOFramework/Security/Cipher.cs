/*
 * Encrypts and decrypts strings and whole files with AES, using a key and IV derived from a fixed
 * phrase and salt. Strings travel as Base64 of the UTF-8 bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Sifrovani hesel a loginu pro prenos a ulozeni (AES, klic odvozeny z vnitrni fraze); text jako Base64, soubory v miste.
    /// </summary>
    public class Cipher
    {
        private static readonly byte[] sul = Encoding.ASCII.GetBytes("CYVETO.Cipher");
        private const string fraze = "CYVETOFramework.Security.Cipher";

        /// <summary>
        /// PBKDF2 with 1000 iterations yields 32 bytes for the key, then the next 16 for the IV.
        /// The pair is identical on every call, so output from one call decrypts in any later one.
        /// </summary>
        private static SymmetricAlgorithm vytvorAlgoritmus()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes k = new Rfc2898DeriveBytes(fraze, sul, 1000))
            {
                aes.Key = k.GetBytes(32);
                aes.IV = k.GetBytes(16);
            }
            return aes;
        }

        private static byte[] proved(byte[] data, bool sifrovat)
        {
            using (SymmetricAlgorithm alg = vytvorAlgoritmus())
            using (ICryptoTransform t = sifrovat ? alg.CreateEncryptor() : alg.CreateDecryptor())
                return t.TransformFinalBlock(data, 0, data.Length);
        }

        public string Encrypt(string text)
        {
            // Null stays null, while an empty string still encrypts to one padded block.
            if (text == null) return null;
            return Convert.ToBase64String(proved(Encoding.UTF8.GetBytes(text), true));
        }

        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            // Input that is not Base64 throws FormatException, and data not produced by Encrypt
            // makes the decryptor throw.
            return Encoding.UTF8.GetString(proved(Convert.FromBase64String(text), false));
        }

        public void EncryptFile(string source, string target)
        {
            // The whole file is processed in memory, and the target file is overwritten.
            File.WriteAllBytes(target, proved(File.ReadAllBytes(source), true));
        }

        public void DecryptFile(string source, string target)
        {
            File.WriteAllBytes(target, proved(File.ReadAllBytes(source), false));
        }
    }
}
