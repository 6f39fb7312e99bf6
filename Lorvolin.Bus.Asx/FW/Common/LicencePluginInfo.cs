namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// LicencePluginInfo.cs
    /// ライセンスプラグイン情報構造体
    /// </summary>
    public struct LicencePluginInfo
    {
        /// <summary>
        /// 取得対象のライセンスプラグイン名
        /// </summary>
        public string Name;

        /// <summary>
        /// 取得対象のライセンスプラグインベンダー名
        /// </summary>
        public string Vendor;

        /// <summary>
        /// メインのプロダクトコード
        /// </summary>
        public string ProductCode;

        /// <summary>
        /// サブのプロダクトコード
        /// </summary>
        public string[] SubProductCodes;

        /// <summary>
        /// プロダクト名
        /// </summary>
        public string ProductName;
    }
}
