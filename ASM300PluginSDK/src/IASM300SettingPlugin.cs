using System.Windows;

#nullable enable
namespace ASM300PluginSDK
{
    /// <summary>
    /// プラグイン設定画面のインターフェース
    /// </summary>
    public interface IASM300SettingPlugin
    {
        /// <summary>
        /// プラグイン設定画面表示開始時に呼ばれるコンストラクタ
        /// </summary>
        /// <returns></returns>
        object newWindow();

        /// <summary>
        /// 設定保存時に編集中項目がないかどうか
        /// </summary>
        /// <returns></returns>
        bool checkEditing();
    }

}
