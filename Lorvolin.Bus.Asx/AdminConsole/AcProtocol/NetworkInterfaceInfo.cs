namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// ネットワークカード情報
    /// </summary>
    public class NetworkInterfaceInfo
    {
        /// <summary>名前</summary>
        public string Name { get; set; }
        /// <summary>MACアドレス</summary>
        public byte[] MacAddr { get; set; }
        /// <summary>IPv4アドレス（ConvertIp 形式の Int32）</summary>
        public int IPv4Address { get; set; }
        /// <summary>サブネットマスク（ConvertIp 形式の Int32）</summary>
        public int SubnetMask { get; set; }
    }
}
