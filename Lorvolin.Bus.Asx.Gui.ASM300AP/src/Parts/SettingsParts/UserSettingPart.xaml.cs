/*
 * Hosts the user settings tabs, removing the basic, level and user registration tabs for the
 * ASM290 lineup, and reinitializes the basic and registration parts when their tabs are selected.
 */
using System.Windows;
using System.Windows.Controls;

using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// UserSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class UserSettingPart : Grid
    {
        public UserSettingPart()
        {
            this.InitializeComponent();
            
            if (ConstantManager.Lineup == ConstantManager.LineupType.ASM290)
            {
                //ASM290はMULTI限定
                Tab.Items.Remove(BasicUserSettingTabItem);
                Tab.Items.Remove(LevelSettingTabItem);
                Tab.Items.Remove(UserRegistTabItem);
            }
        }

        /// <summary>
        /// ユーザー登録タブを選択した際イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserRegistTabItem_Selected(object sender, RoutedEventArgs e)
        {
            // Reinitializes only when no edit is in progress, so leaving the registration tab and
            // returning keeps an edit that is underway.
            if (!RegUser.IsEditing)
            {
                RegUser.InitializeSetting();
            }
        }

        /// <summary>
        /// 基本設定タブを選択した際イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BasicUserSettingTabItem_Selected(object sender, RoutedEventArgs e)
        {
            // Unlike registration, the basic settings part is reinitialized on every selection,
            // with no check for editing.
            this.BasicSetting.InitializeSetting();
        }
    }
}
