/*
 * Shows the system settings panel: a set of on/off switches and a web browser combo box, each
 * backed by an integer value in the "ASM300_Setting" registry section. The constructor loads every
 * value into its control, hides rows that do not apply to the current edition or destination, and
 * disables Save for users whose admin flag is 0. Loading and saving both end in KeepInitValue,
 * which records the current control states as the baseline. CheckInitValue compares each control
 * against that baseline, bolds the label of every row that differs, and sets the changed flag that
 * SettingUpdateCheck returns. Saving rechecks admin rights while holding a shared semaphore,
 * writes every value, commits the section, notifies listeners, marks the database as unsynced and
 * then takes a new baseline.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// SystemInnerGUI.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemInnerGUI : Grid
    {
        #region init値確保用

        /// <summary>
        /// Baseline state for one switch, taken at the last load or save. CheckInitValue compares
        /// the live control against it to decide whether that row counts as changed.
        /// </summary>
        bool swBtnOpeMonitorIsChecked;
        bool swBtnLogoIsChecked;
        bool swBtnPanelIsChecked;
        bool swBtnAlarmIsChecked;
        bool swBtnEquipmentIsChecked;
        bool swBtnNetworkIsChecked;
        bool swBtnMapNameIsChecked;
        bool swBtnCameraNameIsChecked;
        bool swBtnMapPreviewIsChecked;
        bool swBtnCameraBorderIsChecked;
        /// <summary>
        /// The browser baseline stores the selected index rather than the value. The rows are added
        /// in value order 0 to 3, so for a selected row the index and the value are the same
        /// number.
        /// </summary>
        int cmbBoxWebBrowserIndex;
        bool swBtnMonitorConfirmationMessageIsChecked;
        /// <summary>
        /// True when at least one row differs from its baseline. CheckInitValue sets it;
        /// KeepInitValue and SettingUpdateCheckClear reset it to false. SettingUpdateCheck returns
        /// it unchanged.
        /// </summary>
        bool bInitValue;

        #endregion init値確保用

        public SystemInnerGUI()
        {
            // InitializeSetting reads and writes the named XAML controls, so InitializeComponent
            // must run before it.
            InitializeComponent();
            InitializeSetting();

            // 管理者権限を持つユーザーかを判定する
            global::Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.UserDataModel userInfo = null;
            // Looks up the logged-on user's record by its sequence number and fills userInfo
            // through the ref argument.
            global::Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(global::Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            // An admin flag of 0 marks a user without admin rights, and for that user the Save
            // button starts disabled. SaveBtn_Click checks the flag again when the button is
            // clicked.
            if (userInfo.AdminFlag == 0)
            {
                //設定保存を行わない
                SaveBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// Saveボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Waits on the shared semaphore so this save does not overlap other database access
            // that uses the same semaphore. The finally block releases it on every exit, including
            // the early return for users without admin rights.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                //要望No.17 管理者権限のチェックをおこなう
                global::Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.UserDataModel userInfo = null;
                // Admin rights are read again at click time, so the decision uses the user's
                // current record and not the state seen when the constructor ran.
                global::Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(global::Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                if (userInfo.AdminFlag == 0)
                {
                    // Shows an informational message to a user without admin rights and leaves
                    // every registry value untouched.
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
                    //設定保存を行わない
                    return;
                }

                // 動作モニタ画面のスタートモニタ設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "OpeStartMonitor", SwitchButtonCheck(swBtnOpeMonitor));

                // ロゴ表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "Logo", SwitchButtonCheck(swBtnLogo));

                // パネルバー表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "PanelBar", SwitchButtonCheck(swBtnPanel));
                // Turning the panel bar off also raises the close flag on the operation data and
                // on the first live data set. The second to fourth live data sets are set only
                // when they are present, because each of them may be null.
                if (swBtnPanel.IsChecked == false)
                {
                    RegistryAssistant.Instance.OpeData.ControlPanelCloseFlag = true;
                    RegistryAssistant.Instance.Live1Data.LiveCtrlPanelCloseFlag = true;
                    if (RegistryAssistant.Instance.Live2Data != null)
                    {
                        RegistryAssistant.Instance.Live2Data.LiveCtrlPanelCloseFlag = true;
                    }
                    if (RegistryAssistant.Instance.Live3Data != null)
                    {
                        RegistryAssistant.Instance.Live3Data.LiveCtrlPanelCloseFlag = true;
                    }
                    if (RegistryAssistant.Instance.Live4Data != null)
                    {
                        RegistryAssistant.Instance.Live4Data.LiveCtrlPanelCloseFlag = true;
                    }
                }

                // アラーム履歴表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "AlarmLog", SwitchButtonCheck(swBtnAlarm));

                // 装置エラー履歴表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "EquipmentErrorLog", SwitchButtonCheck(swBtnEquipment));

                // 通信エラー履歴表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "NetworkErrorLog", SwitchButtonCheck(swBtnNetwork));

                // マップ名称表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "MapNameDisplay", SwitchButtonCheck(swBtnMapName));

                // カメラ名称表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "CameraNameDisplay", SwitchButtonCheck(swBtnCameraName));

                // マッププレビュー表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "MapPreview", SwitchButtonCheck(swBtnMapPreview));

                // カメラ操作枠の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "CameraBorder", SwitchButtonCheck(swBtnCameraBorder));

                // Webブラウザ設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "WebBrowser", (int)this.cmbWebBrowser.SelectedValue);

                // モニター切替時確認メッセージ表示設定の保存
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "MonitorConfirmationMessage", SwitchButtonCheck(swBtnMonitorConfirmationMessage));

                // 保存内容を反映する
                RegistryRemoteObjectWrapper.SaveRegistry("ASM300_Setting");

                // メッセージボックス
                Window ownerWindow = Window.GetWindow(this);
                // Opens a modal confirmation owned by the window that hosts this panel. The steps
                // after ShowDialog run only once the user has closed the dialog.
                ASMMessageBox resBox = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006, SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Information,
                    MessageBoxResult.OK, ownerWindow, false);
                // After the dialog closes, listeners get a System settings notice and the database
                // unsync flag is set. The labels then return to normal weight, and KeepInitValue
                // takes the saved values as the new baseline.
                resBox.ShowDialog();
                //要望No.27　保存後再度保存が可能か否か判定する対象
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);
                //データベース更新フラグ
                MasterWindow._dbUnsyncFlg = true;

                //要望No.27　保存後再度保存をおこわないように初期化する
                this.SettingUpdateCheckClear();

                // 初期値を保存する
                KeepInitValue();
            }
            finally
            {
                // Releasing in finally means an exception from a registry write or the dialog does
                // not leave the semaphore held for later callers.
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #region レジストリ設定読み込み

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeSetting()
        {
            // In the IS and IT editions the panel bar label and switch are hidden. The switch is
            // still loaded from the registry and is still written on save.
            if ((ConstantManager.Edition == ConstantManager.EditionType.IS) ||
                (ConstantManager.Edition == ConstantManager.EditionType.IT))
            {
                // パネルバー設定非表示
                textPanel.Visibility = Visibility.Collapsed;
                swBtnPanel.Visibility = Visibility.Collapsed;
            }

            // マップ設定
            if (ConstantManager.Edition == ConstantManager.EditionType.RECOVERY)
            {
                // マップ設定非表示
                gridMapName.Visibility = Visibility.Collapsed;
                // In the recovery edition the map name, camera name, map preview, border and
                // monitor confirmation rows are collapsed. This happens before SetBackground runs,
                // so those rows are left out of the alternating colours.
                gridCameraName.Visibility = Visibility.Collapsed;
                gridMapPreview.Visibility = Visibility.Collapsed;
                gridMapBorder.Visibility = Visibility.Collapsed;
                //指示事項式＃１４４　モニター切替時確認メッセージ　2017/12/28
                gridMonitorConfirmationMessage.Visibility = Visibility.Collapsed;

            }

            // 動作モニタ画面のスタートモニタ設定
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "OpeStartMonitor") == 0)
            {
                // Only a stored 0 turns the switch off; any other value, such as 2 or -1, turns it
                // on. A later save writes that switch back as exactly 1.
                swBtnOpeMonitor.IsChecked = false;
            }
            else
            {
                swBtnOpeMonitor.IsChecked = true;
            }

            // ロゴ表示
            int logoRegVal = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "Logo");
            //ロゴパネルをを動的に表示選択させる	2016/06/05
            if (RegistryMove.GetFileMoveInstallRegistry())
            {
                // The logo switch is loaded only when GetFileMoveInstallRegistry returns true.
                // Otherwise the logo row is collapsed and the switch keeps its XAML state, which
                // Save still writes as 0 or 1.
                if (logoRegVal == 0)
                {
                    // ロゴ表示を(false)とする
                    swBtnLogo.IsChecked = false;
                }
                else
                {
                    swBtnLogo.IsChecked = true;
                }
            }
            else
            {
                // 非表示にする
                lorvolinLogo.Visibility = Visibility.Collapsed;
            }

            // パネルバー表示
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "PanelBar") == 0)
            {
                // パネルバーを(false)とする
                swBtnPanel.IsChecked = false;
            }
            else
            {
                swBtnPanel.IsChecked = true;
            }

            // アラーム履歴
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AlarmLog") == 0)
            {
                // アラーム履歴を(false)とする
                swBtnAlarm.IsChecked = false;
            }
            else
            {
                swBtnAlarm.IsChecked = true;
            }

            // 装置エラーログ
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "EquipmentErrorLog") == 0)
            {
                // 装置エラー log(false)とする
                swBtnEquipment.IsChecked = false;
            }
            else
            {
                swBtnEquipment.IsChecked = true;
            }

            // 通信エラーログ
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "NetworkErrorLog") == 0)
            {
                // 通信エラーログを(false)とする
                swBtnNetwork.IsChecked = false;
            }
            else
            {
                swBtnNetwork.IsChecked = true;
            }

            // マップ名称表示
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "MapNameDisplay") == 0)
            {
                // マップ名称表示を(false)とする
                swBtnMapName.IsChecked = false;
            }
            else
            {
                swBtnMapName.IsChecked = true;
            }

            // カメラ名称表示
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "CameraNameDisplay") == 0)
            {
                // カメラ名称表示を(false)とする
                swBtnCameraName.IsChecked = false;
            }
            else
            {
                swBtnCameraName.IsChecked = true;
            }

            // マッププレビュー表示
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "MapPreview") == 0)
            {
                //マッププレビュー表示を(false)とする
                swBtnMapPreview.IsChecked = false;
            }
            else
            {
                swBtnMapPreview.IsChecked = true;
            }

            // カメラ操作枠
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "CameraBorder") == 0)
            {
                //カメラ操作枠表示を(false)とする
                swBtnCameraBorder.IsChecked = false;
            }
            else
            {
                swBtnCameraBorder.IsChecked = true;
            }

            // Webブラウザ
            DataTable webBrowserDataTable = new DataTable("cmbWebBrowser");
            // The invariant culture keeps the table's locale the same on every machine.
            webBrowserDataTable.Locale = CultureInfo.InvariantCulture;
            webBrowserDataTable.Columns.Add("Text", typeof(string));
            webBrowserDataTable.Columns.Add("Value", typeof(int));
            // The four rows carry the values 0, 1, 2 and 3 in that order. The range check below
            // and the index-based baseline in KeepInitValue both depend on this layout.
            webBrowserDataTable.Rows.Add(new object[] { Properties.SettingResource.SYSTEM_INNER_GUI_0012, 0 });
            webBrowserDataTable.Rows.Add(new object[] { Properties.SettingResource.SYSTEM_INNER_GUI_0013, 1 });
            webBrowserDataTable.Rows.Add(new object[] { Properties.SettingResource.SYSTEM_INNER_GUI_0014, 2 });
            webBrowserDataTable.Rows.Add(new object[] { Properties.SettingResource.SYSTEM_INNER_GUI_0015, 3 });
            webBrowserDataTable.Dispose();

            // The combo box binds to the table's row list. DisplayMemberPath shows the Text
            // column, and SelectedValuePath makes SelectedValue the int from the Value column,
            // which SaveBtn_Click casts to int.
            this.cmbWebBrowser.ItemsSource = ((IListSource)webBrowserDataTable).GetList();
            this.cmbWebBrowser.DisplayMemberPath = "Text";
            this.cmbWebBrowser.SelectedValuePath = "Value";
            // 新規コンボボックス即設定
            int wbValue = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "WebBrowser");
            // 設定値が0～3なら
            if (wbValue >= 0 && wbValue <= 3)
            {
                // 設定値を選択状態に
                this.cmbWebBrowser.SelectedValue = wbValue;
            }
            else
            {
                // 既定値表示
                this.cmbWebBrowser.SelectedValue = 0;
            }

            // Webブラウザ
            if ((ConstantManager.Instance.GetAsInt("WebBrowserApplicationSetting") == 0) &&
                ConstantManager.Destination == ConstantManager.DestinationType.Other)
            {
                // The browser row is hidden only when the WebBrowserApplicationSetting constant is
                // 0 and the destination is Other. The combo box is still filled and its value is
                // still saved.
                WebBrowserApplication.Visibility = Visibility.Collapsed;
            }

            //モニター切替時確認メッセージ
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "MonitorConfirmationMessage") == 0)
            {
                // Follows the same rule as the other switches: a stored 0 means off and any other
                // value means on.
                this.swBtnMonitorConfirmationMessage.IsChecked = false;
            }
            else
            {
                this.swBtnMonitorConfirmationMessage.IsChecked = true;
            }

            //要望No.27　保存後再度保存が可能か否か判定するために初期値を保存する
            this.KeepInitValue();

            //背景色表示
            SetBackground();

        }

        /// <summary>
        /// SWボタンのチェック状態を0・1変換する
        /// </summary>
        /// <param name="switchButton">switchButton</param>
        /// <returns>変換した値 0・1</returns>
        private int SwitchButtonCheck(SwitchButton switchButton)
        {
            // Converts the switch state to 1 only when it is exactly true. Both false and null
            // give 0, so a three-state null is saved as off.
            int ret = 0;
            if (switchButton.IsChecked == true)
            {
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// 要望No.27　内容を更新したか判定する
        /// </summary>
        public bool SettingUpdateCheck()
        {
            // Returns the flag as it was left by the last CheckInitValue, KeepInitValue or
            // SettingUpdateCheckClear call. It does not compare the controls again.
            return this.bInitValue;
        }

        /// <summary>
        /// 内容を更新したかをクリアする
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            //要望No.27　保存後再度保存をおこわないように初期化する
            this.bInitValue = false;
            // Resets every row label to normal weight but leaves the baseline fields unchanged. In
            // SaveBtn_Click, KeepInitValue runs next and recomputes the weights against the new
            // baseline.
            this.textOpeMonitor.FontWeight = FontWeights.Normal;
            this.textLogo.FontWeight = FontWeights.Normal;
            this.textPanel.FontWeight = FontWeights.Normal;
            this.textBtnAlarm.FontWeight = FontWeights.Normal;
            this.textBtnEquipment.FontWeight = FontWeights.Normal;
            this.textBtnNetwork.FontWeight = FontWeights.Normal;
            this.textBtnMapName.FontWeight = FontWeights.Normal;
            this.textBtnCameraName.FontWeight = FontWeights.Normal;
            this.textBtnMapPreview.FontWeight = FontWeights.Normal;
            this.textBtnCameraBorder.FontWeight = FontWeights.Normal;
            this.textWebBrowser.FontWeight = FontWeights.Normal;
            this.textBtnMonitorConfirmationMessage.FontWeight = FontWeights.Normal;
        }

        /// <summary>
        /// 要望No.27　保存後再度保存が可能か否か判定するために初期値を保存する
        /// </summary>
        private void KeepInitValue()
        {
            //要望No.27　保存後再度保存が可能か否か判定するために初期値を保存する
            this.swBtnOpeMonitorIsChecked = this.swBtnOpeMonitor.IsChecked == true;                                  //動作モニタ表示
            // Each snapshot uses "== true", so a null switch state is recorded as false.
            this.swBtnLogoIsChecked = this.swBtnLogo.IsChecked == true;                                             //ロゴ表示
            this.swBtnPanelIsChecked = this.swBtnPanel.IsChecked == true;                                           //パネルバー表示
            this.swBtnAlarmIsChecked = this.swBtnAlarm.IsChecked == true;                                           //アラーム履歴
            this.swBtnEquipmentIsChecked = this.swBtnEquipment.IsChecked == true;                                   //装置エラーログ
            this.swBtnNetworkIsChecked = this.swBtnNetwork.IsChecked == true;                                       //通信エラーログ
            this.swBtnMapNameIsChecked = this.swBtnMapName.IsChecked == true;                                       //マップ名称表示
            this.swBtnCameraNameIsChecked = this.swBtnCameraName.IsChecked == true;                                 //カメラ名称表示
            this.swBtnMapPreviewIsChecked = this.swBtnMapPreview.IsChecked == true;                                //マッププレビュー表示
            this.swBtnCameraBorderIsChecked = this.swBtnCameraBorder.IsChecked == true;                             //カメラ操作枠
            // Stores the selected index. If the combo box had no selection, this would be -1.
            this.cmbBoxWebBrowserIndex = this.cmbWebBrowser.SelectedIndex;　                                        //Webブラウザ
            this.swBtnMonitorConfirmationMessageIsChecked = this.swBtnMonitorConfirmationMessage.IsChecked == true; //モニター切替時確認メッセージ
            // The flag is cleared before the comparison runs. Straight after a snapshot every
            // control equals its baseline, so all labels end up normal, the flag stays false and
            // listeners still get the update notice.
            this.bInitValue = false;
            this.CheckInitValue();
        }

        /// <summary>
        /// 要望No.27　初期値をチェックしたうえで画面に反映する
        /// </summary>
        private void CheckInitValue()
        {
            // A label turns UltraBold when its switch differs from the baseline. Example: with a
            // baseline of false, switching on gives true != false, so the label goes bold;
            // switching back off returns it to Normal.
            this.textOpeMonitor.FontWeight = (this.swBtnOpeMonitorIsChecked != this.swBtnOpeMonitor.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textLogo.FontWeight = (this.swBtnLogoIsChecked != this.swBtnLogo.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textPanel.FontWeight = (this.swBtnPanelIsChecked != this.swBtnPanel.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnAlarm.FontWeight = (this.swBtnAlarmIsChecked != this.swBtnAlarm.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnEquipment.FontWeight = (this.swBtnEquipmentIsChecked != this.swBtnEquipment.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnNetwork.FontWeight = (this.swBtnNetworkIsChecked != this.swBtnNetwork.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnMapName.FontWeight = (this.swBtnMapNameIsChecked != this.swBtnMapName.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnCameraName.FontWeight = (this.swBtnCameraNameIsChecked != this.swBtnCameraName.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnMapPreview.FontWeight = (this.swBtnMapPreviewIsChecked != this.swBtnMapPreview.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnCameraBorder.FontWeight = (this.swBtnCameraBorderIsChecked != this.swBtnCameraBorder.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            // The browser row compares selected indices. Example: with a baseline index of 0,
            // picking the row with value 2 gives index 2, so the label is bolded.
            this.textWebBrowser.FontWeight = (this.cmbBoxWebBrowserIndex != this.cmbWebBrowser.SelectedIndex) ? FontWeights.UltraBold : FontWeights.Normal;
            this.textBtnMonitorConfirmationMessage.FontWeight = (this.swBtnMonitorConfirmationMessageIsChecked != this.swBtnMonitorConfirmationMessage.IsChecked) ? FontWeights.UltraBold : FontWeights.Normal;
            if (
                 (this.textOpeMonitor.FontWeight == FontWeights.UltraBold) ||
                 (this.textLogo.FontWeight == FontWeights.UltraBold) ||
                 (this.textPanel.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnAlarm.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnEquipment.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnNetwork.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnMapName.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnCameraName.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnMapPreview.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnCameraBorder.FontWeight == FontWeights.UltraBold) ||
                 (this.textWebBrowser.FontWeight == FontWeights.UltraBold) ||
                 (this.textBtnMonitorConfirmationMessage.FontWeight == FontWeights.UltraBold)
               )
            {
                // The flag depends only on the label weights. If one row is changed and then
                // changed back while no other row differs, every label is Normal again and the
                // flag returns to false.
                this.bInitValue = true;
            }
            else
            {
                // No row differs from its baseline, so the panel reports that it has no unsaved
                // change.
                this.bInitValue = false;
            }

            //要望No.27　初期値をチェックしたうえで保存ボタンの活性可否を制御する
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }

        /// <summary>
        /// システム設定の表示値が変更されたら初期値と比較する
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            // Overload with a routed-event signature so the comparison can be attached to control
            // events. It ignores sender and e and reruns the full check on all rows.
            this.CheckInitValue();
        }

        /// <summary>
        /// システム設定の背景を交互に色づけする
        /// </summary>
        private void SetBackground()
        {
            int count = 0;
            // Counts only visible Grid children, so collapsed rows do not break the alternation.
            // Example: with rows A, hidden B, C and D, A is transparent, B is skipped, C gets the
            // area brush and D is transparent.
            foreach (FrameworkElement child in BaseArea.Children)
            {
                Grid grid = child as Grid;
                if (grid != null && grid.Visibility == System.Windows.Visibility.Visible)
                {
                    if (count % 2 == 0)
                    {
                        grid.Background = Brushes.Transparent;
                    }
                    else
                    {
                        // Looks up the area brush by resource key. If that resource is not a
                        // Brush, the "as" cast gives null and the row is drawn without a
                        // background.
                        grid.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                    }
                    // Increments only for visible grids, so the colour for each row depends on how
                    // many visible rows come before it.
                    count++;
                }
            }

        }

        #endregion レジストリ設定読み込み
    }
}
