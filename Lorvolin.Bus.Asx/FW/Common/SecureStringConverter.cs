/*
 * Moves text into and out of SecureString. Encode copies the characters of a plain string into a
 * new SecureString one at a time. Decode copies the protected characters into unmanaged memory,
 * builds a managed string from them, and zeroes and frees that memory. Neither method throws:
 * failures yield an empty SecureString or string.Empty.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public sealed class SecureStringConverter
    {
        private SecureStringConverter()
        {
            //処理なし
            //Implicit public Constructorの抑止
        }
        public static SecureString Encode(string plainText)
        {
            SecureString ss = new SecureString();
            try
            {
                //リターンをSecureStringに設定
                foreach (var c in plainText)
                {
                    ss.AppendChar(c);
                }
                return ss;
            }
            catch
            {
                //エラーの場合、空のSecureStringを返却
                return new SecureString();
            }
        }

        public static string Decode(SecureString encryptedText)
        {
            IntPtr IP = IntPtr.Zero;
            try
            {
                // The buffer is sized to encryptedText.Length, so exactly that many UTF-16 chars
                // are copied out. A null argument throws here, before IP is set, so the finally
                // has nothing to free.
                Char[] cary = new char[encryptedText.Length];
                //SecureStringを解除しポインタへ
                IP = Marshal.SecureStringToCoTaskMemUnicode(encryptedText);
                //ポインタ情報をchar[] で返却
                Marshal.Copy(IP, cary, 0, cary.Length);
                //char配列をstringで返却
                return new string(cary);
            }
            catch
            {
                //エラーの場合、空文字列を返却
                return string.Empty;
            }
            finally
            {
                //解除後、NullPointerに戻す
                if (IP != IntPtr.Zero)
                    Marshal.ZeroFreeCoTaskMemUnicode(IP);
            }

        }


    }
}
