/*
 * Lists the PC's network interfaces that carry an IPv4 address, taking the first such address of
 * each, and returns them as an array whose index serves as the NIC number passed to the BootP
 * classes.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// PC のネットワークカード
    /// </summary>
    public static class Network
    {
        /// <summary>成功</summary>
        public const int Success = 200;
        /// <summary>IPv4アドレスを持つカードが無い</summary>
        public const int NoNetworkCard = 2014;

        /// <summary>
        /// IPv4アドレスを持つネットワークカードの一覧を取得する（NIC番号は配列の位置）
        /// </summary>
        public static int GetNetworkCardInfo(ref NetworkInterfaceInfo[] infos)
        {
            List<NetworkInterfaceInfo> list = new List<NetworkInterfaceInfo>();
            // Interfaces are not filtered by type or state, so NIC numbers follow the system's
            // enumeration order.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation addr in nic.GetIPProperties().UnicastAddresses)
                {
                    if (AddressFamily.InterNetwork != addr.Address.AddressFamily)
                    {
                        continue;
                    }
                    NetworkInterfaceInfo info = new NetworkInterfaceInfo();
                    info.Name = nic.Name;
                    info.MacAddr = nic.GetPhysicalAddress().GetAddressBytes();
                    info.IPv4Address = ConvertIp.ToInt(addr.Address);
                    // A missing mask is stored as 0.
                    info.SubnetMask = null == addr.IPv4Mask ? 0 : ConvertIp.ToInt(addr.IPv4Mask);
                    list.Add(info);
                    // Only the first IPv4 address of each interface is used.
                    break;
                }
            }
            infos = list.ToArray();
            // With no match, the array is empty and 2014 is returned.
            return 0 == list.Count ? NoNetworkCard : Success;
        }
    }
}
