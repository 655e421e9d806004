using System;
using System.Security.Cryptography;
using System.Text;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Otisk hesla ukladany k uctu: SHA-256 z loginu (bez ohledu na velikost pismen) a otisku hesla, jako Base64.
    /// </summary>
    public class PasswordTools
    {
        public string GetHash(string passwordHash, string login)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes((login ?? "").ToLowerInvariant() + "\n" + (passwordHash ?? ""))));
        }
    }
}
