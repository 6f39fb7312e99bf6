/*
 * Connects the main window to its tabs and services: the menu, search playback, map camera
 * actions, device error display, live monitor state, plugin tabs, and master DB save and sync.
 * Network and certificate errors are held in two dictionaries that map an equipment ID to camera
 * IDs, where camera 0 stands for the whole device. SetCameraIcon updates these dictionaries on the
 * UI thread and then pushes them to the operation tree, the map and the search tree. A master save
 * finishes by running the background save at progress 50, then moving the temp file and releasing
 * the DB semaphore. A sync starts from a timer tick that compares dates, hands the work to the
 * dispatcher, and asks the user before loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.ASMServicesManagerService;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// MasterWindow: メニュー・検索・マップ・装置異常・ライブモニタ状態・マスタDB同期の各ハンドラ
    /// </summary>
    public partial class MasterWindow
    {
        /// <summary>ヘルプ文書（インストール先からの相対。製品の値ではない）</summary>
        private const string HELP_FILE = "manual.pdf";

        /// <summary>マスタ未保存状態を記録するレジストリ（動作モニタ保守情報）の値名</summary>
        private const string MASTER_UNSAVED_VALUE = "MasterUnsaved";

        /// <summary>ネットワーク異常中の装置（装置ID → カメラID一覧。カメラID 0 は装置全体）</summary>
        public Dictionary<int, List<int>> ErrorDevices { get; } = new Dictionary<int, List<int>>();

        /// <summary>証明書異常中の装置（装置ID → カメラID一覧。カメラID 0 は装置全体）</summary>
        public Dictionary<int, List<int>> CertificateErrorDevices { get; } = new Dictionary<int, List<int>>();

        #region メニュー

        /// <summary>
        /// メニュー(フライアウト)の表示切替: 開いている間はメニューボタンを押せなくし、閉じたら本画面を前面に戻す
        /// </summary>
        private void MenuFlyout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // For IsVisible, NewValue is a bool, so the button is disabled exactly while the
            // flyout is visible.
            MenuButton.IsEnabled = !(bool)e.NewValue;
            if (!(bool)e.NewValue)
            {
                // Activation happens only when the flyout hides, not when it shows.
                Activate();
            }
        }

        /// <summary>
        /// Help: インストール先のヘルプ文書を開く
        /// </summary>
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            _menuFlyout?.Close();
            try
            {
                // The path is built from the application base directory, so it does not depend on
                // the current working directory.
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HELP_FILE));
            }
            catch (Exception ex)
            {
                // A failure to open the file is only logged, and the user sees no message.
                APLog.Print("MasterWindow", APLog.LogLevel.Error, "HelpButton_Click() " + ex.Message);
            }
        }

        #endregion

        #region 検索タブ

        /// <summary>
        /// 検索結果の再生: 運用タブの映像エリアで再生する
        /// </summary>
        public void Search_OneStrokePlayForSearchEvent(ImageInfo imageinfo, AsDateTime playTime, SdSearchStatus sdSearchStatus, bool writeLog, ConstantManager.CallControls callControl, bool goToLast = false)
        {
            // Nothing happens if the operation tab or its common control is absent.
            opeItem?.OperationTabItemContent.commonControl?.OneStrokePlayForSearch(imageinfo, playTime, sdSearchStatus, writeLog, goToLast);
        }

        /// <summary>
        /// 運用タブの検索結果一覧を押した: その録画を運用タブで再生する
        /// </summary>
        private void SearchListView_ItemMouseDown(object sender, RoutedEventArgs e)
        {
            // The pattern check fails both when there is no operation tab and when the selected
            // item is not a SearchListViewItemViewModel.
            if (!(opeItem?.OperationTabItemContent.SearchListView.SelectedItem is SearchListViewItemViewModel viewItem))
            {
                return;
            }
            ImageInfo imageInfo = new ImageInfo
            {
                equipmentID = viewItem.EquipmentID,
                cameraID = viewItem.CameraID,
                cameraCH = viewItem.ChannelId,
                isLive = false,
            };
            // Only an event name exactly equal to "SD" (case-sensitive) selects SdMode, and every
            // other name selects VmdMode.
            SdSearchStatus searchMode = viewItem.EventName.Equals("SD") ? SdSearchStatus.SdMode : SdSearchStatus.VmdMode;
            // The list's date is converted per equipment before playback, and a log entry is
            // requested.
            Search_OneStrokePlayForSearchEvent(imageInfo, EquipmentManager.ToAsDateTime(viewItem.EquipmentID, viewItem.DateTime), searchMode, true, ConstantManager.CallControls.FromSearch);
        }

        /// <summary>
        /// 運用タブ以外（帳票・POS）の再生エリアを止める
        /// </summary>
        private void Search_StopElseImageAreaEvent()
        {
            opeItem?.OperationTabItemContent.displayControl.StopImageAreaReportEntry();
        }

        /// <summary>
        /// 運用タブの再生を止める
        /// </summary>
        private void Search_StopPlayEvent()
        {
            opeItem?.OperationTabItemContent.displayControl.StopPlay();
        }

        /// <summary>
        /// 運用タブの映像エリアをクリアする
        /// </summary>
        private void Search_ClearImageAreaEvent()
        {
            opeItem?.OperationTabItemContent.StopImageArea();
        }

        /// <summary>
        /// イベント／VMD検索の一覧を押した: その検索条件を再検索情報として持つ
        /// </summary>
        private void SearchList_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SearchContent content = _searchTabItem?.SearchContent;
            if (content == null)
            {
                return;
            }
            // The sender is compared by reference, so any other grid leaves _researchInfo
            // unchanged.
            if (sender == content.RECEventSearch.SearchListDataGrid)
            {
                _researchInfo = content.RECEventSearch.recEventSearchControl.SearchInfo;
            }
            else if (sender == content.VMDSearch.SearchListDataGrid)
            {
                _researchInfo = content.VMDSearch.vmdSearchControl.SearchInfo;
            }
        }

        /// <summary>
        /// サムネイル検索の条件を再検索情報として持つ
        /// </summary>
        public void SaveResearchInfoForThumbnail()
        {
            if (_searchTabItem != null)
            {
                // Only _searchTabItem is null-checked, and the deeper chain is expected to exist.
                _researchInfo = _searchTabItem.SearchContent.ThumbnailSearch.thumbnailSearchControl.SearchInfo;
            }
        }

        /// <summary>イベント検索タブの表示（対象装置がなければ隠す）</summary>
        private void RECEventSearch_TabView(bool run)
        {
            // The index is the tab's position in SearchTabControl; event search is 0, VMD is 1 and
            // thumbnail is 2.
            SetSearchTabView(0, run);
        }

        /// <summary>VMD検索タブの表示（対象装置がなければ隠す）</summary>
        private void VMDSearch_TabView(bool run)
        {
            SetSearchTabView(1, run);
        }

        /// <summary>サムネイル検索タブの表示（対象装置がなければ隠す）</summary>
        private void ThumbnailSearch_TabView(bool run)
        {
            SetSearchTabView(2, run);
        }

        private void SetSearchTabView(int index, bool run)
        {
            // Nothing changes when the search tab is absent or the item at that index is not a
            // TabItem.
            if (_searchTabItem?.SearchContent.SearchTabControl.Items[index] is TabItem item)
            {
                item.Visibility = run ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 検索タブの装置ツリーへ運用タブの装置異常を写す
        /// </summary>
        public void MergeSearchDeviceTreeError(IEnumerable<CheckTreeViewModel> items)
        {
            if (items == null)
            {
                return;
            }
            // The walk recurses into branches and checks only leaves. It only ever sets IsError to
            // true and never clears it. Through IsErrorDevice, a camera-0 entry marks every leaf
            // of that equipment.
            foreach (CheckTreeViewModel item in items)
            {
                if (item.Items.Count > 0)
                {
                    MergeSearchDeviceTreeError(item.Items);
                }
                else if (IsErrorDevice(ErrorDevices, item.EquipmentID, item.CameraID))
                {
                    item.IsError = true;
                }
            }
        }

        #endregion

        #region マップタブ

        /// <summary>
        /// マップのカメラアイコンを押した: 運用タブでそのカメラのライブを映す
        /// </summary>
        private void MapCamera_MouseDownEvent(int equipmentID, int cameraID)
        {
            if (opeItem == null)
            {
                return;
            }
            // Selecting the operation tab first makes the live view appear where the user will see
            // it.
            opeItem.IsSelected = true;
            opeItem.OperationTabItemContent.StartLive(equipmentID, cameraID, ConstantManager.CallControls.Map);
        }

        /// <summary>
        /// マップのカメラアイコンから補助出力（AUX）を開閉する
        /// </summary>
        private void CameraIconOperateAuxEvent(object sender, MainApEquipmentAuxEventArgs e)
        {
            // If the "CameraAux" command query does not succeed, the AUX click is ignored.
            CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(e.EquipmentId, "CameraAux", null);
            if (commandInfo.CommandStatus != CommandStatus.Success)
            {
                return;
            }
            // AuxOperationType true switches the output on, and false switches it off.
            if (e.AuxOperationType)
            {
                ((ICameraAux)commandInfo.Command).On(e.CameraCh, e.AuxNo);
            }
            else
            {
                ((ICameraAux)commandInfo.Command).Off(e.CameraCh, e.AuxNo);
            }
        }

        /// <summary>
        /// マップのカメラアイコンを通常に戻した: 運用・検索のツリーも戻す
        /// </summary>
        private void CameraIconResetEvent(int equipmentId, int cameraId)
        {
            // Resume is not ConnectionNg, so SetCameraIcon treats it as recovery and clears both
            // the network and certificate entries.
            SetCameraIcon(HardwareErrorEventArgs.CameraConnectionState.Resume, equipmentId, cameraId);
        }

        /// <summary>
        /// 新しいマップタブのツリーとアイコンへ運用タブの装置異常を写す
        /// </summary>
        private void MergeTreeDeviceError(MapContent map, IEnumerable<AsmTreeViewModel> items, IEnumerable<AsmTreeViewModel> source)
        {
            // Errors are matched by camera ID alone. Every error leaf in the source tree marks any
            // leaf with the same camera ID in the new tree and raises that camera's alarm on the
            // new map.
            List<int> errorCameras = new List<int>();
            CollectErrorCameras(source, errorCameras);
            SetTreeError(items, errorCameras);
            foreach (int cameraId in errorCameras)
            {
                map.SetErrAlarm(cameraId, true);
            }
        }

        private static void CollectErrorCameras(IEnumerable<AsmTreeViewModel> items, List<int> errorCameras)
        {
            if (items == null)
            {
                return;
            }
            foreach (AsmTreeViewModel item in items)
            {
                if (item.Items.Count > 0)
                {
                    CollectErrorCameras(item.Items, errorCameras);
                }
                else if (item.IsError)
                {
                    errorCameras.Add(item.CameraID);
                }
            }
        }

        private static void SetTreeError(IEnumerable<AsmTreeViewModel> items, List<int> errorCameras)
        {
            if (items == null)
            {
                return;
            }
            foreach (AsmTreeViewModel item in items)
            {
                if (item.Items.Count > 0)
                {
                    SetTreeError(item.Items, errorCameras);
                }
                else if (errorCameras.Contains(item.CameraID))
                {
                    item.IsError = true;
                }
            }
        }

        #endregion

        #region 装置異常

        /// <summary>
        /// カメラの接続状態を画面へ反映する（異常一覧、運用タブのツリー、マップのアイコン、検索タブのツリー）
        /// </summary>
        public void SetCameraIcon(HardwareErrorEventArgs.CameraConnectionState state, int equipmentId, int cameraId)
        {
            // NotChanged leaves both the dictionaries and the screen untouched.
            if (state == HardwareErrorEventArgs.CameraConnectionState.NotChanged)
            {
                return;
            }
            // Every state other than ConnectionNg counts as recovered.
            bool isError = state == HardwareErrorEventArgs.CameraConnectionState.ConnectionNg;
            // Invoke runs the body on the UI thread and blocks the caller until it finishes, so
            // these dictionary and tree updates happen on the UI thread.
            Dispatcher.Invoke(new Action(() =>
            {
                SetDevice(ErrorDevices, equipmentId, cameraId, isError);
                if (!isError)
                {
                    // Recovery also drops the certificate error, but a network error never adds
                    // one; that happens in SetCertificateErrorDevices.
                    SetDevice(CertificateErrorDevices, equipmentId, cameraId, false);
                    _searchTabItem?.SearchContent.ResetCameraIcon(cameraId);
                }
                // The whole operation tree is recomputed from ErrorDevices rather than just the
                // one camera.
                SetDeviceTreeError(opeItem?.OperationTabItemContent.DeviceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
                // Camera 0 means the whole device, so every alarm of that equipment on the map is
                // switched.
                if (cameraId == 0)
                {
                    _mapTabItem?.MapTabItemContent.SetErrAlarmAll(equipmentId, isError);
                }
                else
                {
                    _mapTabItem?.MapTabItemContent.SetErrAlarm(cameraId, isError);
                }
            }));
        }

        /// <summary>
        /// 証明書異常の装置を記録する（証明書・HTTPS 拒否のメッセージのときだけ）
        /// </summary>
        public void SetCertificateErrorDevices(string messageId, int equipmentId, int cameraId)
        {
            // Only these four message IDs record an entry; any other ID is ignored. Entries are
            // cleared only through SetCameraIcon recovery.
            switch (messageId)
            {
                case "NW_LOG_CERTIFICATE_ERR":
                case "NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE":
                case "NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH":
                case "NW_LOG_HTTPS_CONNECTION_REFUSED":
                    SetDevice(CertificateErrorDevices, equipmentId, cameraId, true);
                    break;
            }
        }

        /// <summary>
        /// 設定変更で作り直したツリーへ異常一覧を反映し直す
        /// </summary>
        public void SetErrorDevices()
        {
            SetDeviceTreeError(opeItem?.OperationTabItemContent.DeviceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
        }

        /// <summary>
        /// フェイルオーバー状態が変わった装置のアイコンを運用タブのツリーで変える
        /// </summary>
        public void UpdateEquipmentIcon(int equipmentId, FailOverStatus status, string dispCatalogName)
        {
            // The tree is walked on the UI thread because it changes bound view-model properties.
            Dispatcher.Invoke(new Action(() => UpdateEquipmentIcon(opeItem?.OperationTabItemContent.DeviceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, equipmentId, status, dispCatalogName)));
        }

        private static void UpdateEquipmentIcon(IEnumerable<AsmTreeViewModel> items, int equipmentId, FailOverStatus status, string dispCatalogName)
        {
            if (items == null)
            {
                return;
            }
            foreach (AsmTreeViewModel item in items)
            {
                // A node with camera ID 0 is the equipment node itself. Both the expanded icons
                // and the collapsed icons get the same images.
                if (item.EquipmentID == equipmentId && item.CameraID == 0)
                {
                    item.Icon = ResourceAssistant.GetEquipmentIcon(equipmentId, status, dispCatalogName);
                    item.IconSelected = ResourceAssistant.GetEquipmentSelectedIcon(equipmentId, status, dispCatalogName);
                    item.IconExpanded = item.Icon;
                    item.IconSelectionExpanded = item.IconSelected;
                }
                // The walk continues into every node's children, including matched ones, so every
                // equipment node with that ID is updated.
                UpdateEquipmentIcon(item.Items, equipmentId, status, dispCatalogName);
            }
        }

        /// <summary>
        /// フェイルオーバー状態を取り直す
        /// </summary>
        public void FailOverUpdate()
        {
            FailOverManager.Instance.Update();
        }

        /// <summary>
        /// Example: setting (5,2) and then (5,3) gives {5:[2,3]}, and setting (5,2) again adds no
        /// duplicate. Clearing (5,2) leaves {5:[3]}. Clearing (5,0) removes key 5 even though 3 was
        /// still listed. Clearing an equipment that has no key does nothing.
        /// </summary>
        private static void SetDevice(Dictionary<int, List<int>> devices, int equipmentId, int cameraId, bool isError)
        {
            if (isError)
            {
                if (!devices.ContainsKey(equipmentId))
                {
                    devices[equipmentId] = new List<int>();
                }
                if (!devices[equipmentId].Contains(cameraId))
                {
                    devices[equipmentId].Add(cameraId);
                }
            }
            else if (devices.ContainsKey(equipmentId))
            {
                devices[equipmentId].Remove(cameraId);
                if (cameraId == 0 || devices[equipmentId].Count == 0)
                {
                    devices.Remove(equipmentId);
                }
            }
        }

        private static bool IsErrorDevice(Dictionary<int, List<int>> devices, int equipmentId, int cameraId)
        {
            // A camera-0 entry covers every camera of that equipment. With {5:[0]}, the check for
            // (5,7) is true, while (6,7) is false because there is no key 6.
            return devices.TryGetValue(equipmentId, out List<int> cameras) && (cameras.Contains(0) || cameras.Contains(cameraId));
        }

        private void SetDeviceTreeError(IEnumerable<AsmTreeViewModel> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (AsmTreeViewModel item in items)
            {
                if (item.Items.Count > 0)
                {
                    SetDeviceTreeError(item.Items);
                }
                else if (item.CameraID > 0)
                {
                    item.IsError = IsErrorDevice(ErrorDevices, item.EquipmentID, item.CameraID);
                }
            }
        }

        #endregion

        #region ライブモニタ

        /// <summary>
        /// ライブモニタの状態（起動数、表示中のエリア数とエリアモード）を全ライブ表示プロセスへ通知する
        /// </summary>
        /// <param name="tabId">表示したタブ（0 は表示なし）</param>
        /// <param name="areaCount">表示中のエリア数</param>
        /// <param name="areaModeList">表示中のエリアモード</param>
        public void SendLiveMonitorState(int tabId, int areaCount, List<AreaModeType> areaModeList = null)
        {
            Dictionary<int, List<int>> areaModeDic = new Dictionary<int, List<int>>();
            if (areaModeList != null)
            {
                // The dictionary holds at most one entry, keyed by tabId, and stays empty when no
                // mode list is given.
                areaModeDic[tabId] = areaModeList.ConvertAll(mode => (int)mode);
            }
            List<OperationContent> contents = GetLiveIpContents();
            // Example: the operation tab and live tabs 1 and 3 exist, with TabIds 0, 2 and 3; the
            // count is 2.
            int monitorCount = contents.Count(content => content.TabId > 0);
            foreach (OperationContent content in contents)
            {
                // Every content gets the same counts and modes. A content with no assistant or no
                // WCF control is skipped.
                content.LiveIPAssist?.WcfCtl?.LiveMonitorStateNty(monitorCount, areaCount, areaModeDic);
            }
        }

        /// <summary>
        /// 終了してよいか: 表示中のタブのライブ表示プロセスが作成中なら false
        /// </summary>
        private bool CheckLiveMonitorLiveIpState()
        {
            // Tabs that are not shown are ignored. With no contents at all, All returns true and
            // closing is allowed.
            return GetLiveIpContents().All(content => !content.IsShown || content.IsLiveIpCreated);
        }

        private List<OperationContent> GetLiveIpContents()
        {
            List<OperationContent> contents = new List<OperationContent>();
            if (opeItem != null)
            {
                contents.Add(opeItem.OperationTabItemContent);
            }
            // The order is the operation tab first, then live tabs 1 to 4, and absent tabs are
            // skipped.
            foreach (LiveTabItem live in new[] { _live1TabItem, _live2TabItem, _live3TabItem, _live4TabItem })
            {
                if (live != null)
                {
                    contents.Add(live.LiveTabItemContent);
                }
            }
            return contents;
        }

        #endregion

        #region 設定・プラグイン

        /// <summary>
        /// 機器のブラウザ起動待ち画面を前面にする
        /// </summary>
        public void ActivateEdgeWaitWindow()
        {
            opeItem?.OperationTabItemContent.ActivateEdgeWaitWindow();
        }

        /// <summary>
        /// プラグインの更新前に、そのプラグインのモニタタブを閉じる
        /// </summary>
        public void ClosePluginMonitor(string name)
        {
            // ToList takes a snapshot, because removing from _anyAddOnTabItemList inside the loop
            // would break a live enumeration.
            foreach (AnyAddOnTabItem item in _anyAddOnTabItemList.Where(tab => tab.Name == name).ToList())
            {
                // The tab may sit in this window or in a ChildWindow, and it is closed and removed
                // from whichever one holds it.
                Window window = Window.GetWindow(item);
                if (window is MasterWindow master)
                {
                    item.ExecTabClosing(false);
                    master.Tab_Dragablez.Items.Remove(item);
                }
                else if (window is ChildWindow child)
                {
                    item.ExecTabClosing(false);
                    child.Tab_Dragablez.Items.Remove(item);
                    // A child window left with no tabs is closed.
                    if (child.Tab_Dragablez.Items.Count == 0)
                    {
                        child.Close();
                    }
                }
                // The tab is dropped from the list even when it was found in neither kind of
                // window.
                _anyAddOnTabItemList.Remove(item);
            }
        }

        #endregion

        #region マスタDB（保存・同期）

        /// <summary>
        /// 処理失敗メッセージ表示
        /// </summary>
        /// <param name="mode">1:保存処理,2:起動処理</param>
        private void dispProcErrorMessage(int mode)
        {
            dispProcErrorMessageAny(Properties.Resources.COMMON_0013, Properties.Resources.COMMON_0014, mode);
        }

        /// <summary>
        /// 処理失敗メッセージ表示(可変メッセージ)
        /// </summary>
        /// <param name="mode">1:保存処理,2:起動処理</param>
        private void dispProcErrorMessageAny(string msg, string title, int mode)
        {
            MessageBox.Show(msg, title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            // Mode 1 also sets _dbsyncErr and logs a save error. Any other value logs a load
            // error.
            if (mode == 1)
            {
                _dbsyncErr = true;
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_MASTER_SAVE_ERR", 0, 0, 0);
            }
            else
            {
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_MASTER_LOAD_ERR", 0, 0, 0);
            }
        }

        /// <summary>
        /// マスタ保存の進捗: 50 でサービス停止中の DB を保存し、サービスを再開する
        /// </summary>
        private void _wpd_ProgressChangedSave(object sender, ProgressChangedEventArgs e)
        {
            // Progress reports that arrive with no progress bar are dropped.
            if (_progress == null)
            {
                return;
            }
            // 50 is the step where the local save runs, and other percentages go straight to the
            // bar.
            if (e.ProgressPercentage == 50)
            {
                // The local save runs only when _check.Result is 0. FinishProcess is called either
                // way with the current result.
                if (_check.Result == 0)
                {
                    _maintenance.SaveDBDataLocal();
                    // Polls every 100 ms, mirroring the maintenance progress onto the bar, until
                    // it reports exactly 100.
                    while (_maintenance.Progress != 100)
                    {
                        _progress.ProgressChange(_maintenance.Progress);
                        System.Threading.Thread.Sleep(100);
                    }
                }
                _check.FinishProcess(_check.Result);
            }
            else
            {
                _progress.ProgressChange(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// マスタ保存の完了: 一時ファイルを masterDB.bak にし、自端末のロックファイルを消す
        /// </summary>
        private void _wpd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The service manager restart check runs on any non-success result, before the bar is
            // closed.
            if (_check.Result != (int)StatusCheck.CheckResult.Successe)
            {
                _check.CheckRestartASMServiceManager();
            }
            _progress.CloseProgressBar();

            // A cancelled save skips the file handling and the error messages, but the release
            // below still runs.
            if (!e.Cancelled)
            {
                if (_check.Result == (int)StatusCheck.CheckResult.Successe)
                {
                    string folderPath = ConstantManager.Instance.GetAsString("CSVFilePath");
                    // The names are appended directly, so the CSVFilePath value must end with a
                    // path separator.
                    string strMaster = folderPath + "masterDB.bak";
                    string strCheck = folderPath + "exclusion.dat";
                    try
                    {
                        if (File.Exists(strMaster))
                        {
                            // An existing backup is deleted first because File.Move fails when the
                            // destination exists. If the temp file is missing, Move throws and the
                            // save error is shown.
                            File.Delete(strMaster);
                        }
                        File.Move(Path.GetTempPath() + "mastersaveDBTmp.bak", strMaster);
                        // Takes the first interface that is neither loopback nor tunnel and whose
                        // address string has 12 characters; the result is null if none qualifies.
                        string macAddress = NetworkInterface.GetAllNetworkInterfaces()
                            .Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                            .Select(nic => nic.GetPhysicalAddress().ToString()).FirstOrDefault(mac => mac.Length == 12);
                        // The lock file is deleted only when its first line equals this machine's
                        // address, so a lock held by another machine is left in place.
                        if (File.Exists(strCheck) && File.ReadLines(strCheck).FirstOrDefault() == macAddress)
                        {
                            File.Delete(strCheck);
                        }
                        // The error flag is cleared only after the move and the lock check both
                        // succeed.
                        _dbsyncErr = false;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, " _wpd_RunWorkerCompleted:" + ex.ToString());
                        dispProcErrorMessage(1);
                    }
                }
                else
                {
                    dispProcErrorMessage(1);
                }
            }

            // These three steps run on every outcome, including cancellation and failure, so the
            // DB semaphore and the window are always given back.
            NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            IsHitTestVisible = true;
            _masterSaving = false;
        }

        /// <summary>
        /// マスタDB同期確認: 共有の masterDB.bak が自端末の DB より新しければ同期する(HSMode 1)
        /// </summary>
        private void DBSyncCheckTimer_Tick(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the timer from firing again while this check or the sync prompt
            // is in progress.
            _DBSyncCheckTimer?.Stop();
            string masterDt = string.Empty;
            DateTime localDt = DateTime.MinValue;
            // While saving, or when the shared file is missing, the date cannot be read, or the
            // date does not parse, the check is skipped and the timer is re-armed.
            if (_masterSaving || !File.Exists(_masterDBpath)
                || SMRemoteObjectWrapper.GetSyncDBDt(_masterDBpath, ref masterDt) != 0
                || !DateTime.TryParse(masterDt, out DateTime dtTmp))
            {
                dbSyncCheckTimerStartStop();
                return;
            }
            ASDBRemoteObjectWrapper.GetDBSyncDt(ref localDt);
            // Equal or older shared data needs no sync.
            if (dtTmp <= localDt)
            {
                dbSyncCheckTimerStartStop();
                return;
            }
            // The sync shows dialogs owned by this window, so it is queued to the dispatcher. The
            // timer stays stopped until DBSync decides.
            Dispatcher.BeginInvoke(new DBSyncDelegate(DBSync), dtTmp);
        }

        /// <summary>
        /// マスタDBの同期（確認のうえ ASMServiceManager 経由で読み込み、同期日時を記録する）
        /// </summary>
        private void DBSync(DateTime dtTmp)
        {
            // Any answer other than Yes marks the master as unsynced and re-arms the timer without
            // loading.
            if (MessageBox.Show(this, MainAPResource.MF_MSG_DBSYNC, Properties.Resources.COMMON_0014, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                _dbUnsyncFlg = true;
                masterUnsavedStateDisp();
                dbSyncCheckTimerStartStop();
                return;
            }
            _progress = new ProgressSetting();
            // The cancel delegate reads _wpd when it is invoked, so a cancel before the dialog is
            // created does nothing.
            _progress.ShowProgressBar(this, SettingMessageResource.MNT_CTL_MNG_PROG_MASTER_LOAD, new ProgressSetting.DelegateCanceled(() => _wpd?.cancel()));
            _wpd = new GuiLib.WorkProgressDialog();
            _wpd.ProgressChanged += (s, ev) => _progress.ProgressChange(ev.ProgressPercentage);
            _wpd.RunWorkerCompleted += (s, ev) =>
            {
                _progress.CloseProgressBar();
                if (!ev.Cancelled)
                {
                    // The sync date is recorded only for a load that was not cancelled, before the
                    // load completion runs.
                    SMRemoteObjectWrapper.SetSyncDBDt(dtTmp.ToString("yyyy/MM/dd HH:mm:ss"));
                    _dbUnsyncFlg = false;
                    _wpd_RunWorkerCompletedLoad();
                }
                else
                {
                    // Only the cancelled path re-arms the timer here.
                    dbSyncCheckTimerStartStop();
                }
            };
            // The sync work is set up on _wpd after both handlers are attached and before RunWork
            // starts it.
            _maintenance.SyncDBData(_masterDBpath, _wpd);
            _wpd.RunWork();
        }

        /// <summary>
        /// 終了時のマスタ未保存状態を記録する
        /// </summary>
        private void masterUnsavedStateReg(bool unsaved)
        {
            // Writes 1 for unsaved and 0 for saved.
            RegistryAssistant.Instance.WriteOpeMaintenance(MASTER_UNSAVED_VALUE, unsaved ? 1 : 0);
        }

        /// <summary>
        /// 前回終了時にマスタが未保存なら未同期として扱う（設定タブの保守タブが警告表示になる）
        /// </summary>
        private void masterUnsavedStateDisp()
        {
            // Only a stored 1 sets the flag, and this method never clears it.
            if (FW.RegistryLib.RegistryFolder.Instance.GetKey("ASM300_Operation").GetIntValue(MASTER_UNSAVED_VALUE) == 1)
            {
                _dbUnsyncFlg = true;
            }
        }

        #endregion
    }
}
