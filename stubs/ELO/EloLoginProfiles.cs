// Stand-in for the ELO document server client: the login-profile password encryption.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts and decrypts a password kept in a login profile. Decrypt(Encrypt(x)) == x; an empty
/// text stays empty.
/// </summary>
public static class EloLoginProfiles
{
    private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("EloLoginProfiles"));

    public static string Encrypt(string text)
    {
        if (string.IsNullOrEmpty(text))
            return "";
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            aes.GenerateIV();
            byte[] plain = Encoding.UTF8.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    cs.Write(plain, 0, plain.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }

    public static string Decrypt(string text)
    {
        if (string.IsNullOrEmpty(text))
            return "";
        byte[] data = Convert.FromBase64String(text);
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            byte[] iv = new byte[16];
            Array.Copy(data, iv, 16);
            aes.IV = iv;
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    cs.Write(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
