using System;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// IPアドレス変換（"a.b.c.d" ⇔ Int32）。
    /// Int32 はネットワークバイト順のバイト列 {a,b,c,d} をそのまま保持する（IPAddress(byte[]) と互換）。
    /// </summary>
    public static class ConvertIp
    {
        /// <summary>
        /// "a.b.c.d" を Int32 に変換する。形式が不正なら例外（FormatException）
        /// </summary>
        public static int ToInt(string ipAddress)
        {
            if (null == ipAddress)
            {
                throw new ArgumentNullException("ipAddress");
            }
            string[] parts = ipAddress.Trim().Split('.');
            if (4 != parts.Length)
            {
                throw new FormatException("Invalid IP address: " + ipAddress);
            }
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                bytes[i] = byte.Parse(parts[i], System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture);
            }
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// IPAddress を Int32 に変換する
        /// </summary>
        public static int ToInt(System.Net.IPAddress ipAddress)
        {
            return BitConverter.ToInt32(ipAddress.GetAddressBytes(), 0);
        }

        /// <summary>
        /// Int32 を {a,b,c,d} のバイト配列に変換する
        /// </summary>
        public static byte[] ToByteArray(int ipAddress)
        {
            return BitConverter.GetBytes(ipAddress);
        }

        /// <summary>
        /// Int32 を "a.b.c.d" に変換する
        /// </summary>
        public static string ToString(int ipAddress)
        {
            byte[] bytes = ToByteArray(ipAddress);
            return string.Format("{0}.{1}.{2}.{3}", bytes[0], bytes[1], bytes[2], bytes[3]);
        }
    }
}
