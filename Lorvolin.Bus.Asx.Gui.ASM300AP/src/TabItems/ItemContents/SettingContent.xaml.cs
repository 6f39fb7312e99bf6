/*
 * Builds and runs the settings screen. It is a tab control whose pages are created when a tab is
 * selected and dropped when it is unselected, and the constructor shows or collapses tabs by
 * product lineup, edition and licensed options. Device management opens a separate popup window
 * placed beside its tab, and the popup's buttons replace that tab's content with a setup part that
 * calls back through two delegates to go back or to finish. Closing the screen can lead to
 * masterSave when the HSMode setting is 1 and data is unsynchronized. masterSave claims a lock
 * file holding this machine's physical address, backs up the previous master file and runs a
 * WorkProgressDialog, whose completion handler moves the new dump into place and removes the lock.
 * Plugin tabs are added from AddOnManager's parallel lists and filled either by reflection or with
 * a PluginSettingPart, while static flags on this class and on MasterWindow carry state between
 * this screen and the main window.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.ASMServicesManagerService;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using ProgressbarApp;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.ASMFreeMessageBox;
using MessageBox = System.Windows.MessageBox;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// SettingContent.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingContent : Border
    {
        /// <summary>
        /// Parameterless callback type used for both device-setup events, so a setup part can
        /// report back without knowing anything about this screen.
        /// </summary>
        public delegate void FinishEquipmentSetting();
        /// <summary>
        /// Assigned with "=" in the constructor rather than subscribed, so it holds exactly
        /// BackEquipmentSetting and is handed to the device setup parts as their "back" action.
        /// </summary>
        public event FinishEquipmentSetting DelegateBackEquipmentSetting;
        /// <summary>
        /// Likewise holds only FinishedEquipmentSetting and is passed to the setup parts as the
        /// action to run when a device setup completes.
        /// </summary>
        public event FinishEquipmentSetting DelegateFinishEquipmentSetting;
        // 設定画面が表示中である事
        static bool IS_SETTING_SHOWN = false;

        /// <summary>
        /// Read-only view of a static flag that becomes true in the constructor and false in
        /// ItemTabClosing; because the field is static, every instance shares one value.
        /// </summary>
        public static bool IsSettingShown { get { return IS_SETTING_SHOWN; } }

        /// <summary>
        /// ポップアップマスク
        /// </summary>
        private DeviceManagerPopup _deviceMngPop = new DeviceManagerPopup();

        /// <summary>
        /// システム設定画面
        /// </summary>
        private SystemSettingPart _SystemSettingPart;
        /// <summary>
        /// Set only when the maintenance tab is selected and never cleared on unselect, so
        /// ItemSettingsChanged reaches it through a null-conditional call.
        /// </summary>
        public MaintenanceSettingPart _MaintenanceSettingPart;
        /// <summary>
        /// 制御設定画面
        /// </summary>
        public ControllerSettingPart _controllerSettingPart;

        /// <summary>
        /// DBメンテナンス
        /// </summary>
        private DatabaseMaintenance _maintenance = new DatabaseMaintenance();
        /// <summary>
        /// DBメンテナンスチェック
        /// </summary>
        private StatusCheck _check = new StatusCheck();
        /// <summary>
        /// Created fresh in each masterSave; MasterSaveCancel calls cancel on it, so it must
        /// already be assigned before the progress window's cancel button can be used.
        /// </summary>
        private WorkProgressDialog _wpd;
        /// <summary>
        /// Progress window for the current master save; it is replaced on each save and closed on
        /// every early return and in the completion handler.
        /// </summary>
        private ProgressSetting _progress;

        /// <summary>
        /// Wires the device popup, applies lineup, edition and option visibility to the tabs, and
        /// logs the start of the settings session.
        /// </summary>
        public SettingContent()
        {
            // Must run first because every named tab item and header referenced below is created
            // by the XAML load.
            InitializeComponent();

            // The two events are bound to private methods here so the device setup parts receive
            // ready-made delegates for returning to the popup and for finishing.
            this.DelegateBackEquipmentSetting = new FinishEquipmentSetting(BackEquipmentSetting);
            this.DelegateFinishEquipmentSetting = new FinishEquipmentSetting(FinishedEquipmentSetting);
            // Marks the settings screen as shown until ItemTabClosing clears the flag.
            IS_SETTING_SHOWN = true;
            // The popup window is created once per instance in the field initializer, so its four
            // buttons are wired exactly once here.
            _deviceMngPop.EasySettingBtn.Click += EasySettingBtn_Click;
            _deviceMngPop.NormalSettingBtn.Click += NormalSettingBtn_Click;
            _deviceMngPop.ConnecteddeviceBtn.Click += ConnecteddeviceBtn_Click;
            _deviceMngPop.SetupSettingBtn.Click += SetupSettingBtn_Click;

            // Only the two listed lineups change visibility here; any other lineup value leaves
            // every tab as declared in XAML.
            switch (ConstantManager.Lineup)
            {
                // Corporate lineup: optional tabs appear only when their license option is
                // present.
                case ConstantManager.LineupValue.CorporateEdition:
                    // 顔照合オプションチェック
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceMactching))
                    {
                        // The face search tab is shown only when the face matching option is in
                        // the licensed option list.
                        FaceSearchTabItem.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        FaceSearchTabItem.Visibility = Visibility.Collapsed;
                    }


                    //外部連携オプションチェック
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.APIfunction))
                    {
                        // The external connection tab is shown only when the API function option
                        // is licensed.
                        ExternalConnectionItem.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ExternalConnectionItem.Visibility = Visibility.Collapsed;
                    }


                    // [オプション]のチェック付随処理(接続デバイス[カメラ]の表示有無)
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.IDCardOCR) ||
                        ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.AccessController) ||
                        ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.DirectElement) ||
                        ConstantManager.Instance.GetAsInt("ExDevice") == 1)
                    {
                        // Any one of the three options, or the ExDevice setting equal to 1, is
                        // enough. For example, with only AccessController licensed and ExDevice
                        // set to 0, the connected-device button, title and grid are all shown.
                        _deviceMngPop.ConnecteddeviceBtn.Visibility = System.Windows.Visibility.Visible;
                        _deviceMngPop.ConnecteddeviceTitleGrid.Visibility = System.Windows.Visibility.Visible;
                        _deviceMngPop.ConnecteddeviceGrid.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        // The button, title and grid are collapsed together so the popup never
                        // shows a heading without its entry.
                        _deviceMngPop.ConnecteddeviceBtn.Visibility = System.Windows.Visibility.Collapsed;
                        _deviceMngPop.ConnecteddeviceTitleGrid.Visibility = System.Windows.Visibility.Collapsed;
                        _deviceMngPop.ConnecteddeviceGrid.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    // Botエディションは地図連携を非表示にする
                    if (ConstantManager.Edition == ConstantManager.EditionType.Bot)
                    {
                        // Inside the corporate lineup, the Bot edition still loses the map tab
                        // regardless of options.
                        this.MapTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    // [オプション]のチェック付随処理(「プラグインライセンス登録」タブ表示)
                    if (AddOnManager.IsAvailablePluginFunction())
                    {
                        // Adds one tab per qualifying plugin; when plugins are not available the
                        // plugin license registration tab is hidden instead.
                        PluginADD();
                    }
                    else
                    {
                        PluginLicenseTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    break;
                // Lite lineup: the connected-device entries and all optional tabs are collapsed
                // unconditionally, with no option checks.
                case ConstantManager.LineupValue.LityeEdition:
                    _deviceMngPop.ConnecteddeviceBtn.Visibility = System.Windows.Visibility.Collapsed;
                    _deviceMngPop.ConnecteddeviceTitleGrid.Visibility = System.Windows.Visibility.Collapsed;
                    _deviceMngPop.ConnecteddeviceGrid.Visibility = System.Windows.Visibility.Collapsed;
                    FolderTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    this.MapTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    FaceSearchTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    ExternalConnectionItem.Visibility = System.Windows.Visibility.Collapsed;
                    AiCameraTabItem.Visibility = Visibility.Collapsed;
                    // The controller tab keeps its place but its header text is swapped for a
                    // lineup-specific resource string.
                    ControllerTabItemHeader.Text = SettingMessageResource.SETTING_CONTENT_0001;
                    PluginLicenseTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }

            // Runs after the lineup switch, so edition rules override what the options allowed.
            // For example, a Recorder edition with face matching licensed still ends with the face
            // search tab collapsed.
            switch (ConstantManager.Edition)
            {
                case ConstantManager.EditionType.Bot:
                    // コントローラ設定は非表示
                    ControllerTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case ConstantManager.EditionType.Recorder:
                    // 顔照合、プラグインライセンス登録は非表示
                    FaceSearchTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    PluginLicenseTabItem.Visibility = System.Windows.Visibility.Collapsed;
                    // In the Recorder edition the external progress bar client is told to hide
                    // when the settings screen opens.
                    App._client.Operation(ProgressbarClient.Operations.Hide);
                    break;
            }

            // Start marker for the settings session; the matching end marker is logged in
            // ItemTabClosing only on paths that close the popup.
            ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_SETUPSOFT_START", 0, 0, 0);
        }

        #region インターフェースイベント

        /// <summary>
        /// タブ選択変更開始通知。
        /// </summary>
        /// <param name="isSelected">選択元が選択状態の場合、true。非選択の場合、falseとなります。</param>
        public void ItemTabDragStarted(bool isSelected) { }

        /// <summary>
        /// タブ選択変更完了通知。
        /// </summary>
        /// <param name="isSelected">選択先が選択状態の場合、true。非選択の場合、falseとなります。</param>
        public void ItemTabDragCompleted(bool isSelected) { }

        /// <summary>
        /// スクリーン移動通知。
        /// </summary>
        public void ItemParentMoving()
        {
            // The popup is a separate window and does not follow the parent on its own, so it is
            // repositioned only while it is visible.
            if (_deviceMngPop.IsVisible)
            {
                AdjustPopupPosition();
            }
        }

        /// <summary>
        /// スクリーンサイズ変更通知。
        /// </summary>
        public void ItemParentSizing() { }

        /// <summary>
        /// スクリーン終了通知。
        /// </summary>
        public void ItemParentClosing() { }

        /// <summary>
        /// スクリーンの拡大率変更通知。
        /// </summary>
        /// <param name="scale">拡大率。（1.0等倍）</param>
        public void ItemParentScaling(double scale)
        {
            if (_deviceMngPop.IsVisible)
            {
                // Queued at Loaded priority, which the dispatcher runs after pending layout and
                // render work, so the tab's screen position already reflects the new scale when it
                // is measured.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        AdjustPopupPosition();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged inside the queued callback so that none escapes
                        // into the dispatcher loop.
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }), DispatcherPriority.Loaded);
            }

            //プラグインへの拡大率通知
            foreach (TabItem parentTab in SettingTab.Items)
            {
                // Only the first PluginSettingPart found among the tabs receives the new scale;
                // the loop stops after it.
                if (parentTab.Content is Parts.SettingsParts.PluginSettingPart)
                {
                    ((Parts.SettingsParts.PluginSettingPart)parentTab.Content).ChangeScale(scale);
                    break;
                }
            }
        }

        /// <summary>
        /// 画面クローズ開始通知。
        /// </summary>
        /// <param name="bMessageCheck">画面の設定値が変更された場合だけ、メッセージを表示したい場合、true。</param>
        public bool ItemTabClosing(bool bMessageCheck)
        {
            // 設定が非表示である事
            IS_SETTING_SHOWN = false;
            // The close is refused unless one of the branches below sets this to true.
            bool bResult = false;

            // The master-save prompt path needs all three conditions: HSMode equal to 1,
            // unsynchronized data, and no earlier "cancel update" choice. Any other combination
            // takes the ordinary change-check path.
            if ((ConstantManager.Instance.GetAsInt("HSMode") == 1) && MasterWindow._dbUnsyncFlg == true && MasterWindow._updateCancel == false)
            {
                // Stays None when no dialog is shown, which leaves bResult false.
                ASMFreeMessageBox.FreeMessageBoxResult dialogResult = FreeMessageBoxResult.None;

                // _SystemSettingPart is assigned only when the System tab is selected, so it may
                // still be null here.
                if (_SystemSettingPart != null && _SystemSettingPart.SettingUpdateCheck())
                {
                    // The three-button dialog defaults to Button3. Button1 saves and closes,
                    // Button2 closes without saving and records the cancel, and Button3 or a
                    // dismissed dialog leaves bResult false so the screen stays open.
                    dialogResult = UpdateCheckFreeMessage();
                    if (dialogResult == FreeMessageBoxResult.Button1)
                    {
                        // masterSave is async void, so the flags below are reset as soon as it
                        // reaches its first await or returns early, not when the save work
                        // completes.
                        bResult = true;
                        masterSave();
                        MasterWindow._dbUnsyncFlg = false;
                        MasterWindow._updateCancel = false;
                        _deviceMngPop.Close();
                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_SETUPSOFT_END", 0, 0, 0);
                    }
                    else if (dialogResult == FreeMessageBoxResult.Button2)
                    {
                        // Closes without saving; _updateCancel set to true keeps later closes from
                        // asking again while the data stays unsynchronized.
                        bResult = true;
                        MasterWindow._updateCancel = true;
                        _deviceMngPop.Close();
                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_SETUPSOFT_END", 0, 0, 0);
                    }
                }
                else
                {
                    // Defaults to OK, which is not Yes. With bMessageCheck false, the code
                    // therefore skips saving, sets _updateCancel and still lets the screen close.
                    MessageBoxResult masterResult = MessageBoxResult.OK;
                    if (bMessageCheck)
                    {
                        // MasterUpdateCheckMessage returns OK when no system part exists, which is
                        // handled like declining to save.
                        masterResult = MasterUpdateCheckMessage();
                    }
                    if (masterResult == MessageBoxResult.Yes)
                    {
                        // Yes saves, clears both sync flags, closes the popup and logs the session
                        // end.
                        masterSave();
                        MasterWindow._dbUnsyncFlg = false;
                        MasterWindow._updateCancel = false;
                        _deviceMngPop.Close();
                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_SETUPSOFT_END", 0, 0, 0);
                    }
                    else
                    {
                        // Declining leaves the popup open and logs no end marker, but the close is
                        // still allowed below.
                        MasterWindow._updateCancel = true;
                    }
                    // In this branch the screen always closes, whatever the answer.
                    bResult = true;
                }

            }
            else
            {
                // Ordinary path: OK is the default, so when no check is requested, or nothing
                // changed, the screen closes without asking.
                MessageBoxResult dialogResult = MessageBoxResult.OK;
                if (bMessageCheck)
                {
                    // Returns OK when the system part is absent or reports no pending change,
                    // otherwise the user's OK or Cancel.
                    dialogResult = UpdateCheckMessage();
                }
                // Only OK allows closing; Cancel or any other result keeps the screen open and the
                // popup as it was.
                switch (dialogResult)
                {
                    case MessageBoxResult.OK:
                        bResult = true;
                        _deviceMngPop.Close();
                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_SETUPSOFT_END", 0, 0, 0);
                        break;
                    default:
                        break;
                }

            }

            // Plugins are asked only after the screen itself agreed to close. PluginSettingClose
            // returns -1 when the user cancels, so 0 or 1 lets the close proceed.
            if (bResult)
            {
                //プラグイン終了処理
                bResult = (this.PluginSettingClose(bMessageCheck) >= 0);
            }

            // Invoke runs synchronously on the UI thread, and the sync check timer is updated
            // whether or not the close was accepted.
            this.Dispatcher.Invoke((Action)(() =>
            {
                MasterWindow.dbSyncCheckTimerStartStop();
            }));

            return bResult;
        }

        /// <summary>
        /// 設定情報のON/OFF通知
        /// </summary>
        public void ItemSettingsChanged(SettingsType type)
        {
            // Each case forwards to a part only if that part's tab has been opened; parts that
            // were never created are skipped through the null-conditional calls.
            switch (type)
            {
                case SettingsType.Folder:
                    {
                        // ツールチップ設定
                        _SystemSettingPart?.SetToolTip();
                        break;
                    }
                case SettingsType.SystemUpdateCheck:
                    {
                        // システムタブの更新確認
                        _SystemSettingPart?.SettingUpdateCheck();
                        break;
                    }
                case SettingsType.Maintenance:
                    {
                        //メンテタブの更新確認
                        if ((MasterWindow._dbUnsyncFlg == true && MasterWindow._updateCancel == true) || (MasterWindow._dbsyncErr == true))
                        {
                            // The warning style is used when unsynchronized data was left unsaved
                            // by choice, or when the last save reported an error. Both style keys
                            // are looked up in the application resources.
                            MaintenanceTabItem.Style = (Style)Application.Current.Resources["SettingTabItemWrnContainerStyle"];
                        }
                        else
                        {
                            MaintenanceTabItem.Style = (Style)Application.Current.Resources["SettingTabItemContainerStyle"];
                        }
                        // Lets the maintenance part refresh its own change state after the tab
                        // style is set.
                        _MaintenanceSettingPart?.SettingUpdateCheck();
                        break;
                    }
                case SettingsType.Controller:
                    {
                        //制御設定の下部表示更新
                        _controllerSettingPart?.UpdateCustomizeKeyBorderContent();
                    }
                    break;
            }
        }

        #endregion インターフェースイベント

        /// <summary>
        /// ツール選択開始。
        /// </summary>
        /// <param name="sender">TabItem</param>
        public void ItemTabSelectedChange(object sender, RoutedEventArgs e)
        {
            try
            {
                // Handles selection changes for the tab items wired to it and toggles the device
                // popup accordingly.
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "");
                // タブが選択状態ならマスクを表示状態にする
                TabItem tab = sender as TabItem;
                if (tab != null)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "tab.IsSelected=" + tab.IsSelected.ToString() + "me.Name=" + tab.Name);
                    // Any tab that is not selected hides the popup, so it never floats over
                    // another page.
                    if (tab.IsSelected == false)
                    {
                        _deviceMngPop.Hide();
                    }
                    else if (DeviceMngTabItem.IsSelected && DeviceMngTabItem.Content == null)
                    {
                        // Position is computed before Show so the window appears beside the tab
                        // and does not jump there afterwards.
                        AdjustPopupPosition();
                        _deviceMngPop.Show();
                        ((Gui.ASM300AP.MasterWindow)System.Windows.Application.Current.MainWindow)?.ActivateEdgeWaitWindow();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged, at Debug level, and the selection change
                // proceeds.
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "ex=" + ex.ToString());
            }
        }

        #region TabItem・SelectChange
        /// <summary>
        /// タブ選択のハンドライベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabItem_Selected(object sender, RoutedEventArgs e)
        {
            // Builds the selected tab's page. Each visit creates a new part, so nothing entered on
            // a page survives leaving and returning to that tab.
            TabItem me = sender as TabItem;
            if (me == null)
            {
                // Ignores events whose sender is not a TabItem; BackEquipmentSetting calls this
                // with a null argument, which is never read.
                return;
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "me.Name=" + me.Name);


            //タブが外れる際のポップアップ消去
            if (me.Name != DeviceMngTabItem.Name)
            {
                _deviceMngPop.Hide();
            }


            //選択された項目に応じた処理
            if (me.Name == SystemTabItem.Name)
            {
                //システムタブ
                me.Content = new SystemSettingPart();
                // The cast reference is kept so the close, tab-change and settings-change code can
                // query pending edits on this page.
                _SystemSettingPart = (SystemSettingPart)me.Content;
            }
            else if (me.Name == DeviceMngTabItem.Name)
            {
                //デバイス管理
                me.Dispatcher.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        this.DevicePopup_Open();
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }), DispatcherPriority.Loaded);

            }
            else if (me.Name == UserMngTabItem.Name)
            {
                //ユーザ管理
                me.Content = new UserSettingPart();
            }
            else if (me.Name == GroupTabItem.Name)
            {
                // The group page receives the hosting window as a MasterWindow; if the host is
                // some other window type, the "as" cast passes null.
                MasterWindow window = Window.GetWindow(this) as MasterWindow;
                me.Content = new GroupSettingPart(window);
            }
            else if (me.Name == FolderTabItem.Name)
            {
                //フォルダ
                me.Content = new FolderSettingPart();
            }
            else if (me.Name == SequenceTabItem.Name)
            {
                //シーケンス
                me.Content = new SequenceSettingPart();
            }
            else if (me.Name == DefaultScreenTabItem.Name)
            {
                //モニタ
                me.Content = new MonitorSettingPart();
            }
            else if (me.Name == MapTabItem.Name)
            {
                //マップ
                me.Content = new MapSettingPart();
            }
            else if (me.Name == FaceSearchTabItem.Name)
            {
                //顔照合タブ
                me.Content = new FaceMatchingPart();
            }
            else if (me.Name == AiCameraTabItem.Name)
            {
                //AIカメラ
                me.Content = new AICameraSettingPart();
            }
            else if (me.Name == EventTabItem.Name)
            {
                //イベントタブ
                me.Content = new EventSettingsPart();
            }
            else if (me.Name == CommTabItem.Name)
            {
                //通信
                me.Content = new CommunicationSettingPart();
            }
            else if (me.Name == ControllerTabItem.Name)
            {
                //コントローラ
                me.Content = new ControllerSettingPart();
                // Kept so ItemSettingsChanged can refresh the controller page; TabItem_Unselected
                // clears it again.
                _controllerSettingPart = (ControllerSettingPart)me.Content;
            }
            else if (me.Name == ExternalConnectionItem.Name)
            {
                //外部連携
                me.Content = new ExternalConnectionSettingPart();
            }
            else if (me.Name == MaintenanceTabItem.Name)
            {
                //メンテナンス
                me.Content = new MaintenanceSettingPart();
                // Kept for ItemSettingsChanged; unlike the controller reference, it is not cleared
                // when the tab is left.
                _MaintenanceSettingPart = (MaintenanceSettingPart)me.Content;
            }
            else if (me.Name == RegistrationofLicenseTabItem.Name)
            {
                //認可
                me.Content = new LicenceRegisterPart();
            }
            else if (me.Name == PluginLicenseTabItem.Name)
            {
                //プラグインライセンス
                me.Content = new PluginRegisterPart();
                ((PluginRegisterPart)me.Content).Install.ChangeScreen += SettingContent_ChangeScreen;
                ((PluginRegisterPart)me.Content).Install.ClosePluginMonitor += SettingContent_ClosePluginMonitor;
            }
            else if (AddOnManager.Instance.Name != null)
            {
                foreach (string name in AddOnManager.Instance.Name)
                {
                    // Name, Dll and SDKVersion are parallel lists indexed by IndexOf(name), so a
                    // duplicated name always resolves to its first entry.
                    if (me.Name == name)
                    {
                        // A plugin page that is already built is left as it is, so an open plugin
                        // keeps its state while the tab is reselected.
                        if (me.Content != null)
                        {
                            break;
                        }
                        // SDK version 1: loads the plugin assembly from its recorded path and
                        // instantiates the first public, concrete class that implements an
                        // interface named IASM300SettingPlugin.
                        if (AddOnManager.Instance.SDKVersion[AddOnManager.Instance.Name.IndexOf(name)] == 1)
                        {
                            //SDKVer1
                            Assembly asm = System.Reflection.Assembly.LoadFrom(AddOnManager.Instance.Dll[AddOnManager.Instance.Name.IndexOf(name)]);
                            dynamic obj = null;
                            foreach (Type t in asm.GetTypes())
                            {
                                if (t.IsClass && t.IsPublic && !t.IsAbstract)
                                {
                                    Type[] ifs = t.GetInterfaces();
                                    // The interface is matched by simple name only, so the
                                    // namespace and the defining assembly are not checked.
                                    Type IASM300SettingPlugin = ifs.FirstOrDefault(_t => _t.Name == "IASM300SettingPlugin");
                                    if (IASM300SettingPlugin != null)
                                    {
                                        // Activator.CreateInstance requires a public parameterless
                                        // constructor on the found class.
                                        obj = Activator.CreateInstance(t);
                                        break;
                                    }
                                }
                            }

                            // If no class qualifies, the tab stays empty; otherwise newWindow is
                            // resolved at run time through dynamic dispatch and its result becomes
                            // the page.
                            if (obj != null)
                            {
                                me.Content = obj.newWindow();
                            }
                            break;
                        }
                        else
                        {
                            //SDKver2
                            me.Content = new PluginSettingPart(AddOnManager.Instance.Name[AddOnManager.Instance.Name.IndexOf(name)],
                                                             AddOnManager.Instance.Dll[AddOnManager.Instance.Name.IndexOf(name)],
                                                             AddOnManager.Instance.SDKVersion[AddOnManager.Instance.Name.IndexOf(name)]);

                            // Focus goes to the tab after its plugin page is attached.
                            me.Focus();
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// ライセンス画面1にてトライアル認可画面説明ボタン押下処理。
        /// </summary>
        /// <param name="cla"></param>
        private void SettingContent_ChangeScreen(object sender, PluginRegisterInnerInstall.ChangeScreenArgs cla)
        {
            // Changing the selection raises the Unselected and Selected handlers, so the license
            // page is rebuilt and the plugin registration page is discarded.
            SettingTab.SelectedItem = RegistrationofLicenseTabItem;
        }
        /// <summary>
        /// ライセンス画面3にて起動ボタン押下処理。
        /// </summary>
        /// <param name="cla"></param>
        private void SettingContent_ClosePluginMonitor(object sender, PluginRegisterInnerInstall.ClosePluginMonitorArgs cla)
        {
            ((MasterWindow)Application.Current.MainWindow).ClosePluginMonitor(cla.Name);
        }
        /// <summary>
        /// タブ外れるのハンドライベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabItem_Unselected(object sender, RoutedEventArgs e)
        {
            // Drops a page when its tab is left so it can be rebuilt fresh on the next selection.
            TabItem me = sender as TabItem;
            if (me == null)
            {
                return;
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "me.Name=" + me.Name);

            // Unselected is a bubbling routed event, so it can also arrive from a selector item
            // inside the page while this tab is still selected. The content is cleared only when
            // the tab itself is no longer selected.
            if (me.IsSelected == false)
            {
                me.Content = null;
            }

            //外れる際の項目に応じた処理
            if (me.Name == ControllerTabItem.Name)
            {
                //制御設定
                _controllerSettingPart = null;
            }

        }
        #endregion TabItem・SelectChange

        #region DeviceMng
        /// <summary>
        /// 簡単設定ボタンクリック時のハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EasySettingBtn_Click(object sender, RoutedEventArgs e)
        {
            // The easy setup needs explicit confirmation first; Cancel leaves the popup open and
            // the tab unchanged.
            ASMMessageBox dialog = new ASMMessageBox(SettingResource.DEVICE_MANAGER_POPUP_0001_0001, String.Empty,
                                        MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK, Window.GetWindow(this), false);

            dialog.ShowDialog();

            if (dialog.Result == MessageBoxResult.OK)
            {
                // The popup is hidden before the tab content is replaced, and device detection
                // starts only after the easy-setup part exists.
                _deviceMngPop.Hide();

                //かんたん設定return用、戻るボタンで返す先を指定し、DeviceMngEasySettingを作成する。
                DeviceMngTabItem.Content = new DeviceMngEasySetting(Window.GetWindow(this), DelegateBackEquipmentSetting, DelegateFinishEquipmentSetting);

                //探索開始は、MEsを生成後実施する。
                ((DeviceMngEasySetting)(DeviceMngTabItem.Content)).startDeviceDetection();
            }
        }

        /// <summary>
        /// 通常設定ボタンクリック時のハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NormalSettingBtn_Click(object sender, RoutedEventArgs e)
        {
            // With the setup part in the tab, ItemTabSelectedChange no longer reshows the popup
            // because the content is non-null.
            _deviceMngPop.Hide();

            //通常設定return用の引数、戻る先を指定する。
            DeviceMngTabItem.Content = new DeviceMngAdvancedSetting(Window.GetWindow(this), DelegateBackEquipmentSetting, DelegateFinishEquipmentSetting);

            ((DeviceMngAdvancedSetting)(DeviceMngTabItem.Content)).SetRegisteredDevice();
        }

        /// <summary>
        /// セットアップ設定ボタンクリック時のハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetupSettingBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as normal setup: hide the popup, fill the tab with a part that holds
            // the back and finish callbacks, then load the registered devices.
            _deviceMngPop.Hide();

            //セットアップ設定return用、戻るボタンで返す先を指定し、DeviceMngSetupSettingを作成する。
            DeviceMngTabItem.Content = new DeviceMngSetupSetting(Window.GetWindow(this), DelegateBackEquipmentSetting, DelegateFinishEquipmentSetting);
            ((DeviceMngSetupSetting)(DeviceMngTabItem.Content)).SetRegisteredDevice();
        }

        /// <summary>
        /// ExDevice管理ボタンクリック時のハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnecteddeviceBtn_Click(object sender, RoutedEventArgs e)
        {
            // The external-device part gets no back or finish callbacks, so leaving it depends on
            // another tab selection emptying the content.
            DeviceMngTabItem.Content = new DeviceMngExDeviceSetting(Window.GetWindow(this));
            _deviceMngPop.Hide();
        }

        /// <summary>
        /// デバイス管理ポップアップを開く
        /// </summary>
        private void DevicePopup_Open()
        {
            // Positions and then shows the popup, then asks the main window to activate its edge
            // wait window so that window stays in front.
            AdjustPopupPosition();
            _deviceMngPop.Show();
            ((Gui.ASM300AP.MasterWindow)System.Windows.Application.Current.MainWindow)?.ActivateEdgeWaitWindow();
        }

        /// <summary>
        /// ポップアップの位置調整
        /// </summary>
        private void AdjustPopupPosition()
        {
            // Sizes and places the popup in device-independent units from the main window's scale
            // and the monitor DPI.
            Window window = Window.GetWindow(this);
            // The window's DataContext must be an AsmWindowViewModel; otherwise viewModel is null
            // and the size lines below throw.
            var viewModel = window.DataContext as AsmWindowViewModel;
            var winInteropHelper = new System.Windows.Interop.WindowInteropHelper(Window.GetWindow(this));
            var graphics = System.Drawing.Graphics.FromHwnd(winInteropHelper.Handle);
            // DPI 96 counts as scale 1, so a 144 DPI screen gives 1.5.
            double systemScale = graphics.DpiY / 96.0;
            // The popup's base size of 900 by 500 follows the view model's scale; with ScaleX 1.2
            // the width becomes 1080.
            _deviceMngPop.Width = 900 * viewModel.ScaleX;
            _deviceMngPop.Height = 500 * viewModel.ScaleY;
            // PointToScreen returns device pixels, so the following lines divide by the system
            // scale to get the window coordinates WPF expects.
            Point point = DeviceMngTabItem.PointToScreen(new Point(0, 0));
            _deviceMngPop.Top = (point.Y / systemScale);
            // Places the popup just right of the tab. For example, a tab at X 300 px on a 1.5
            // scale screen gives 200; adding ActualWidth 150 times ScaleX 1.2 (180) puts Left at
            // 380.
            _deviceMngPop.Left = (point.X / systemScale) + (DeviceMngTabItem.ActualWidth * viewModel.ScaleX);
            // Owning the popup keeps it above the main window and lets it minimize and close with
            // that window.
            _deviceMngPop.Owner = window;
            // The popup binds against the same view model as the main window.
            _deviceMngPop.DataContext = window.DataContext;
        }

        /// <summary>
        /// 戻る手順
        /// </summary>
        private void BackEquipmentSetting()
        {
            // Emptying the content first makes TabItem_Selected treat the device tab as fresh and
            // queue the popup again.
            DeviceMngTabItem.Content = null;
            TabItem_Selected(DeviceMngTabItem, null);
        }

        //各MEs完了手順
        private void FinishedEquipmentSetting()
        {
            // Notifies other listeners that device settings changed and marks the data as
            // unsynchronized, so an HSMode close will offer the master save.
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Device);
            MasterWindow._dbUnsyncFlg = true;
        }

        #endregion

        #region plugin.PluginADD
        private void PluginADD()
        {
            // Walks AddOnManager's parallel lists by index, so Name, NoSettings and DisplayName
            // must all have the same length and order.
            for (int i = 0; i < AddOnManager.Instance.Name.Count; i++)
            {
                // 先にタブアイテムを動的に作る
                if (!AddOnManager.Instance.isSubPlugin(AddOnManager.Instance.Name[i]) &&
                    !AddOnManager.Instance.NoSettings[i])
                {
                    // ベンダーが「PIPS」以外、またはライセンス対象のプラグインのみ設定タブに表示する。
                    if ("PIPS" != AddOnManager.Instance.GetVendor(AddOnManager.Instance.Name[i])
                                    || ConstantManager.PluginList.Contains(AddOnManager.Instance.Name[i]))
                    {
                        // The header is a TextBlock object because TabItem_Changing compares the
                        // clicked element against this exact Header instance.
                        TabItem newTabItem = new TabItem();
                        TextBlock headerTextBlock = new TextBlock();
                        headerTextBlock.Text = AddOnManager.Instance.DisplayName[i];
                        headerTextBlock.FontSize = 16;
                        headerTextBlock.FontWeight = FontWeights.Bold;
                        newTabItem.Header = headerTextBlock;
                        newTabItem.Content = null;
                        // The tab name is set to the plugin name; TabItem_Selected and
                        // TabItem_Changing find the plugin's list index by this match.
                        newTabItem.Name = AddOnManager.Instance.Name[i];
                        // Routed handlers are added in code because these tabs do not exist in
                        // XAML.
                        newTabItem.AddHandler(Selector.SelectedEvent, new RoutedEventHandler(TabItem_Selected));
                        newTabItem.AddHandler(Selector.UnselectedEvent, new RoutedEventHandler(TabItem_Unselected));
                        newTabItem.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(TabItem_Changing);

                        // Plugin tabs are appended after all tabs declared in XAML.
                        SettingTab.Items.Add(newTabItem);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// タブ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabItem_Changing(object sender, MouseButtonEventArgs e)
        {
            // PreviewMouseLeftButtonDown also fires for clicks inside the page, so the checks
            // below go on only when the click hit this tab's header TextBlock, or a TabItem
            // carrying the same Header object. Any other source returns at once.
            TabItem me = sender as TabItem;
            {
                TabItem temp = e.Source as TabItem;
                if (temp != null)
                {
                    if (me.Header != temp.Header)
                    {
                        return;
                    }
                }
                else
                {
                    TextBlock temp2 = e.Source as TextBlock;
                    if (temp2 != null)
                    {
                        if (me.Header != temp2)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "me.Name=" + me.Name);

            // Before switching away, unsaved system settings are guarded; clicking the tab that
            // hosts the system page does nothing.
            if (_SystemSettingPart != null)
            {
                //同画面なら何もしない
                if (me == _SystemSettingPart.Parent)
                {
                    return;
                }

                // With pending changes, OK discards them and selects the clicked tab. Cancel marks
                // the mouse event handled, which stops the tab control from changing the
                // selection.
                if (_SystemSettingPart.SettingUpdateCheck())
                {
                    Window parentWindow = Window.GetWindow(this);
                    ASMMessageBox dialog = new ASMMessageBox(SettingResource.USER_SETTING_PART_0008,
                        SettingResource.USER_SETTING_PART_0007, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK, parentWindow, false);
                    dialog.ShowDialog();
                    if (dialog.Result == MessageBoxResult.OK)
                    {
                        _SystemSettingPart.SettingUpdateCheckClear();
                        me.IsSelected = true;
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }

            // For each tab that holds an open plugin page other than the clicked one, the plugin
            // is asked before switching; each break leaves only the inner loop, so the remaining
            // tabs are still checked.
            if (AddOnManager.Instance.Name?.Count > 0)
            {
                //addonタブアイテムの表示中に他タブアイテムを開くと削除される事へのガードルーチン
                foreach (TabItem parentTab in SettingTab.Items)
                {
                    for (int i = 0; i < AddOnManager.Instance.Name.Count; i++)
                    {
                        if (me.Name == AddOnManager.Instance.Name[i])
                        {
                            continue;
                        }
                        if (parentTab.Name == AddOnManager.Instance.Name[i] && parentTab.Content != null)
                        {
                            if (AddOnManager.Instance.SDKVersion[i] == 1)
                            {
                                // For SDK version 1 pages, a true result from checkEditing ends
                                // this check with no prompt; otherwise a confirmation is shown and
                                // only OK selects the clicked tab.
                                if (((ASM300PluginSDK.IASM300SettingPlugin)parentTab.Content).checkEditing())
                                {
                                    break;
                                }
                                Window parentWindow = Window.GetWindow(this);
                                ASMMessageBox dialog = new ASMMessageBox(SettingResource.USER_SETTING_PART_0008,
                                    SettingResource.USER_SETTING_PART_0007, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK, parentWindow, false);
                                dialog.ShowDialog();
                                if (dialog.Result != MessageBoxResult.OK)
                                {
                                    break;
                                }
                                me.IsSelected = true;
                                break;
                            }
                            else
                            {
                                // For other versions, PluginSettingClose returns 1 only after the
                                // user confirmed and the plugin was closed; 0 or -1 leaves the
                                // selection as it is.
                                if (this.PluginSettingClose(true) <= 0)
                                {
                                    break;
                                }

                                me.IsSelected = true;
                                break;
                            }
                        }
                    }
                }
            }
        }


        #region SettingImport_Button_Click

        /// <summary>
        /// 設定画面の更新確認
        /// 更新が有れば確認メッセージを表示し、その結果を返す。
        /// </summary>
        /// <returns></returns>
        private MessageBoxResult UpdateCheckMessage()
        {
            // OK means "proceed" both when no system page exists and when it reports no pending
            // change; only an actual dialog can return Cancel.
            MessageBoxResult dialogResult = MessageBoxResult.OK;
            if (_SystemSettingPart != null)
            {
                if (_SystemSettingPart.SettingUpdateCheck())
                {
                    Window parentWindow = Window.GetWindow(this);
                    ASMMessageBox dialog = new ASMMessageBox(SettingResource.USER_SETTING_PART_0008,
                        SettingResource.USER_SETTING_PART_0007, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK, parentWindow, false);
                    dialog.ShowDialog();
                    dialogResult = dialog.Result;
                }
            }
            return dialogResult;
        }

        private MessageBoxResult MasterUpdateCheckMessage()
        {
            // Unlike UpdateCheckMessage, this asks Yes or No whenever the system page exists,
            // without checking for changes; with no page it returns OK, which callers treat like
            // No.
            MessageBoxResult dialogResult = MessageBoxResult.OK;
            if (_SystemSettingPart != null)
            {
                Window parentWindow = Window.GetWindow(this);
                ASMMessageBox dialog = new ASMMessageBox(SettingResource.USER_SETTING_PART_0009,
                    SettingResource.USER_SETTING_PART_0007, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.OK, parentWindow, false);
                dialog.ShowDialog();
                dialogResult = dialog.Result;
            }
            return dialogResult;
        }

        private ASMFreeMessageBox.FreeMessageBoxResult UpdateCheckFreeMessage()
        {
            // Three labeled buttons with Button3 as the default; None is returned when no system
            // page exists.
            ASMFreeMessageBox.FreeMessageBoxResult dialogResult = FreeMessageBoxResult.None;
            if (_SystemSettingPart != null)
            {
                Window parentWindow = Window.GetWindow(this);
                ASMFreeMessageBox dialog = new
                    ASMFreeMessageBox(
                    SettingResource.USER_SETTING_PART_0010,
                    MainAPResource.MF_MSG_CONFIRMATION_TITLE,
                    SettingResource.USER_SETTING_PART_0011,
                    SettingResource.USER_SETTING_PART_0012,
                    SettingResource.USER_SETTING_PART_0013,
                    MessageBoxImage.Question,
                    FreeMessageBoxResult.Button3
                );
                dialog.ShowDialog();
                dialogResult = dialog.Result;
            }

            return dialogResult;
        }


        /// <summary>
        /// タブ表示状態にあるプラグインを終了をする
        /// </summary>
        /// <returns>プラグイン終了状況</returns>
        /// 0：確認不要、1：確認して終了、-1：終了を取り消し
        private int PluginSettingClose(bool confirm = true)
        {
            // Returns 0 when no tab holds a PluginSettingPart. Only the first such tab is
            // examined.
            int retVal = 0;
            foreach (TabItem parentTab in SettingTab.Items)
            {
                if (parentTab.Content is Parts.SettingsParts.PluginSettingPart)
                {
                    // Close is called with the inverse of confirm. With confirm false it is a
                    // forced close, and if it succeeds the result stays 0; if it returns false,
                    // the user is prompted.
                    if (((Parts.SettingsParts.PluginSettingPart)parentTab.Content).Close(!confirm))
                    {
                        break;
                    }
                    Window parentWindow = Window.GetWindow(this);
                    ASMMessageBox dialog = new ASMMessageBox(SettingResource.USER_SETTING_PART_0008,
                        SettingResource.USER_SETTING_PART_0007, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK, parentWindow, false);
                    dialog.ShowDialog();

                    // OK forces the plugin closed and returns 1; Cancel returns -1, which makes
                    // ItemTabClosing refuse the close and TabItem_Changing keep the selection.
                    if (dialog.Result == MessageBoxResult.OK)
                    {
                        ((Parts.SettingsParts.PluginSettingPart)parentTab.Content).Close(true);
                        retVal = 1;
                        break;
                    }
                    else
                    {
                        retVal = -1;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Masterと同期の保存
        /// </summary>
        private async void masterSave()
        {
            // The method info is used only to build log source names.
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            UserDataModel userData = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);
            // Non-admin users cannot save; the sync error flag is set so the maintenance tab shows
            // its warning style.
            if (userData.AdminFlag == 0)
            {
                //アクセス権限なし
                MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0008
                                , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0006
                                , System.Windows.MessageBoxButton.OK
                                , MessageBoxImage.Asterisk);
                MasterWindow._dbsyncErr = true;
                return;
            }

            //初期化
            string strSaveFolder = ConstantManager.Instance.GetAsString("CSVFilePath");
            // The names are joined by plain concatenation, so the CSVFilePath setting must end
            // with a directory separator for the files to land inside that folder.
            string strMaster = strSaveFolder + "masterDB.bak";
            string strMaster_Old = strSaveFolder + "masterDB_old.bak";
            string strCheck = strSaveFolder + "exclusion.dat";
            // The dump is written to the local temp folder first and moved next to the master file
            // only after a successful run.
            string strTmpFile = System.IO.Path.GetTempPath() + "mastersaveDBTmp.bak";

            // Stays empty if no interface qualifies, in which case an empty line is what gets
            // written to the lock file.
            string macAddress = string.Empty;

            try
            {
                APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Trace, "call GetAllNetworkInterfaces");

                // ネットワークインターフェイスの物理アドレスを取得し、
                // 有効かつ物理アドレスが取得できたインターフェイスを使用する。
                foreach (NetworkInterface netWork in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (netWork.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }
                    if (netWork.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                    {
                        continue;
                    }
                    macAddress = netWork.GetPhysicalAddress().ToString();
                    if (macAddress.Length == 12)
                    {
                        break;
                    }
                    APLog.Print(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Trace, "continue: " + netWork.Name + ":" + netWork.Description);
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));
            }

            // 初期化
            _progress = new ProgressSetting();
            // 現在のウインドウを取得
            Window parentWindow = Window.GetWindow(this);
            // 処理
            _progress.ShowProgressBar(parentWindow, SettingMessageResource.MNT_CTL_MNG_PROG_SAVE, new ProgressSetting.DelegateCanceled(MasterSaveCancel));



            //除外ロック用ファイルの作成、読み込み
            StreamWriter sw = null;
            StreamReader sr = null;
            FileStream fs = null;
            int chr = -1;
            string line = string.Empty;

            try
            {
                // OpenOrCreate makes a missing lock file empty; this constructor shares the file
                // for reading only while it is open.
                fs = new FileStream(strCheck, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            catch (IOException ex)
            {
                APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));

                _progress.CloseProgressBar();
                // The HResult is cast to uint to compare against 0x8007xxxx values. Codes whose
                // low part lies in 53–60 or 64–71 get the dedicated message; any other IOException
                // gets the generic save error.
                var hr = (uint)ex.HResult;
                // ネットワーク関連のエラー
                if ((0X80070000 + 53 <= hr && hr <= 0X80070000 + 60) || (0X80070000 + 64 <= hr && hr <= 0X80070000 + 71))
                {
                    dispProcErrorMessageAny(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0016, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0014, 1);
                    return;
                }

                dispProcErrorMessage(1);

                return;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));
                _progress.CloseProgressBar();
                dispProcErrorMessage(1);
                return;
            }

            try
            {
                // The reader shares the stream, so closing either one releases the file.
                sr = new StreamReader(fs);
            }
            catch (Exception ex)
            {
                APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));
                _progress.CloseProgressBar();
                fs.Close();
                fs.Dispose();
                fs = null;
                dispProcErrorMessage(1);
                return;
            }

            try
            {
                // Peek returning -1 means the file is empty, which counts as no lock held.
                chr = sr.Peek();

                //他端末による書き込みから１時間以上経過している場合、ロックファイルを作り直す。
                if (chr != -1)
                {
                    // Only the first line is read; it holds the address of the machine that wrote
                    // the lock.
                    line = sr.ReadLine();

                    // The lock belongs to another terminal when its first line differs from this
                    // machine's address. Such a lock is honoured until its last write time is at
                    // least one hour old. For example, a lock written 59 minutes ago is kept, and
                    // the save stops without rewriting the file. A lock written 61 minutes ago
                    // is deleted and recreated empty.
                    if (macAddress != line)
                    {
                        // Age is measured with local times on both sides, from the file's last
                        // write to now.
                        DateTime chkDate = File.GetLastWriteTime(strCheck);
                        TimeSpan chkSpan = System.DateTime.Now.Subtract(chkDate);
                        if (chkSpan.TotalHours >= 1)
                        {
                            try
                            {
                                sr.Close();
                                sr.Dispose();
                                sr = null;
                                fs.Close();
                                fs.Dispose();
                                fs = null;
                                File.Delete(strCheck);
                                // The recreated file is empty, so setting chr to -1 makes the code
                                // below write this machine's address into it.
                                fs = new FileStream(strCheck, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                sr = new StreamReader(fs);
                                chr = -1;
                            }
                            catch (Exception)
                            {
                                if (fs != null)
                                {
                                    fs.Close();
                                    fs.Dispose();
                                    fs = null;
                                }
                                _progress.CloseProgressBar();
                                dispProcErrorMessage(1);
                                return;
                            }
                        }
                        else
                        {
                            // A recent foreign lock stops the save; both streams are released
                            // before the message so the other machine can keep using the file.
                            sr.Close();
                            sr.Dispose();
                            sr = null;
                            fs.Close();
                            fs.Dispose();
                            fs = null;
                            _progress.CloseProgressBar();
                            dispProcErrorMessageAny(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0015, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0014, 1);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));
                _progress.CloseProgressBar();
                dispProcErrorMessage(1);
                sr.Close();
                sr.Dispose();
                sr = null;
                fs.Close();
                fs.Dispose();
                fs = null;
                return;
            }

            // The address is written only into an empty or recreated file; a lock that already
            // holds this machine's address is reused without being rewritten.
            if (chr == -1)
            {
                try
                {
                    // Writing starts at the current stream position, which is 0 for an empty or
                    // freshly created file.
                    sw = new StreamWriter(fs);
                }
                catch (Exception)
                {
                    _progress.CloseProgressBar();
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                    dispProcErrorMessage(1);
                    return;
                }

                try
                {
                    sw.WriteLine(macAddress);
                }
                catch (Exception ex)
                {
                    APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));
                    _progress.CloseProgressBar();
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                    dispProcErrorMessage(1);
                    return;
                }

                sw.Close();
                sw.Dispose();
                sw = null;
            }

            sr.Close();
            sr.Dispose();
            sr = null;
            fs.Close();
            fs.Dispose();
            fs = null;

            //バックアップファイルを作成

            if (File.Exists(strMaster))
            {
                if (File.Exists(strMaster_Old))
                {
                    try
                    {
                        File.Delete(strMaster_Old);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));
                        _progress.CloseProgressBar();
                        dispProcErrorMessage(1);
                        return;
                    }
                }
                try
                {
                    File.Copy(strMaster, strMaster_Old);
                }
                catch (Exception ex)
                {
                    APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Error, string.Format("ex={0}", ex));
                    _progress.CloseProgressBar();
                    dispProcErrorMessage(1);
                    return;
                }
            }
            // Progress and completion handlers are attached before RunWork so no notification is
            // missed; the same temp path goes to both the maintenance and check objects.
            using (_wpd = new WorkProgressDialog())
            {
                this.Cursor = Cursors.Wait;
                _wpd.ProgressChanged += _wpd_ProgressChangedSave;
                _wpd.RunWorkerCompleted += _wpd_RunWorkerCompleted;

                _maintenance?.SetSaveFilePath(strTmpFile);

                _check?.SaveMasterDBData(strTmpFile, _wpd);

                // Waits for the shared database-access semaphore, which _wpd_RunWorkerCompleted
                // releases. Input to the window is blocked and the saving flag is raised until
                // then.
                await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
                Window.GetWindow(this).IsHitTestVisible = false;
                MasterWindow._masterSaving = true;
                _wpd.RunWork();
            }
            // The wait cursor set at the start of the block is restored once RunWork returns and
            // the dialog is disposed.
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 処理失敗メッセージ表示。
        /// </summary>
        /// <param name="mode">1:保存処理,2:起動処理</param>
        private void dispProcErrorMessage(int mode)
        {
            // Mode 1 marks a failed save: it sets the sync error flag and logs a save error. Any
            // other mode logs a load error only; every call in this class passes 1.
            MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0013
                            , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0014
                            , System.Windows.MessageBoxButton.OK
                            , MessageBoxImage.Exclamation);
            if (mode == 1)
            {
                MasterWindow._dbsyncErr = true;
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_MASTER_SAVE_ERR", 0, 0, 0);
            }
            else
            {
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_MASTER_LOAD_ERR", 0, 0, 0);
            }
        }

        /// <summary>
        /// 処理失敗メッセージ表示(可変メッセージ)
        /// </summary>
        /// <param name="mode">1:保存処理,2:起動処理</param>
        private void dispProcErrorMessageAny(string msg, string title, int mode)
        {
            // Same as dispProcErrorMessage but with caller-chosen text, used for network errors
            // and for a lock held by another machine.
            MessageBox.Show(msg
                            , title
                            , System.Windows.MessageBoxButton.OK
                            , MessageBoxImage.Exclamation);
            if (mode == 1)
            {
                MasterWindow._dbsyncErr = true;
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_MASTER_SAVE_ERR", 0, 0, 0);
            }
            else
            {
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_MASTER_LOAD_ERR", 0, 0, 0);
            }
        }

        #endregion //SettingImport_Button_Click


        #region イベントハンドラ
        private void MasterSaveCancel()
        {
            // Cancels the remote database save first and then the worker, so the completion
            // handler sees a cancelled run.
            SMRemoteObjectManager.Instance.DBMaintenance.SaveDBDataCancel();
            _wpd.cancel();
        }

        /// <summary>
        /// 状態変更が呼ばれたときの処理。(保存処理用。)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">進捗割合。</param>
        private void _wpd_ProgressChangedSave(object sender, ProgressChangedEventArgs e)
        {
            //進捗割合の更新
            if (_progress != null)
            {
                // At 50 percent, when the check result is 0, the local database save runs and its
                // progress is polled every 100 ms until it reaches 100, on whichever thread raises
                // this event. The service restart below runs whatever the result.
                int data = e.ProgressPercentage;
                switch (data)
                {
                    case 50:    // DB保存処理
                                // DBサーバ停止->DB保存
                        if (_check.Result == 0)
                        {
                            _maintenance.SaveDBDataLocal();
                            while (true)
                            {
                                _progress.ProgressChange(_maintenance.Progress);
                                if (_maintenance.Progress == 100)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                        // サービス再開
                        _check.FinishProcess(_check.Result);
                        break;
                    default:
                        // Any other percentage is passed straight to the progress window.
                        _progress.ProgressChange(data);
                        break;
                }
            }
        }

        /// <summary>
        /// 処理が完了したことを通知する。
        /// </summary>
        /// <param name="sender">WorkProgressDialogクラス。</param>
        /// <param name="e">キャンセルが実行されたか。</param>
        private void _wpd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            bool bError = false;

            // After a failed check, the service manager reboot is tried up to five times, one
            // second apart, stopping at the first call that does not throw; the restart check
            // follows either way.
            if (_check.Result != (int)StatusCheck.CheckResult.Successe)
            {
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        ASDBRemoteObjectWrapper.ASMServiceManagerReboot();
                        break;
                    }
                    catch (Exception)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                _check.CheckRestartASMServiceManager();
            }

            //処理中ウィンドウを閉じる
            _progress.CloseProgressBar();

            //保存・起動・起動不可用処理
            if (!(e.Cancelled))
            {
                // Only a completed, successful run moves files. A cancelled run skips straight to
                // releasing the semaphore and the window.
                if (_check.Result == (int)StatusCheck.CheckResult.Successe)
                {
                    string folderPath = ConstantManager.Instance.GetAsString("CSVFilePath");
                    string strMaster = folderPath + "masterDB.bak";
                    string strMaster_New = folderPath + "masterDB.tmp";
                    string strCheck = folderPath + "exclusion.dat";
                    string strTmpFile = System.IO.Path.GetTempPath() + "mastersaveDBTmp.bak";

                    // ファイル処理
                    try
                    {
                        // The temp dump is first moved into the master folder under a .tmp name
                        // and only then renamed over the backup, because File.Move throws when the
                        // target already exists.
                        if (File.Exists(strMaster_New))
                        {
                            File.Delete(strMaster_New);
                        }
                        File.Move(strTmpFile, strMaster_New);
                        if (File.Exists(strMaster))
                        {
                            File.Delete(strMaster);
                        }
                        File.Move(strMaster_New, strMaster);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, " _wpd_RunWorkerCompleted:1" + ex.ToString());
                        dispProcErrorMessage(1);
                        bError = true;
                    }

                    if (bError == false)
                    {
                        //ロックファイルの削除
                        if (File.Exists(strCheck))
                        {
                            StreamReader sr = null;
                            string macAddress = string.Empty;
                            string macAddress2 = string.Empty;

                            try
                            {
                                APLog.PrintEx(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Trace, "call GetAllNetworkInterfaces");

                                // ネットワークインターフェイスの物理アドレスを取得し、
                                // 有効かつ物理アドレスが取得できたインターフェイスを使用する。
                                foreach (NetworkInterface netWork in NetworkInterface.GetAllNetworkInterfaces())
                                {
                                    if (netWork.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                                    {
                                        continue;
                                    }
                                    if (netWork.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                                    {
                                        continue;
                                    }
                                    macAddress = netWork.GetPhysicalAddress().ToString();

                                    if (macAddress.Length == 12)
                                    {
                                        break;
                                    }
                                    APLog.Print(methodInfo.ReflectedType.Name + "." + methodInfo.Name, APLog.LogLevel.Trace, "continue: " + netWork.Name + ":" + netWork.Description);
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Error, " _wpd_RunWorkerCompleted:1" + ex.ToString());
                                dispProcErrorMessage(1);
                                bError = true;
                            }

                            try
                            {
                                sr = new StreamReader(strCheck);
                                macAddress2 = sr.ReadLine(); //コレで1行目読まれる
                                sr.Close();
                                sr.Dispose();
                                sr = null;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Error, " _wpd_RunWorkerCompleted:2" + ex.ToString());
                                dispProcErrorMessage(1);
                                bError = true;
                            }
                            finally
                            {
                                if (sr != null)
                                {
                                    sr.Close();
                                    sr.Dispose();
                                    sr = null;
                                }
                            }

                            try
                            {
                                // If the address lookup failed, macAddress is still empty and
                                // matches only a lock whose first line is empty.
                                if (macAddress == macAddress2)
                                {
                                    File.Delete(strCheck);
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Error, " _wpd_RunWorkerCompleted:4" + ex.ToString());
                                dispProcErrorMessage(1);
                                bError = true;
                            }

                        }
                    }

                    // Success is reported only when every file step passed, and it clears the sync
                    // error flag.
                    if (bError == false)
                    {
                        MessageBox.Show(SettingMessageResource.MNT_MSG_TEXT_RESULT_OK
                                        , SettingMessageResource.MNT_MSG_CAPTION_RESULT_OK
                                        , System.Windows.MessageBoxButton.OK
                                        , MessageBoxImage.Asterisk);
                        MasterWindow._dbsyncErr = false;
                    }
                }
                else
                {
                    // Each known failure code has its own message; any other code shows none, and
                    // in every case the event and remote object connections are re-established.
                    switch (_check.Result)
                    {
                        case (int)StatusCheck.CheckResult.ErrorGeneral:
                            MessageBox.Show(SettingMessageResource.MNT_MSG_TEXT_RESULT_NG
                                            , SettingMessageResource.MNT_MSG_CAPTION_RESULT_NG
                                            , System.Windows.MessageBoxButton.OK
                                            , MessageBoxImage.Exclamation);
                            break;
                        case (int)StatusCheck.CheckResult.ErrorServiceStop:
                            MessageBox.Show(SettingMessageResource.MNT_CTL_RESULT_SERVICE_STOP_NG
                                            , SettingMessageResource.MNT_MSG_CAPTION_SETTING_DATA
                                            , System.Windows.MessageBoxButton.OK
                                            , MessageBoxImage.Exclamation);
                            break;
                        case (int)StatusCheck.CheckResult.ErrorServiceStart:
                            MessageBox.Show(SettingMessageResource.MNT_CTL_RESULT_SERVICE_START_NG
                                            , SettingMessageResource.MNT_MSG_CAPTION_SETTING_DATA
                                            , System.Windows.MessageBoxButton.OK
                                            , MessageBoxImage.Exclamation);
                            break;
                        case (int)StatusCheck.CheckResult.ErrorLogImport:
                            MessageBox.Show(SettingMessageResource.MNT_CTL_RESULT_LOG_IMPORT_NG
                                            , SettingMessageResource.MNT_MSG_CAPTION_SETTING_DATA
                                            , System.Windows.MessageBoxButton.OK
                                            , MessageBoxImage.Exclamation);
                            break;
                        case (int)StatusCheck.CheckResult.ErrorRegistryImport:
                            MessageBox.Show(SettingMessageResource.MNT_CTL_RESULT_REGISTRY_NG
                                            , SettingMessageResource.MNT_MSG_CAPTION_SETTING_DATA
                                            , System.Windows.MessageBoxButton.OK
                                            , MessageBoxImage.Exclamation);
                            break;
                    }
                    // 接続を再開する
                    var tempMW = (MasterWindow)Application.Current.MainWindow;
                    tempMW.EventConnect();
                    tempMW.RemoteObjectConnect();
                }
            }

            // Runs on every completion, including cancelled and failed runs, so it balances the
            // WaitAsync in masterSave, re-enables the window and clears the saving flag.
            NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            Window.GetWindow((Gui.ASM300AP.MasterWindow)App.Current.MainWindow).IsHitTestVisible = true;
            MasterWindow._masterSaving = false;
        }
        #endregion //イベントハンドラ

        #region メンテナンス

        /// <summary>
        /// DB書き込みエラー時の削除メッセージ生成
        /// </summary>
        /// <param name="message"></param>
        /// <param name="recorderCamerainfo"></param>
        /// <returns></returns>
        private string ChangeDeleteMessage(string message, SqlApplyOldDatabaseSetting.RecorderCameraInfo recorderCamerainfo)
        {
            // Each Replace substitutes every occurrence of its token. For example, "@AAAA/@XXXX"
            // with recorder name Rec1 and camera name Cam2 becomes "Rec1/Cam2".
            return message.Replace("@AAAA", recorderCamerainfo.recorderName)
                                         .Replace("@BBBB", recorderCamerainfo.recorderCatalogName)
                                         .Replace("@XXXX", recorderCamerainfo.cameraName)
                                         .Replace("@YYYY", recorderCamerainfo.cameraCatalogName)
                                         .Replace("@GGGG", recorderCamerainfo.groupName)
                                         .Replace("@MMMM", recorderCamerainfo.mapName)
                                         .Replace("@UUUU", _maintenance.EquipmentLoginId);
        }

        #endregion メンテナンス

    }

}
