using System;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// Protects short texts such as the PIN kept in the INI with the user's own data protection
    /// key (DPAPI), so that only the same user can read them back; the given string is added as
    /// entropy. The result is Base64.
    /// </summary>
    public class CryptUtility
    {
        public static string Encrypt(string text, string key)
        {
            byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(cipher);
        }

        /// <summary>An empty text gives "": an empty PIN means that none is saved.</summary>
        public static string Decrypt(string text, string key)
        {
            if (text.Length == 0)
                return "";
            byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(text), Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(plain);
        }
    }
}
