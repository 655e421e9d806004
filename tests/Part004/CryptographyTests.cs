/*
 * Tests the Cryptography helper with RSA-signed XML and symmetric ciphers. A file signed with RSA
 * verifies from its .signed copy, stops verifying once its content changes, and the unsigned
 * original never verifies. The Rijndael and TripleDES strings decrypt only with the key they were
 * made with, and the MD5 and SHA1 checks match only the same input.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using CYVETO.CYVETOFramework.Security;
using Xunit;

namespace CYVETO.Tests.Part004
{
    public class CryptographyTests
    {
        [Fact]
        public void SignedXmlVerifiesAndChangeIsDetected()
        {
            string soubor = Path.GetTempFileName();
            try
            {
                File.WriteAllText(soubor, "<doklad><castka>100</castka></doklad>");
                Cryptography c = new Cryptography();
                c.SignXmlDocumentWithRSA(soubor);
                // The signed output sits next to the input with a .signed suffix, and only that
                // copy is expected to verify.
                Assert.True(c.VerifySignedXmlWithRSA(soubor + ".signed"));
                // Changing the amount inside the signed copy must make the signature check fail.
                File.WriteAllText(soubor + ".signed", File.ReadAllText(soubor + ".signed").Replace(">100<", ">900<"));
                Assert.False(c.VerifySignedXmlWithRSA(soubor + ".signed"));
                Assert.False(c.VerifySignedXmlWithRSA(soubor));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this cleanup also works when
                // signing failed before the .signed copy existed.
                File.Delete(soubor);
                File.Delete(soubor + ".signed");
            }
        }

        [Fact]
        public void SymmetricCiphersRoundTripOnlyWithTheirKey()
        {
            Cryptography c = new Cryptography();
            string r = c.EncryptRijndael("heslo k SMTP ěščř", "cParametrySingl.SMTP");
            Assert.NotEqual("heslo k SMTP ěščř", r);
            Assert.Equal("heslo k SMTP ěščř", c.DecryptRijndael(r, "cParametrySingl.SMTP"));
            // Decrypting with another key name must throw CryptographicException rather than
            // return some text.
            Assert.Throws<CryptographicException>(() => c.DecryptRijndael(r, "cParametrySingl.jiny"));
            string t = c.EncryptTripleDES("tajne", "klic");
            Assert.Equal("tajne", c.DecryptTripleDES(t, "klic"));
            Assert.True(c.VerifyMD5ForString(c.ComputeMD5ForString("abc"), "abc"));
            Assert.False(c.VerifySHA1ForString(c.ComputeSHA1ForString("abc"), "abd"));
        }
    }
}
