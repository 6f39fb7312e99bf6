/*
 * Edits the permission settings of user levels 1 to 5 through five child controls, while level 0
 * is only given its fixed initial values. Construction fills the controls from GetLevelSetting and
 * disables saving when the logged-on user's AdminFlag is 0. Saving holds the shared database
 * semaphore and repeats that check. It then gathers each control's model under keys 1 to 5, writes
 * them in one UpdateLevelSetting call, notifies other panels and shows a restart notice.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// [ユーザー設定] → User Level設定
    /// </summary>
    public partial class UserInnerLevel : Grid
    {
        public UserInnerLevel()
        {
            InitializeComponent();

            InitializeSetting();

            Logic.DataModel.OperationDataModel.UserDataModel loginuser = null;
            ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginuser);

            // Only AdminFlag 0 disables the button; any other value leaves it enabled.
            if (loginuser.AdminFlag == 0)
                SaveBtn.IsEnabled = false;
        }

        /// <summary>
        /// [保存]ボタン 押下時
        /// </summary>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // 多重に書き込みが発生しないようにする
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            // The finally releases the shared semaphore on every exit, including the early return
            // for a non-admin user.
            try
            {
                Logic.DataModel.OperationDataModel.UserDataModel loginuser = null;
                ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginuser);

                if (loginuser.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                // UserLevelを更新する
                var updData = new Dictionary<int, LevelSettingModel>();
                // Keys 1 to 5 match the keys read in InitializeSetting; level 0 is never written
                // back.
                updData.Add(1, LevelSetting1.GetUserLevel());
                updData.Add(2, LevelSetting2.GetUserLevel());
                updData.Add(3, LevelSetting3.GetUserLevel());
                updData.Add(4, LevelSetting4.GetUserLevel());
                updData.Add(5, LevelSetting5.GetUserLevel());

                ASDBRemoteObjectWrapper.UpdateLevelSetting(updData);

                // 画面更新
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.User);

                // システム情報(DB)が更新された事を示す
                MasterWindow._dbUnsyncFlg = true;

                //　初期化メッセージ
                var parentWindÝow = Window.GetWindow(this);
                // The modal dialog is shown while the semaphore is still held, so other saves wait
                // until it is closed.
                var dialog =
                    new ASMMessageBox(
                        SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,
                        SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information,
                        MessageBoxResult.OK,
                        parentWindÝow,
                        false);
                dialog.ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeSetting()
        {
            // User Levelを取得
            Dictionary<int, LevelSettingModel> levelinfo = null;
            ASDBRemoteObjectWrapper.GetLevelSetting(ref levelinfo);

            // レベル0の初期値
            LevelSetting0.SetUserLevelZero();

            // A null result leaves levels 1 to 5 in their initial state; keys outside 1 to 5 fall
            // to the default case and are ignored.
            if (levelinfo != null)
            {
                foreach (var info in levelinfo)
                {
                    switch (info.Key)
                    {
                        case 1:
                            LevelSetting1.SetUserLevel(info.Value);
                            break;

                        case 2:
                            LevelSetting2.SetUserLevel(info.Value);
                            break;

                        case 3:
                            LevelSetting3.SetUserLevel(info.Value);
                            break;

                        case 4:
                            LevelSetting4.SetUserLevel(info.Value);
                            break;

                        case 5:
                            LevelSetting5.SetUserLevel(info.Value);
                            break;

                        default:
                            break;
                    }
                }
            }
        }
    }
}
