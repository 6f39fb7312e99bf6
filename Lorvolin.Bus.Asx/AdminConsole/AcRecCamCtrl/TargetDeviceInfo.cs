using System.Net;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 通信対象の機器
    /// </summary>
    public class TargetDeviceInfo
    {
        /// <summary>IPアドレス</summary>
        public IPAddress IpAddress { get; set; }
        /// <summary>HTTPポート番号</summary>
        public int HttpPort { get; set; } = 80;
        /// <summary>ユーザー名</summary>
        public string UserName { get; set; }
        /// <summary>パスワード</summary>
        public string Password { get; set; }
        /// <summary>結果（200:成功）</summary>
        public int Result { get; set; }
    }
}
