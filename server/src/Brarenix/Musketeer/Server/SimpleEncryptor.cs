using System;
using System.Security.Cryptography;
using System.Text;

namespace Brarenix.Musketeer.Server
{
    /// <summary>
    /// One-way encryption of the operators' passwords: the same text always gives the same
    /// string (SHA-256 of its UTF-8 bytes, in Base64), so a stored password is checked by
    /// encrypting what is typed.
    /// </summary>
    public class SimpleEncryptor : ISimpleEncryptor
    {
        public string Encrypt(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? String.Empty)));
            }
        }
    }
}
