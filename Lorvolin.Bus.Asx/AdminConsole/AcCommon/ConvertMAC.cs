/*
 * Converts MAC addresses between byte arrays and hexadecimal text. ToString writes each byte as
 * two uppercase hex digits, with an optional separator between bytes; ToByteArry removes '-' and
 * ':' and requires exactly twelve hex digits, which it reads into six bytes.
 */
using System;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// MACアドレス変換（"00-11-22-33-44-55" ⇔ byte[6]）
    /// </summary>
    public static class ConvertMAC
    {
        /// <summary>
        /// バイト配列を区切り無しの文字列にする（PhysicalAddress.ToString() と同じ形式）
        /// </summary>
        public static string ToString(byte[] macAddress)
        {
            // An empty separator gives unbroken text, e.g. {0x00, 0x1A, 0xFF} becomes "001AFF".
            return ToString(macAddress, string.Empty);
        }

        /// <summary>
        /// バイト配列を指定の区切り文字で文字列にする
        /// </summary>
        public static string ToString(byte[] macAddress, string separator)
        {
            if (null == macAddress)
            {
                throw new ArgumentNullException("macAddress");
            }
            StringBuilder sb = new StringBuilder();
            // Any array length is accepted; an empty array gives an empty string.
            for (int i = 0; i < macAddress.Length; i++)
            {
                if (0 < i)
                {
                    sb.Append(separator);
                }
                sb.Append(macAddress[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// "00-11-22-33-44-55"（"-" / ":" 区切り、または区切り無し）をバイト配列にする
        /// </summary>
        public static byte[] ToByteArry(string macAddress)
        {
            if (null == macAddress)
            {
                throw new ArgumentNullException("macAddress");
            }
            // Separators are removed wherever they occur, so mixed forms such as
            // "00:11-22:33-44:55" are accepted; Trim only removes whitespace at the ends.
            string hex = macAddress.Replace("-", string.Empty).Replace(":", string.Empty).Trim();
            if (12 != hex.Length)
            {
                throw new FormatException("Invalid MAC address: " + macAddress);
            }
            byte[] bytes = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                // Convert.ToByte with base 16 throws FormatException for a pair that is not hex,
                // e.g. "0G".
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
