/*
 * Encrypts strings with TripleDES in CBC mode with PKCS7 padding, using a fixed IV and a key that
 * depends on the current month. The key is the first 24 bytes of a SHA-256 hash of a fixed ASCII
 * text followed by the current year and month as six digits, and it is recomputed on every access.
 * Encode returns the cipher bytes URL-encoded, while Decode takes raw cipher bytes and returns the
 * UTF-8 text. The two hex helpers convert between bytes and two-digit lowercase hex.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public sealed class TripleDESCrypt
    {
        private TripleDESCrypt()
        {
            //Singletonクラスであるパターンもここで抑止
            //public Constructorの抑止
        }
        // 暗号用
        public static byte[] ENCRYPT_KEY
        {
            get
            {
                //※データベース暗号キー
                byte[] key1_def = Encoding.ASCII.GetBytes("ENCRYPT_KEY_PLACEHOLDER" + DateTime.Now.ToString("yyyyMM"));
                byte[] ENCRYPT_KEY_DEF = new byte[24];
                SHA256Managed sha = new SHA256Managed();

                // SHA-256 gives 32 bytes, and the first 24 are copied out to form a 192-bit
                // TripleDES key.
                byte[] convBytes = sha.ComputeHash(key1_def);
                for (int i = 0; i < 24; i++)
                {
                    ENCRYPT_KEY_DEF[i] = convBytes[i];
                }
                return ENCRYPT_KEY_DEF;
            }
        }
        public static byte[] ENCRYPT_IV
        {
            get
            {
                // Eight ASCII bytes, which matches the 64-bit TripleDES block size that CBC
                // requires for its IV.
                byte[] IV_DEF = Encoding.ASCII.GetBytes("12345678");
                return IV_DEF;
            }
        }
        /// <summary>
        /// 文字列を暗号化(3DES使用)
        /// </summary>		
        /// <param name="plaintext">暗号化する文字列</param>
        /// <returns></returns>
        /// <remarks>
        /// この方法では、最初に文字列をUTF8でbyte配列に変換し、
        /// 次に生成したbyte配列を暗号化します
        /// </remarks>
        public static string Encode(string plaintext)
        {
            if (string.IsNullOrEmpty(plaintext))
            {
                // Null or empty text returns an empty string without encrypting anything.
                return "";
            }
            TripleDESCryptoServiceProvider tdp = new TripleDESCryptoServiceProvider();
            //暗号化する文字列をbyte配列に変換(Encoding.UTF8)
            byte[] enBytes = Encoding.UTF8.GetBytes(plaintext);

            // These settings are applied before CreateEncryptor, which receives the key and IV
            // explicitly.
            tdp.BlockSize = 64;
            tdp.KeySize = 192;
            tdp.Mode = CipherMode.CBC;
            tdp.Padding = PaddingMode.PKCS7;

            //暗号化するためのストリーム用意
            MemoryStream ms = new MemoryStream();
            //暗号ストリームを作成
            CryptoStream cs = new CryptoStream(
                ms,//元になるストリーム
                tdp.CreateEncryptor(ENCRYPT_KEY, ENCRYPT_IV),//暗号化オブジェクト
                CryptoStreamMode.Write);//ストリームの読み書きのアクセス許可
            //EnBytesを暗号ストリームに書き込む＝暗号化し、msに格納する
            cs.Write(enBytes, 0, enBytes.Length);
            // Closing the CryptoStream writes the final padded block, so ms holds the full
            // ciphertext only after this call.
            cs.Close();
            byte[] enData = ms.ToArray();
            // HttpUtility.UrlEncode(byte[]) percent-encodes the cipher bytes into a string.
            string result = HttpUtility.UrlEncode(enData);
            return result;
        }
        /// <summary>
        /// 暗号化された文字列を復号(3DES使用)
        /// </summary>		
        /// <param name="cryptData">暗号化された文字列</param>
        /// <returns></returns>	   
        public static string Decode(byte[] cryptData)
        {
            if (cryptData == null || cryptData.Length == 0)
            {
                // Null or empty input returns an empty string.
                return "";
            }
            TripleDESCryptoServiceProvider tdp = new TripleDESCryptoServiceProvider();

            //復号するストリーム準備
            MemoryStream msDecrypt = new MemoryStream();
            //復号するストリームを作成し、復号するためにデータを書き込む
            CryptoStream csDecrypt = new CryptoStream(
                msDecrypt,
                tdp.CreateDecryptor(ENCRYPT_KEY, ENCRYPT_IV),
                CryptoStreamMode.Write);
            // The decryptor was already created above with the explicit key and IV. These values
            // are the same as the provider's default CBC mode and PKCS7 padding.
            tdp.BlockSize = 64;
            tdp.KeySize = 192;
            tdp.Mode = CipherMode.CBC;
            tdp.Padding = PaddingMode.PKCS7;

            //復号するストリームにbyte配列を書き込む＝復号し、msDecryptに格納される
            csDecrypt.Write(cryptData, 0, cryptData.Length);
            // Close removes the padding after the last block. Data that was not produced with the
            // same key and IV can throw here.
            csDecrypt.Close();

            //byte配列をUTF8型の文字列に変換して復号完了！
            byte[] deData = msDecrypt.ToArray();

            return Encoding.UTF8.GetString(deData);
        }

        /// <summary>
        /// byte配列を16進数の文字列に変換する
        /// </summary>
        /// <param name="aryQuery">配列</param>
        /// <returns></returns>
        private static string ArrayTorHexStrnig(byte[] aryQuery)
        {
            //配列の内容を16進数の文字列に変換する
            if (aryQuery == null || aryQuery.Length == 0)
            {
                // Null or empty input returns an empty string.
                return "";
            }
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < aryQuery.Length; i++)
            {
                //配列の値を2桁の16進数で文字列化して、StringBuilderに追加する
                sb.Append(String.Format("{0:x2}", aryQuery[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 16進数の文字列を配列に変換する
        /// </summary>
        /// <param name="sCyptData">16進数の文字列</param>
        /// <returns></returns>
        private static byte[] HexStrnigToArray(string sCyptData)
        {
            if (string.IsNullOrEmpty(sCyptData))
            {
                return new byte[0];
            }

            // The length is halved with integer division, so an odd trailing character is ignored.
            // "0aff" gives {0x0A, 0xFF}.
            byte[] aryCyptData = new byte[sCyptData.Length / 2];

            for (int i = 0; i < aryCyptData.Length; ++i)
            {
                string strHex = sCyptData.Substring(i * 2, 2);
                //暗号化されたデータを16進数の値に戻す
                aryCyptData[i] = Byte.Parse(strHex, NumberStyles.HexNumber);//出力(hexで2桁) X
            }
            return aryCyptData;
        }
    }
}
