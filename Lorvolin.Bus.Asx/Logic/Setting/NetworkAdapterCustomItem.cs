using System.Net.NetworkInformation;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器検索に使うネットワークカード（選択肢の1項目）
    /// </summary>
    public class NetworkAdapterCustomItem
    {
        /// <summary>
        /// ネットワークカード
        /// </summary>
        public NetworkInterface nic;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="nic">ネットワークカード</param>
        public NetworkAdapterCustomItem(NetworkInterface nic)
        {
            this.nic = nic;
        }
    }
}
