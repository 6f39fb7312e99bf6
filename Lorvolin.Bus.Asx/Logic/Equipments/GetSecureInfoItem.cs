using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// セキュア通信情報(レコーダーのHTTPSポート)
    /// </summary>
    public class GetSecureInfoItem
    {
        public GetSecureInfoItem(int secHttpsPort)
        {
            SecHttpsPort = secHttpsPort;
        }

        /// <summary>
        /// HTTPSポート
        /// </summary>
        public int SecHttpsPort { get; private set; }

        /// <summary>
        /// セキュア通信の設定
        /// </summary>
        public int SecConnection { get; set; }

        /// <summary>
        /// 暗号化ライセンス数
        /// </summary>
        public int TotalLicenses { get; set; }

        /// <summary>
        /// 設定済みライセンス数
        /// </summary>
        public int SettedLicenses { get; set; }

        /// <summary>
        /// チャンネルごとのHTTPS状態(チャンネル1から順)
        /// </summary>
        public List<int> HttpsStatusList { get; } = new List<int>();

        /// <summary>
        /// チャンネルごとの暗号化状態(チャンネル1から順)
        /// </summary>
        public List<int> EncStatusList { get; } = new List<int>();
    }
}
