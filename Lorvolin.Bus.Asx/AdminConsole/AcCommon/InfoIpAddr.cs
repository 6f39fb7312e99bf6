namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 機器のIPアドレス設定情報（IPアドレスは ConvertIp 形式の Int32）
    /// </summary>
    public class InfoIpAddr
    {
        /// <summary>IPアドレス</summary>
        public int IpAddr { get; set; }
        /// <summary>IPアドレス（レコーダーのPCポート）</summary>
        public int IpAddr_Rec_Pc { get; set; }
        /// <summary>MACアドレス</summary>
        public byte[] MacAddr { get; set; }
        /// <summary>サブネットマスク</summary>
        public int SubnetIpAddr { get; set; }
        /// <summary>サブネットマスク（レコーダーのPCポート）</summary>
        public int SubnetIpAddr_Rec_Pc { get; set; }
        /// <summary>デフォルトゲートウェイ</summary>
        public int GatewayIpAddr { get; set; }
        /// <summary>HTTPポート番号</summary>
        public int HttpPortNo { get; set; }
        /// <summary>DNSモード</summary>
        public int DnsMode { get; set; }
        /// <summary>HTTPS状態（0:OFF）</summary>
        public int HttpsState { get; set; }
        /// <summary>グローバルアドレス設定</summary>
        public bool EnablePublic { get; set; }
        /// <summary>DHCP</summary>
        public bool EnableDhcp { get; set; }
        /// <summary>AutoIP</summary>
        public bool EnableAutoIp { get; set; }
        /// <summary>ネットワークモード(IPv4)</summary>
        public bool EnableNetWorkModev4 { get; set; }
    }
}
