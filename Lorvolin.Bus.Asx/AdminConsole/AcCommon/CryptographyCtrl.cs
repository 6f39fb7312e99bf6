/*
 * Encrypts a string with AES under a key derived from a passphrase and returns Base64 text; once
 * decoded, the first 16 bytes are the random IV and the ciphertext follows.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 文字列の暗号化（出力ファイルにパスワードを平文で書かないため）
    /// </summary>
    public static class CryptographyCtrl
    {
        /// <summary>
        /// 鍵文字列で AES 暗号化し Base64 で返す（先頭 16 byte は IV）
        /// </summary>
        public static string Encode(string key, string plainText)
        {
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 of the UTF-8 key gives 32 bytes, so the AES key is 256 bits long
                // whatever the passphrase length.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(data, 0, data.Length);
                    }
                    // ToArray runs only after the CryptoStream has been disposed, because
                    // disposing writes the final padded block; reading the stream earlier would
                    // drop that block.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }
    }
}
