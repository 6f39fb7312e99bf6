/*
 * Validates network settings and setup file names and reports problems as RETURN_CODE values.
 * IpValid converts its three int arguments to unsigned host-order values and applies only the
 * checks selected by the IP_CODE flags, returning at the first failure. ProtocolPortNum checks the
 * range and a reserved list, and IsSetupNameFormat splits a file name on underscores.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 入力パラメータのチェック
    /// </summary>
    public static class CheckParam
    {
        /// <summary>
        /// チェック結果
        /// </summary>
        public enum RETURN_CODE
        {
            CHECK_NONE = 0,         //!< 異常なし
            ERR_IP = 1,             //!< IPアドレス異常
            ERR_MASK = 2,           //!< サブネットマスク異常
            ERR_GATE = 3,           //!< ゲートウェイ異常
            ERR_PORT = 4,           //!< ポート番号異常
            ERR_PORT_RESERVED = 5,  //!< 予約済みポート番号
            ERR_FORMAT = 10,        //!< 書式異常
        }

        /// <summary>
        /// IPチェック対象（ビットの組み合わせ）
        /// </summary>
        [Flags]
        public enum IP_CODE
        {
            IP = 0x01,      //!< IPアドレス
            MASK = 0x02,    //!< サブネットマスク
            GATE = 0x04,    //!< ゲートウェイ
        }

        /// <summary>
        /// IPアドレス・サブネットマスク・ゲートウェイを検証する（値は ConvertIp.ToInt の形式）
        /// </summary>
        public static RETURN_CODE IpValid(int ipAddress, int subnetMask, int gateway, IP_CODE checkCode)
        {
            // ToHostOrder puts b[0] from ConvertIp.ToByteArray in the top eight bits, so the ">>
            // 24" tests below read that byte.
            uint ip = ToHostOrder(ipAddress);
            uint mask = ToHostOrder(subnetMask);
            uint gate = ToHostOrder(gateway);

            if (0 != (checkCode & IP_CODE.IP))
            {
                // 0.x.x.x / 127.x.x.x / クラスD以上 は不可
                uint top = ip >> 24;
                // A top byte of 224 or more covers class D and above, so any address from 224
                // through 255 in that byte is rejected.
                if (0 == top || 127 == top || 224 <= top)
                {
                    return RETURN_CODE.ERR_IP;
                }
            }
            if (0 != (checkCode & IP_CODE.MASK))
            {
                // 連続した1ビットであること（0 と 255.255.255.255 は不可）
                uint inv = ~mask;
                // A valid mask's complement is a run of low 1 bits, so inv + 1 is a power of two
                // and their AND is 0. Example: mask 0xFFFFFF00 gives inv 0xFF and AND 0, so it
                // passes. Mask 0xFF00FF00 gives inv 0x00FF00FF, inv + 1 0x00FF0100 and AND
                // 0x00FF0000, so it is rejected.
                if (0 == mask || 0 == inv || 0 != (inv & (inv + 1)))
                {
                    return RETURN_CODE.ERR_MASK;
                }
            }
            // Runs only when both IP and MASK are selected, and rejects a host part of all zeros
            // or all ones. Example: ip 0xC0A801FF with mask 0xFFFFFF00 leaves host 0xFF, which
            // equals ~mask, so the result is ERR_IP.
            if (0 != (checkCode & IP_CODE.IP) && 0 != (checkCode & IP_CODE.MASK))
            {
                // ネットワークアドレス・ブロードキャストアドレスは不可
                uint host = ip & ~mask;
                if (0 == host || (~mask) == host)
                {
                    return RETURN_CODE.ERR_IP;
                }
            }
            // A gateway of 0 means unset and skips every gateway check.
            if (0 != (checkCode & IP_CODE.GATE) && 0 != gate)
            {
                uint top = gate >> 24;
                if (0 == top || 127 == top || 224 <= top)
                {
                    return RETURN_CODE.ERR_GATE;
                }
                // The gateway must share the IP's network part. This is checked only when the IP
                // and MASK flags are also set.
                if (0 != (checkCode & IP_CODE.IP) && 0 != (checkCode & IP_CODE.MASK) && (ip & mask) != (gate & mask))
                {
                    return RETURN_CODE.ERR_GATE;
                }
            }
            return RETURN_CODE.CHECK_NONE;
        }

        /// <summary>
        /// ポート番号（1～65535、予約ポート以外）を検証する
        /// </summary>
        public static RETURN_CODE ProtocolPortNum(int port, IEnumerable<int> reservedPorts)
        {
            // Ports outside 1 to 65535 fail before the reserved list is read.
            if (port < 1 || 65535 < port)
            {
                return RETURN_CODE.ERR_PORT;
            }
            // A null reservedPorts skips the reserved check, and duplicates in the list have no
            // effect.
            if (null != reservedPorts)
            {
                foreach (int reserved in reservedPorts)
                {
                    if (reserved == port)
                    {
                        return RETURN_CODE.ERR_PORT_RESERVED;
                    }
                }
            }
            return RETURN_CODE.CHECK_NONE;
        }

        /// <summary>
        /// 設定ファイル名 "機種_IPアドレス_バージョン[_名前].bin" を分解する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="parts">分解結果（[0]機種 [1]IP [2]バージョン [3]以降 名前）</param>
        /// <returns>0:正常 10:書式異常</returns>
        public static int IsSetupNameFormat(string filePath, ref string[] parts)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return (int)RETURN_CODE.ERR_FORMAT;
            }
            // Backslashes are turned into slashes first, so the file name is found the same way
            // for Windows-style paths on any platform.
            string name = Path.GetFileName(filePath.Replace('\\', '/'));
            string[] got = name.Split('_');
            // At least three parts are required. The extension stays on the last part and is not
            // checked, so A_B_C.bin gives [A, B, C.bin].
            if (3 > got.Length)
            {
                return (int)RETURN_CODE.ERR_FORMAT;
            }
            // parts is assigned only on success, so on an error the caller's array is left as it
            // was.
            parts = got;
            return (int)RETURN_CODE.CHECK_NONE;
        }

        private static uint ToHostOrder(int value)
        {
            byte[] b = ConvertIp.ToByteArray(value);
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }
    }
}
