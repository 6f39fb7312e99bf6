/*
 * A tab with no settings of its own. Its update check always reports no change, and clearing
 * resets a flag that nothing else sets.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// SystemInnerPcMonitoring.xaml の相互作用ロジック
    /// PC監視設定タブ(設定項目を持たないので変更ありにはならない)
    /// </summary>
    public partial class SystemInnerPcMonitoring : Grid
    {
        /// <summary>
        /// Stays false; only SettingUpdateCheckClear writes it.
        /// </summary>
        private bool bInitValue = false;

        public SystemInnerPcMonitoring()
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
