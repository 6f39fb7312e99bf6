/*
 * Builds the controller settings grid and picks its basic-settings panel by product lineup.
 * ASM300LITE gets ControllerInnerBasicSetting and loses the custom key tab, while every other
 * lineup gets ControllerInnerASM300BasicSetting and keeps the tab.
 */
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    public partial class ControllerSettingPart : Grid
    {
        public ControllerSettingPart()
        {
            this.InitializeComponent();

            //ASM300用なら
            if (ConstantManager.Lineup == ConstantManager.ComposeType.ASM300LITE)
            {
                // UpdateCustomizeKeyBorderContent tests the same lineup condition, so it never
                // refreshes the custom key content after this tab has been removed.
                this.BasicSettingBorderContent.Child = new ControllerInnerBasicSetting();
                //コントローラー設定用の設定項目を出すのでカスタムキータブは不要
                this.Tab.Items.Remove(this.CustomizeKeyTabItem);
            }
            else
            {
                this.BasicSettingBorderContent.Child = new ControllerInnerASM300BasicSetting();
            }
        }

        /// <summary>
        /// カスタムキーのコンボボックス初期化に使用するメソッド
        /// </summary>
        public void UpdateCustomizeKeyBorderContent()
        {
            //ASM300LITE以外なら
            if (ConstantManager.Lineup != ConstantManager.ComposeType.ASM300LITE)
            {
                //コンボボックスの表示内容を更新する
                this.CustomizeKeyBorderContent.UpdateComboBoxEnabled();
            }
        }
    }
}
