/*
 * A tab with no settings of its own. Its update check always reports no change, and clearing
 * resets a flag that nothing else sets.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// SystemInnerTimeLine.xaml の相互作用ロジック
    /// タイムライン設定タブ(設定項目を持たないので変更ありにはならない)
    /// </summary>
    public partial class SystemInnerTimeLine : Grid
    {
        /// <summary>
        /// Stays false; only SettingUpdateCheckClear writes it.
        /// </summary>
        private bool bInitValue = false;

        public SystemInnerTimeLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定値更新チェック
        /// </summary>
        public bool SettingUpdateCheck()
        {
            return bInitValue;
        }

        /// <summary>
        /// 設定値更新クリア
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            bInitValue = false;
        }
    }
}
