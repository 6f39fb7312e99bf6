/*
 * Returns a new array of ports that an HTTP port setting must not use; the last entry is the
 * device-search port from ProtocolBootP.
 */
namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// システム管理の共通定数
    /// </summary>
    public static class SaCommonDefine
    {
        /// <summary>
        /// HTTPポートに使えない予約ポート（FTP/Telnet/SMTP/DNS/POP3/NTP/SNMP と機器検索(BootP)のポート）
        /// </summary>
        public static int[] GetReservedHttpPorts()
        {
            return new int[] { 20, 21, 23, 25, 53, 110, 123, 161, 162, AcProtocol.ProtocolBootP.DevicePort };
        }
    }
}
