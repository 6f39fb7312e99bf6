using MahApps.Metro.IconPacks;
using System.Windows;

#nullable enable
namespace ASM300PluginSDK
{
    #region Plugin Interface 2

    // プラグインのインターフェース
    public interface IASM300Plugin2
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
        string IconPathData { get; }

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
        /// このプラグインで起動出来るサブプラグインの一覧
        /// </summary>
        string[] SubPlugins { get; }

        /// <summary>
        /// このプラグインが設定メニューを持たないかどうか
        /// </summary>
        bool NoSettings { get; }

        /// <summary>
        /// プラグインのベンダー名
        /// </summary>
        string VendorName { get; }

        /// <summary>
        /// Unlike the newWindow style interfaces, this starts the plugin directly; the mode tells
        /// it whether to open its normal screen or its settings screen, and NoSettings set to true
        /// means the Setting mode is not expected.
        /// </summary>
        void Run(PluginMode mode);
    }

    /// <summary>
    /// プラグイン起動モード
    /// </summary>
    public enum PluginMode
    {
        /// <summary>
        /// 通常操作モード
        /// </summary>
        Operation = 0,
        /// <summary>
        /// 設定モード
        /// </summary>
        Setting = 1
    }

    #endregion
}
