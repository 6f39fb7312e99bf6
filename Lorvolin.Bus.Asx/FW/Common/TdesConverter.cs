/*
 * Encrypts and decrypts strings with TripleDES using a key string chosen by the caller. Encode
 * turns the plaintext into UTF-16 bytes, encrypts them, and writes each cipher byte as two
 * lowercase hex digits. Decode parses the hex back into bytes and decrypts them with the same key
 * string. Both the key and the IV come from GenerateKey applied to that one string, so the IV
 * equals the first 8 bytes of the key. The provider's default mode and padding apply.
 */
using System;
using System.Text;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public sealed class TdesConverter
    {
        private TdesConverter()
        {
            //Implicit public Constructorの抑止
        }

        /// <summary>
        /// 文字列を暗号化する
        /// </summary>
        /// <param name="key">暗号化に使用する共有キー</param>
        /// <param name="plaintext">暗号化対象文字列</param>
        /// <returns>暗号化された文字列</returns>
        public static string Encode(string key, string plaintext)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (plaintext == null)
            {
                throw new ArgumentNullException("plaintext");
            }
            byte[] cryptData;
            string strCryptData = "";
            int i;

            // 文字列の暗号化
            cryptData = Encrypt(plaintext, key);

            // バイト配列を文字列に変換
            StringBuilder hexstr = new StringBuilder();
            for (i = 0; i < cryptData.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so 0x0A gives "0a" and the output is
                // always twice the cipher length.
                hexstr.Append(string.Format(CultureInfo.CurrentCulture, "{0:x2}", Convert.ToInt16(cryptData[i])));
            }

            strCryptData = hexstr.ToString();

            return strCryptData;
        }

        /// <summary>
        /// 暗号化された文字列を復号する
        /// </summary>
        /// <param name="key">暗号化に使用した共有キー</param>
        /// <param name="encryptedText">暗号化された文字列</param>
        /// <returns>復号された文字列</returns>
        public static string Decode(string key, string encryptedText)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (encryptedText == null)
            {
                throw new ArgumentNullException("encryptedText");
            }

            byte[] cryptData;
            int iStrPos = 0;
            int i;

            // 暗号化された文字列を、バイト配列に変換する
            cryptData = new byte[encryptedText.Length / 2];
            for (i = 0; i < cryptData.Length; i++)
            {
                string temp = encryptedText.Substring(iStrPos, 2);
                iStrPos += 2;

                // NumberStyles.HexNumber：１６進数値への変換を行うときに使用するスタイルです
                cryptData[i] = byte.Parse(temp, NumberStyles.HexNumber, CultureInfo.CurrentCulture);
            }

            // 暗号化された文字配列列の復号
            return Decrypt(cryptData, key);
        }

        /// <summary>
        /// 文字列を暗号化する
        /// </summary>
        /// <param name="plaintext">暗号化する文字列</param>
        /// <param name="key">暗号化に使用する共有キー文字列</param>
        /// <returns>暗号化された文字配列列</returns>
        private static byte[] Encrypt(string plaintext, string key)
        {
            TripleDESCryptoServiceProvider tdp = new TripleDESCryptoServiceProvider();
            // The default key is 24 bytes and the IV is 8 bytes, so GenerateKey is asked for those
            // two lengths from the same string.
            tdp.Key = GenerateKey(key, tdp.Key.Length);
            tdp.IV = GenerateKey(key, tdp.IV.Length);

            // UTF-16 uses 2 bytes per character, and padding always adds bytes. A 4-character text
            // gives 8 bytes, padding adds a whole 8-byte block to make 16 bytes, and Encode then
            // produces 32 hex characters.
            byte[] textBytes = Encoding.Unicode.GetBytes(plaintext);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, tdp.CreateEncryptor(tdp.Key, tdp.IV), CryptoStreamMode.Write);
            cs.Write(textBytes, 0, textBytes.Length);
            // Closing the CryptoStream writes the final padded block and also closes ms. ToArray
            // still returns the buffer after the stream is closed.
            cs.Close();

            byte[] encryptedText = ms.ToArray();
            ms.Close();

            return encryptedText;
        }

        /// <summary>
        /// 暗号化された文字配列を復号する
        /// </summary>
        /// <param name="cryptData">暗号化された文字配列</param>
        /// <param name="key">復号に使用する共有キー文字列</param>
        /// <returns>復号された文字列</returns>
        private static string Decrypt(byte[] cryptData, string key)
        {
            TripleDESCryptoServiceProvider tdp = new TripleDESCryptoServiceProvider();
            tdp.Key = GenerateKey(key, tdp.Key.Length);
            tdp.IV = GenerateKey(key, tdp.IV.Length);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, tdp.CreateDecryptor(tdp.Key, tdp.IV), CryptoStreamMode.Write);
            cs.Write(cryptData, 0, cryptData.Length);
            // Close removes the padding after the last block, and this is where a wrong key or
            // damaged data fails.
            cs.Close();

            byte[] plain = ms.ToArray();
            ms.Close();

            // 暗号化された文字列を復号して返す
            return Encoding.Unicode.GetString(plain);
        }

        /// <summary>
        /// キーストリングから、暗号化キーとIVを生成する
        /// 以下の処理を適用する
        /// 各文字にインデックス値を加算する
        /// </summary>
        /// <param name="keyString">キーとなる文字列</param>
        /// <param name="len">暗号化キー長さ</param>
        /// <returns>生成されたバイト列</returns>
        private static byte[] GenerateKey(string keyString, int len)
        {
            byte[] resKey = new byte[len];

            for (int i = 0; i < len; i++)
            {
                // Each output byte is the key character at i modulo the key length, plus i, cut to
                // 8 bits. For key "ab", this gives 97, 99, 99, 101 and so on. An empty key string
                // divides by zero and throws.
                resKey[i] = (byte)(keyString[i % keyString.Length] + i);
            }

            return resKey;
        }
    }
}
