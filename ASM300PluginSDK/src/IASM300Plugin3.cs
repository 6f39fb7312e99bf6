using MahApps.Metro.IconPacks;
using System.Windows;

#nullable enable
namespace ASM300PluginSDK
{
    #region Plugin Interface3

    // プラグインのインターフェース
    public interface IASM300Plugin3
    {
        /// <summary>
        /// プラグイン名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// プラグイン表示名
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// プラグインアイコンPathデータ
        /// </summary>
        string Data { get; }

        /// <summary>
        /// プラグイン起動時のエントリポイントとなるクラス名
        /// </summary>
        string MainClassName { get; }

        /// <summary>
        /// このプラグインが使用する外部CGI
        /// </summary>
        string[] ExternalCGIs { get; }

        /// <summary>
        /// プラグインの製品名
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// プラグインの製品コード
        /// </summary>
        string ProductCode { get; }

        /// <summary>
        /// このプラグインがサブプラグインに対応しているかどうか
        /// このプラグインが子プラグインの場合は飛ばす
        /// </summary>
        string[] SubProductCodes { get; }

        /// <summary>
        /// プラグインのベンダー名
        /// </summary>
        string VendorName { get; }

        /// <summary>
        /// プラグイン起動時に呼ばれるコンストラクタ
        /// </summary>
        /// <returns></returns>
        object newWindow();
    }

    #endregion
}
