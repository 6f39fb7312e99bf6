namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// Ping の結果（1ホスト分）
    /// </summary>
    public class PingData
    {
        /// <summary>IPアドレス（ConvertIp 形式の Int32）</summary>
        public int IpAddr { get; set; }
        /// <summary>結果（200:応答あり、2001:応答なし）</summary>
        public int Result { get; set; }
    }
}
