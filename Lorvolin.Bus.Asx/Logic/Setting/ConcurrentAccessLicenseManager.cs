/*
 * Gives process-wide access, through one eagerly created instance, to integer settings for
 * concurrent access licenses that are held in ConstantManager.
 */
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 同時アクセスライセンスの設定値(定数定義 ConcurrentAccessLicense＋名前)
    /// </summary>
    public class ConcurrentAccessLicenseManager
    {
        private static readonly ConcurrentAccessLicenseManager _instance = new ConcurrentAccessLicenseManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static ConcurrentAccessLicenseManager Instance
        {
            get { return _instance; }
        }

        private ConcurrentAccessLicenseManager()
        {
        }

        /// <summary>
        /// 設定値を取得する
        /// </summary>
        /// <param name="name">設定名(RetryCount など)</param>
        public int GetValue(string name)
        {
            // The key is the prefix followed by the name, so RetryCount reads
            // ConcurrentAccessLicenseRetryCount. What an unknown key gives depends on
            // ConstantManager.GetAsInt.
            return ConstantManager.Instance.GetAsInt("ConcurrentAccessLicense" + name);
        }
    }
}
