/*
 * Loads the alarm reception flag and port number from the database into a toggle and a text box,
 * checks and saves them back, then asks the service remote object to reinitialize. The constructor
 * fills _originalInfo and shows it; _originalInfo is read again only for its ManagementSeq when a
 * new model is built for saving, and is not refreshed after a save. The save handler holds the
 * shared database semaphore for the whole sequence: admin check, input check, database update,
 * settings-changed notification, the unsync flag, then service reinitialization.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsServices;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 通信設定内 Lorvolin通信タブ UC
    /// </summary>
    public partial class CommInnerLorvolinAlarm
    {
        // original==============================
        /// <summary>
        /// 機能情報クラス(本クラスの情報を本家側のSAVE、RESET時に使用)
        /// Lorvolin
        /// </summary>
        private OriginalAlarmSettingModel _originalInfo = new OriginalAlarmSettingModel();
        /// <summary>
        /// Captured once at construction and used to restore the port box after it passes a check
        /// that earlier painted it with the NG brush.
        /// </summary>
        private Brush _baseBackgroundBrush = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
        // ======================================

        /// <summary>
        /// Lorvolin通信 UC Constructor
        /// </summary>
        public CommInnerLorvolinAlarm()
        {
            InitializeComponent();

            // Must run after InitializeComponent because it writes to the toggle and text box. A
            // stored port of zero or less shows as an empty box, and an empty box is saved back as
            // 0.
            InitializeSetting();

            UserDataModel userData = null;
            // userData is filled through the ref argument; an AdminFlag of 0 disables saving for
            // this session's view.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);
            if (userData.AdminFlag == 0) btnSet.IsEnabled = false;
        }

        /// <summary>
        /// 通信設定 SAVE ボタン押下時のイベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // Acquired before the try, so the finally releases only a slot this handler actually
            // holds; every early return below still passes through that release.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            try
            {
                // ユーザ情報を取得し該当のユーザが管理ユーザであるかチェック
                UserDataModel userData = null;
                // The admin flag is read again at click time, because the button state was decided
                // only once, in the constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);

                if (userData.AdminFlag == 0)
                {
                    // 権限なし
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006,
                                    MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // 入力チェック
                if (this.CheckCommunicationAlarmInfo() == false)
                {
                    // By this point CheckCommunicationAlarmInfo has already painted the port box
                    // with the NG brush.
                    MessageBox.Show(MainAPResource.COM_MSG_TEXT_OUTOFUSE, "",
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // 入力項目取得
                OriginalAlarmSettingModel originalInfo = SetCommunicationAlarmInfo();

                // DB登録
                ASDBRemoteObjectWrapper.UpdateOriginalAlarmNotificationInfo(originalInfo);

                // 通信設定変更通知
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Communication);

                // SMサーバー通知
                MasterWindow._dbUnsyncFlg = true;

                // The database update and change notification above have already happened, so a
                // failure here shows a warning and returns without undoing the save or showing the
                // saved message.
                try
                {
                    // When no client is registered under this name, reinitialization is skipped
                    // and the saved message is still shown.
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("ServiceRemoteObject") == true)
                    {
                        // サービスリモートオブジェクトクライアントを取得
                        ServiceRemoteObject serviceRemoteObject =
                            (ServiceRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(
                                "ServiceRemoteObject");

                        // 警報受信サービスの初期化
                        ServiceRemoteObjectWrapper.InitializeSyteTix(serviceRemoteObject);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SERVICE_ERR,
                                    SettingMessageResource.COM_MSG_CAPTION_SERVICE_ERR,
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // The hosting window is passed as owner so the modal saved-and-restart dialog is
                // tied to it.
                Window window = System.Windows.Window.GetWindow(this);
                new ASMMessageBox(
                    SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,
                    SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                    MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, window, false).ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 通信設定情報取得と表示
        /// </summary>
        private void InitializeSetting()
        {
            // 機能情報クラス取得
            ASDBRemoteObjectWrapper.GetOriginalAlarmNotificationInfo(ref _originalInfo);

            // 通信設定情報表示
            DispCommunicationAlarmInfo();
        }

        /// <summary>
        /// 通信設定情報表示
        /// </summary>
        private void DispCommunicationAlarmInfo()
        {
            // Lorvolinアラーム受信
            ReceiveTgl.IsChecked = (_originalInfo.OriginalAlarmReceptionFlag ? true : false);
            // Lorvolinポート番号伝送
            txtReceivePortNo.Text = (_originalInfo.OriginalPortNo > 0 ? _originalInfo.OriginalPortNo.ToString() : "");
        }

        /// <summary>
        /// 通信設定入力チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckCommunicationAlarmInfo()
        {
            var ret = true;
            // Fetched on each call; applied only when the check fails.
            var style = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            // 受信ポート
            var report = new CheckEquipmentFtpPortNo(txtReceivePortNo.Text, 1, 5);
            // Only the port text is checked, with CheckEquipmentFtpPortNo built from the text and
            // the values 1 and 5. The toggle is not checked.
            if (report.CheckInputData() == false)
            {
                ret = false;
                txtReceivePortNo.Background = style;
            }
            else
            {
                // Resetting here clears the red background left by an earlier failed attempt.
                this.txtReceivePortNo.Background = this._baseBackgroundBrush;
            }
            // A true result is what lets SetCommunicationAlarmInfo run int.Parse on non-empty port
            // text.
            return ret;
        }

        /// <summary>
        /// 通信設定情報クラスへの設定
        /// </summary>
        /// <returns></returns>
        private OriginalAlarmSettingModel SetCommunicationAlarmInfo()
        {
            // 機能情報クラス
            OriginalAlarmSettingModel originalInfo = new OriginalAlarmSettingModel();

            // 更新通番
            originalInfo.ManagementSeq = _originalInfo.ManagementSeq;

            // Lorvolinアラーム受信フラグ
            originalInfo.OriginalAlarmReceptionFlag = (bool)ReceiveTgl.IsChecked ? true : false;
            // Lorvolinポート番号
            originalInfo.OriginalPortNo = (txtReceivePortNo.Text.Length > 0 ? int.Parse(txtReceivePortNo.Text) : 0);

            // 設定情報クラスを返す
            return originalInfo;
        }
    }
}
