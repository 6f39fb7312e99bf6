/*
 * Holds the IP address settings for one device in an address change request; the private setter
 * keeps the value fixed after construction.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// IPアドレス変更要求（1台分）
    /// </summary>
    public class BootpInfoDevice
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="info">設定するIPアドレス情報</param>
        public BootpInfoDevice(InfoIpAddr info)
        {
            Info = info;
        }

        /// <summary>設定するIPアドレス情報</summary>
        public InfoIpAddr Info { get; private set; }
    }
}
