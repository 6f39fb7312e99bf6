/*
 * Chooses the network adapter to use and keeps that choice in one shared instance. Initialize
 * reads a registered MAC string through ASDBRemoteObjectWrapper. It then walks the machine's
 * interfaces and keeps the Up Ethernet adapter whose formatted MAC equals that string. Failing
 * that it keeps the first Up Ethernet adapter, or null when there is none. MacAddr formats the
 * chosen adapter's address on every read, so it stays empty until Initialize has found an adapter.
 */
using System.Net.NetworkInformation;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器検索に使うネットワークカードの設定
    /// </summary>
    public class NetworkAdapterSettingManager
    {
        /// <summary>
        /// Created by the static initializer, so Instance is never null; only its SelectedValue
        /// changes, and only when Initialize runs.
        /// </summary>
        private static NetworkAdapterSettingManager _instance = new NetworkAdapterSettingManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static NetworkAdapterSettingManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 選択中のネットワークカード（無ければ null）
        /// </summary>
        public NetworkAdapterCustomItem SelectedValue { get; private set; }

        /// <summary>
        /// 選択中のネットワークカードのMACアドレス（"XX-XX-XX-XX-XX-XX"、無ければ空）
        /// </summary>
        public string MacAddr
        {
            get
            {
                if (SelectedValue == null)
                {
                    return string.Empty;
                }
                // Reads the address from the adapter on every get; no string is cached.
                byte[] mac = SelectedValue.nic.GetPhysicalAddress().GetAddressBytes();
                return Lorvolin.Bus.AdminConsole.AcCommon.ConvertMAC.ToString(mac, "-");
            }
        }

        /// <summary>
        /// 登録されたMACアドレスのネットワークカードを選ぶ。登録が無い・見つからないときは最初の使用中のEthernetカード
        /// </summary>
        public static void Initialize()
        {
            string registered = null;
            try
            {
                // A failure here leaves registered null, which makes the loop below fall back to
                // the first Up Ethernet adapter.
                registered = ASDBRemoteObjectWrapper.GetMacAddrFromRegister();
            }
            catch (System.Exception ex)
            {
                // ASDB サービスに繋がらないときは登録なしとして扱う
                APLog.Print("NetworkAdapterSettingManager.Initialize()", APLog.LogLevel.Error, ex.Message);
            }
            NetworkInterface first = null;
            NetworkInterface found = null;
            foreach (NetworkInterface nw in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only Ethernet adapters that are Up count; other types and adapters that are not
                // Up are skipped even if their MAC matches.
                if (nw.NetworkInterfaceType != NetworkInterfaceType.Ethernet || nw.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }
                if (first == null)
                {
                    first = nw;
                }
                string mac = Lorvolin.Bus.AdminConsole.AcCommon.ConvertMAC.ToString(nw.GetPhysicalAddress().GetAddressBytes(), "-");
                // Exact, case-sensitive match, so the registered value must have the same form as
                // ConvertMAC.ToString with "-"; a null or empty registration never matches and the
                // loop runs to the end.
                if (!string.IsNullOrEmpty(registered) && mac == registered)
                {
                    found = nw;
                    break;
                }
            }
            // Example: with Up Ethernet adapters A then B and B's MAC registered, B is kept; with
            // no registration A is kept; with no Up Ethernet adapter SelectedValue becomes null.
            found = found ?? first;
            _instance.SelectedValue = found == null ? null : new NetworkAdapterCustomItem(found);
        }
    }
}
