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
    }
}
