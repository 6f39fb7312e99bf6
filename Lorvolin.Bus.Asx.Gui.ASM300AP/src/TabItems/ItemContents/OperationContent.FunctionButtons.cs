/*
 * Handles the operation screen's function commands. It builds the face-matching entity list from
 * face-matching server and camera records, and switches PC-MOR on or off, limiting the split count
 * and sending live-IP notifications. It restores the layout after PC-MOR rectangle editing and
 * starts an external file-conversion program. It hands fisheye and alarm-log playback work to
 * WcfCtl.SetAction, and moves timeline-thread and HTTP-command events onto the UI dispatcher. Most
 * methods share _commonData (area mode, selected area, PC-MOR flag), _displayControl and the
 * optional _liveIP_Assist.WcfCtl chain. Every WcfCtl call is skipped without error when either
 * link is null.
 */
#define USE_LIVE_MONITOR_STATE_IDLING
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.TimeLineControl;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XmlConfig = ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig;
using FMUnit = ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.FMUnit;
using Camera = ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.Camera;
using JsonUtil = ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.JsonUtil;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent
    {
        #region UIイベントハンドラ
        /// <summary>
        /// 顔認証サーバーとそのカメラの情報からエンティティ一覧を作成する
        /// </summary>
        private void FaceMonitorDataSetup()
        {
            // The log tag and text are kept exactly as written so existing log searches still
            // match; they do not follow the method name.
            APLog.Print(
                "MainForm",
                APLog.LogLevel.INFO,
                "XMLServerSetup()");

            // The list is emptied first, so each call rebuilds it instead of appending. Entries
            // are stored flat: each server unit is followed directly by its own cameras.
            this.m_lstEntities.Clear();

            // FMServerから取得する情報の取得
            foreach (FMServerDataManager.FMSERVER_INFO_INTERFACE lstFMServerInfo in FMServerDataManager.Instance.GetFMServerInfo())
            {
                // XmlConfig is used through its type name, so these settings are shared. They are
                // cleared and refilled for every server, which means that after the loop they hold
                // the last server's values.
                XmlConfig.Clear();
                XmlConfig.ASM200_Protocol = lstFMServerInfo.Protocol;
                XmlConfig.ASM200_SessionID = lstFMServerInfo.GetSessionID;
                XmlConfig.ASM200_ParamInfo = lstFMServerInfo.GetParam;
                XmlConfig.ASM200_CameraInfo = lstFMServerInfo.GetCamera;
                XmlConfig.ASM200_Agent = lstFMServerInfo.Agent;
                // The timeout is stored as text because XmlConfig takes strings.
                XmlConfig.ASM200_Timeout = lstFMServerInfo.Timeout.ToString();
                // The unit Guid comes from EquipmentID as a decimal string, left-padded with zeros
                // to 32 characters and then parsed as 32 hex digits. For example, ID 15 becomes
                // 00000000-0000-0000-0000-000000000015. A value whose text contains a minus sign
                // or is longer than 32 characters makes the Guid constructor throw
                // FormatException.
                var unit = new FMUnit
                {
                    Guid = new Guid(lstFMServerInfo.EquipmentID.ToString().PadLeft(32, '0')), // Guidを32桁表現
                    IPAddr = lstFMServerInfo.IPAddress,
                    Port = lstFMServerInfo.Port.ToString(),
                    Name = lstFMServerInfo.FMServerName,
                    Description = "",
                    LogicalId = lstFMServerInfo.EquipmentID,
                    KnowWhoServerName = lstFMServerInfo.KnowWhoServerName,
                    EncryptionSupport = lstFMServerInfo.EncryptionSupport,
                    EncryptionKey = lstFMServerInfo.EncryptionKey,
                    OperationMode = lstFMServerInfo.OperationMode,
                    ServerVersion = lstFMServerInfo.ServerVersion,
                    FMNodeList = lstFMServerInfo.FMNodeList
                };
                // The unit is added before its cameras so that the flat list keeps
                // parent-then-children order.
                this.m_lstEntities.Add(unit);
                
                // This is called once per server with that server's IP address, before its cameras
                // are read.
                JsonUtil.SetCheckKey(lstFMServerInfo.IPAddress);

                // FMServer下のCamera情報取得
                foreach (FMServerDataManager.FMSERVER_CAM_INFO_INTERFACE lstCameraInfo in FMServerDataManager.Instance.GetFMServerCameraInfo(lstFMServerInfo.EquipmentID))
                {
                    // Camera情報設定
                    var cam = new Camera();
                    // Camera Guids come directly from the stored GUID field, unlike the padded
                    // equipment ID used for units.
                    cam.Guid = new Guid(lstCameraInfo.GUID);
                    cam.Name = lstCameraInfo.CameraName;
                    // Only equipment whose IconType is "ASR500" has its time zone passed through
                    // the ASR500 conversion; every other type copies the stored value unchanged.
                    if(EquipmentManager.Instance.GetInfo(lstCameraInfo.EquipmentID, "IconType") != "ASR500")
                    {
                        cam.TimeZone = lstCameraInfo.EquipmentTimeZone;
                    }
                    else
                    {
                        cam.TimeZone = EquipmentManager.GetEquipmentTimeZoneASR500(lstCameraInfo.EquipmentTimeZone);
                    }
                    // ServerEquipmentId links the camera back to the server unit above, while
                    // RecorderEquipmentId is the camera record's own equipment.
                    cam.ServerEquipmentId = lstFMServerInfo.EquipmentID;
                    cam.RecorderEquipmentId = lstCameraInfo.EquipmentID;
                    cam.PanTiltType = lstCameraInfo.PanTiltType;
                    cam.LogicalId = lstCameraInfo.CameraID;
                    cam.DispNumber = lstCameraInfo.ServerChannel;
                    cam.EquipmentType = lstCameraInfo.EquipmentType;
                    cam.IPAddr = lstCameraInfo.IPAddress;

                    // The parent holds only the child's Guid, so the camera object itself is
                    // reachable only through m_lstEntities.
                    unit.HierarchicalChildren.Add(cam.Guid);
                    this.m_lstEntities.Add(cam);
                }
            }
        }
        #endregion

        #region 機能ボタンコマンドイベント
        #region PC-MOR
        /// <summary>
        /// PCMORメニューのChangedイベント
        /// </summary>
        public void mnuPCMOR_CheckedChanged()
        {
            // The checkbox is read from the MasterWindow menu flyout, and the cast throws if the
            // application's main window is a different type.
            APLog.Print("OperationContent", APLog.LogLevel.INFO, "mnuPCMOR_CheckedChanged() : Checked" + ((MasterWindow)(Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.IsChecked);

            // The stored flag mirrors the menu check state and decides which branch below runs.
            this._commonData._pcMorCheckFlag = ((MasterWindow)(Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.IsChecked;
            if (this._commonData._pcMorCheckFlag)
            {
                // PC-MOR supports only up to PcMorMaxScreen panes. For example, with a maximum of
                // 4 and an area mode that maps to 9 screens, 4 < 9 holds, so the layout is forced
                // to 4 screens and the area selection is reapplied before PC-MOR starts.
                if (PCMORComponent.Instance.PcMorMaxScreen < this.displayControl.AreaModeToScreenCnt(this._commonData._areaMode))
                {
                    // Stroke最大分割数より多い時、Stroke最大分割数に変更する
                    this._displayControl.mnuStrokesSwitch(AreaModeType.Screen4, ConstantManager.CallControls.OperationControl, true, false);

                    // エリア分割及び選択状態変更
                    this.imageArea_AreaModeChange(this._commonData._areaMode, ConstantManager.CallControls.OperationControl, -1);

                    // SmoothingStop is skipped only when both conditions hold: the play state is
                    // VideoExport and the selected area's equipment is NES300A. Any other
                    // combination sends it.
                    if ((this._commonData.PlayState != PlayStateType.VideoExport) || (this._commonData._areaInfo[this._commonData._selectArea].imageInfo.equipmentType != EquipmentManager.TypeValue.NES300A))
                    {
                        // SDの時ではない時だけ
                        SvHddCommandNtyData iHddCmdNtyDataInfo = new SvHddCommandNtyData();
                        // The notification data object is created only to supply a zero pointer as
                        // the parameter.
                        iHddCmdNtyDataInfo.IParam = IntPtr.Zero;
                        this._liveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.SmoothingStop, iHddCmdNtyDataInfo.IParam);
                    }
                }
                // RetentionStblStop goes out for play mode 2 only outside VideoExport, and for
                // play modes 3 and 4 in any play state.
                if (((this._commonData.PlayState != PlayStateType.VideoExport) && (this._playMode == 2)) ||
                    (this._playMode == 3) || (this._playMode == 4))
                {
                    SvHddCommandNtyData iHddCmdNtyDataInfo = new SvHddCommandNtyData();
                    iHddCmdNtyDataInfo.IParam = IntPtr.Zero;
                    this._liveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.RetentionStblStop, iHddCmdNtyDataInfo.IParam);
                }

                // Operationキャッシュ状態
                SvMorPcNtyData wMorData = new SvMorPcNtyData();
                // The PC-MOR on notice is sent after the split-count and stop commands above, so
                // those happen first.
                wMorData.pcMorFlag = true;
                this._liveIP_Assist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.MorPc, wMorData);
                CommonControlEvent.OperationLogWriterLap(
                        "OPE_LOG_PC_MOR_ON",
                        false, false, false, this._commonData);
            }
            else
            {
                // Operationキャッシュ状態
                SvMorPcNtyData wMorData = new SvMorPcNtyData();
                // Turning PC-MOR off sends the same notification type with the flag cleared; no
                // split-count change is made on this path.
                wMorData.pcMorFlag = false;
                this._liveIP_Assist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.MorPc, wMorData);

                // Unless the display method is DotByDot, cropping is cleared by sending "0" with
                // an Unknown area type, together with the current area mode and selected area.
                if (RegistryAssistant.Instance.ImageDisplayMethod != RegistryAssistant.ImageDisplayMethodType.DotByDot)
                {
                    // 立体視は自動的にクロップ解除する
                    SvCroppingNtyData wData = new SvCroppingNtyData();
                    wData.msgdata = "0";
                    this._liveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.Unknown, wData.msgdata, (int)this._commonData._areaMode, this._commonData._selectArea);
                }

                // The off log entry is written on every off path, whether or not cropping was
                // cleared.
                CommonControlEvent.OperationLogWriterLap(
                        "OPE_LOG_PC_MOR_OFF",
                        false, false, false, this._commonData);
            }
        }

        /// <summary>
        /// PC-MORメニューの機能を無効にするか（設定状態を加味する）
        /// </summary>
        /// <param name="pcMorState">PC-MORの状態</param>
        private void SetControlEnableFromPCMORState(int pcMorState)
        {
            // The log text names SetPCMORMenuEnable, and it is kept as written.
            APLog.Print(
                "MainForm",
                APLog.LogLevel.INFO,
                string.Format(
                    "SetPCMORMenuEnable() " +
                    "PC-MOR State：" + pcMorState.ToString()));


            // PC-MORの制御状況によって判定
            if ((pcMorState == (int)SvMorPcNtyData.MorPcType.MorPc) ||
                (pcMorState == (int)SvMorPcNtyData.MorPcType.FiSheyePron))
            {
                // メニュー無効化
                this.ToolbarCropping01.IsEnabled = false;
                // Only the MorPc and FiSheyePron states disable the two cropping buttons and the
                // fisheye button. No other state re-enables them here.
                this.ToolbarCropping05.IsEnabled = false;
                this.ToolbarFishEyeButton.IsEnabled = false;
                // Visibility enhancement is disabled only when that option is licensed, using the
                // current area mode and selected area.
                if (ConstantManager.OptionList.Contains(OptionFunction.VisibilityEnhancement))
                {
                    // MORを行っている時は DSPと共有する機能の為、DSPが解除されたら解除されるので機能しない
                    this.commonControl.ChangeEnhancementEnable(false, this._commonData._areaMode, this._commonData._selectArea);
                }
            }
        }

        /// <summary>
        /// PC-MOR 機能有効無効にしておく
        /// </summary>
        private void SetPCMORMenuEnable()
        {
            // The conditions are checked in order and stop at the first that fails. They are:
            // PC-MOR option licensed, "pcMor" permission granted, screen count not above
            // PcMorMaxScreen, fisheye off, cropping judge mode -1, and the last
            // visibility-enhancement mode not sent.
            APLog.Print(
                "MainForm",
                APLog.LogLevel.INFO,
                "SetPCMORMenuEnable()");

            // PC-MORが存在して、PC-MORの操作権限があって、
            //   分割表示数がPC-MOR最大分割数以下、魚眼・クロッピング・視認性補正が無効の場合に判定する

            if (ConstantManager.OptionList.Contains(OptionFunction.PCMOR) &&
                PermissionController.Instance.QueryCommandCategory("pcMor") &&
                (this._displayControl.AreaModeToScreenCnt(this._commonData._areaMode) <= PCMORComponent.Instance.PcMorMaxScreen) &&
                (this._commonData._fishEyeMode == DisplayControl.FISHEYEMODE_OFF) &&
                (this._commonData._judgeCroppingMode == -1) &&
                !VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode)
            {
                if (this._pcMorRectEditControl.IsVisible)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// PC-MORアイコンをクリックしてエラーが無効になった時のメッセージ
        /// </summary>
        private void PCMORErrorMassageDisplay()
        {
            APLog.Print(
                "MainForm",
                APLog.LogLevel.INFO,
                "PCMORErrorMassageDisplay()");
            // The message box is modal, so the caller waits here until the user presses OK.
            MessageBox.Show(
                MainAPResource.COM_MSG_ERROR_PC_MOR_PLAYBACK_CONTROL,
                MainAPResource.MF_MSG_PC_MOR_PLAYBACK_CONTROL_ERROR_TITLE,
                MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// PC-MOR矩形編集機能から元に戻す処理
        /// </summary>
        private void ReturnMainFormFromPcMorRectEditForm()
        {
            // The previous area mode is saved before the live restart and resize, so the same
            // value is written back at the end whatever those calls do in between.
            this.MORGrid.Visibility = Visibility.Collapsed;
            AreaModeType areaMode = this._displayControl.PrevAreaMode;
            // When the edit control's CameraId is 0, the live restart is skipped and only the
            // resize and the restore of PrevAreaMode run.
            if (this._pcMorRectEditControl.CameraId != 0)
            {
                // 表示モードを解除
                this.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Normal);
                // The equipment ID and server channel are both derived from the camera ID by
                // DisplayControl helpers, and the camera record is filled by reference from the
                // database wrapper.
                int equipmentId = DisplayControl.GetEquipmentID(this._pcMorRectEditControl.CameraId);
                EquipmentModel wEquipmentInfo = displayControl.getEquipmentModelInfo(equipmentId);
                CameraModel wCameraInfo = new CameraModel();
                ASDBRemoteObjectWrapper.GetCameraInfo(this._pcMorRectEditControl.CameraId, ref wCameraInfo);
                int serverChannel = DisplayControl.GetCameraCh(this._pcMorRectEditControl.CameraId);
                // The live restart uses the camera ID read back from the database record, not the
                // edit control's CameraId directly.
                int wCameraId = wCameraInfo.CameraId;
                int wCh = serverChannel;
                int wEquId = wEquipmentInfo.EquipmentId;
                string wEquName = wEquipmentInfo.EquipmentName;
                int wEquType = wEquipmentInfo.EquipmentType;
                string wCamName = wCameraInfo.CameraName;
                // Live display is restarted on the recovered camera, with this control given as
                // the caller.
                this._displayControl.EquipmentsLive(wCameraId, wCh, wEquId, wEquName, wEquType, wCamName, ConstantManager.CallControls.OperationControl);

                // The current area mode is reapplied after the live restart, with -1 passed in the
                // same way as the PC-MOR split-limit path.
                this.imageArea_AreaModeChange(this._commonData._areaMode, ConstantManager.CallControls.OperationControl, -1);
            }
            // The resize runs on both paths, including when no camera was restored.
            this._displayControl.liveMainFormIP_resize();
            _displayControl.PrevAreaMode = areaMode;
        }
#endregion
        #region 機能ボタンクリックイベント
        /// <summary>
        /// 魚眼機能ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FishEyeButton_Click(object sender, RoutedEventArgs e)
        {
            // The fisheye mode-change notice is wrapped in a delegate and handed to SetAction
            // instead of being sent here. If either link in the chain is null, nothing is sent or
            // queued.
            Action act = () =>
            {
                //---------------------------------------------
                // Operationキャッシュ状態
                this._liveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.ChgMode, 0, 0);
                //---------------------------------------------
            };
            this._liveIP_Assist?.WcfCtl?.SetAction(act);
        }
        #endregion
        #endregion
        #region [UI共通] ファイル変換/バージョン情報
        #region ファイル変換
        /// <summary>
        /// ファイル変換のメニューを押下した場合、ファイル変換を起動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileConversion_Click(object sender, RoutedEventArgs e)
        {
            // The cursor is set to wait before the external program is started and set back
            // afterwards. Because there is no try/finally, an exception from the start call leaves
            // the wait cursor showing.
            APLog.Print(
                "OperationContent",
                APLog.LogLevel.INFO,
                "FileConversion_Click()");

            // マウスアイコンを砂時計に変更する
            this.Cursor = Cursors.Wait;

            // 操作ログ
            CommonControlEvent.OperationLogWriterLap(
                    "OPE_LOG_FILE_CONVERSION",
                    false, false, false, this._commonData);

            StartExternalApplication(
                "FileConversionName",
                "FileConversionWaitTime",
                "FileConversionArguments",
                true);

            // マウスアイコンを元に戻す
            this.Cursor = Cursors.Arrow;
        }
        #endregion
        #region ブザー停止
        /// <summary>
        /// ブザー停止PreviewMouseLeftButtonDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">MouseButtonEventArgsのパラメータ e が渡される</param>
        private void BuzzerStopButton_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The host window is looked up from this control, not from Application.Current. If it
            // is not a MasterWindow, neither the log entry nor the buzzer stop happens.
            MasterWindow mainWindow = System.Windows.Window.GetWindow(this) as MasterWindow;
            if (mainWindow != null)
            {
                // 操作ログ
                CommonControlEvent.OperationLogWriterLap(
                        "OPE_LOG_BUZZER_STOP_CLICK",
                        false, false, false, this._commonData);

                mainWindow.AlarmEventControl.StopBuzzer();
            }
        }
        #endregion
        #endregion

        #region アラームログイベント

        /// <summary>
        /// アラームログアイテムクリックイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void AlarmLogListView_ItemMouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            // When the list view has no selected item, the alarm log control's stored selection is
            // used instead and then cleared, so that fallback item is used only once.
            APLog.Print(
                "OperationContent",
                APLog.LogLevel.INFO,
                "AlarmLogListView_ItemMouseDown()");

            // 選択中のアイテムを取得
            ErrorListViewItemViewModel selectedItem = AlarmLogListView.SelectedItem as ErrorListViewItemViewModel;

            // 取得したアイテムがnullだった場合、以下の処理をスキップ
            // クリックしても_liveistViewで行選択状態にならない対応
            // (Problem Report 3311 対応)
            if (selectedItem == null)
            {
                APLog.Print(
                    "OperationContent",
                    APLog.LogLevel.INFO,
                    "AlarmLogListView_ItemMouseDown()_AlarmLogListView.SelectedItem無し");

                selectedItem = this._alarmLogControl.SelectedItem;
                this._alarmLogControl.SelectedItem = null;

                if (selectedItem == null)
                {
                    // With neither selection available, the click is logged as an error and
                    // ignored.
                    APLog.Print(
                        "OperationContent",
                        APLog.LogLevel.ERROR,
                        "AlarmLogListView_ItemMouseDown()_AlarmLogControl.SelectedItem無し");

                    return;
                }
            }

            // アイコンが表示されていなかったらアラームログからライブ再生は即ない
            if (!selectedItem.IconVisible)
            {
                // Rows without a visible icon do nothing, and they never request the exclusion
                // control below.
                return;
            }

            // 排他制御解除(アラームログ可能にので)
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.AlarmLogControl, this))
            {
                // Playback continues only if the exclusion control for the alarm log is granted to
                // this control; otherwise the click is dropped.
                return;
            }
            APLog.RnoteOverUSER("アラームログリストクリック");

            // The selected item is captured by the delegate, which first returns the SD display
            // mode to Normal and then passes the item to the alarm playback setup.
            Action act = null;
            act = () =>
            {
                // 表示モードを解除
                this.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Normal);
                this._displayControl.SetAlarmPlayImageInfo(selectedItem);
            };
            this._liveIP_Assist?.WcfCtl?.SetAction(act);
        }
        #endregion

        #region 機器ログイベント

        /// <summary>
        /// ハードウェアエラー一覧アイテムクリックイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void HardwareErrorLogListView_ItemMouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            ErrorListViewItemViewModel errorLogItem = HardwareErrorLogListView.SelectedItem as ErrorListViewItemViewModel;
        }

        /// <summary>
        /// ネットワークエラー一覧アイテムクリックイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void NetworkErrorLogListView_ItemMouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            ErrorListViewItemViewModel errorLogItem = NetworkErrorLogListView.SelectedItem as ErrorListViewItemViewModel;
        }
        #endregion        

        #region TimeLineイベント
        /// <summary>
        /// TimeLine初期化データイベント
        /// </summary>
        /// <param name="areaCount">エリア数</param>
        public void TimeLineThread_InitDataEvent(int areaCount)
        {
            // BeginInvoke queues the work on this control's dispatcher and returns at once, so the
            // outer "End" log can appear before the inner "Start". Exceptions in the queued work
            // are caught and logged inside it.
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "Start");
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_InitDataEvent BeginInvoke Start");
                    // The area count is forwarded unchanged to the timeline initialisation.
                    this.TimeLine.InitTimeLineData(areaCount);
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_InitDataEvent BeginInvoke End");
                }
                catch (System.Exception ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "TimeLineThread_InitDataEvent BeginInvoke ex=" + ex);
                }
            }));
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "End");
        }

        /// <summary>
        /// TimeLine取得データイベント
        /// </summary>
        /// <param name="tlDataList">時間リストのコレクション</param>
        public void TimeLineThread_GetDataEvent(Collection<TimeLineDataModel> tlDataList)
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "Start");
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_GetDataEvent BeginInvoke Start");
                    // The collection is read only when the queued action runs on the UI thread,
                    // not when this method is called.
                    this.TimeLine.SetTimeLineData(tlDataList);
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_GetDataEvent BeginInvoke End");
                }
                catch (System.Exception ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "TimeLineThread_GetDataEvent BeginInvoke ex=" + ex);
                }
            }));
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "End");
        }

        /// <summary>
        /// TimeLine取得完了イベント
        /// </summary>
        public void TimeLineThread_CompleteDataEvent()
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "Start");
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_CompleteDataEvent BeginInvoke Start");
                    // Data loading is marked complete first, then the timeline selects the camera
                    // of the currently selected area. An exception from looking up the selected
                    // area's camera is caught and logged below.
                    this.TimeLine.CompleteTimeLineData();
                    this.TimeLine.SelectCamera(this._commonData._areaInfo[this._commonData._selectArea].imageInfo.cameraID);
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_CompleteDataEvent BeginInvoke End");
                }
                catch (System.Exception ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "TimeLineThread_CompleteDataEvent BeginInvoke ex=" + ex);
                }
            }));
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "End");
        }

        /// <summary>
        /// TimeLineスレッド_エラーイベント
        /// </summary>
        /// <param name="equipmentID">機器ID</param>
        /// <param name="cameraID">カメラID</param>
        public void TimeLineThread_ErrorEvent(int equipmentID, int cameraID)
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "Start");
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_ErrorEvent BeginInvoke Start");
                    // The timeline error is recorded in the system error log with the equipment
                    // and camera IDs and a final argument of 0.
                    ASDBRemoteObjectWrapper.AddSystemErrorLog(
                        "SYS_LOG_TIME_LINE_ERROR",
                        equipmentID,
                        cameraID,
                        0);
                    APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "TimeLineThread_ErrorEvent BeginInvoke End");
                }
                catch (System.Exception ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "TimeLineThread_ErrorEvent BeginInvoke ex=" + ex);
                }
            }));
            APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "End");
        }
        #endregion

        #region ユーティリティ

        /// <summary>
        /// 自動機能コンボボックス選択変更イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">SelectionChangedEventArgsのパラメータ e が渡される</param>
        public void cmbAutoMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Exceptions here are only logged, at INFO level, so a failed save leaves the
            // selection change in effect.
            try
            {
                // 一覧が選択されている間だけ書き込む
                if (this.cmbAutoMode?.SelectedValue != null){
                    // The index is written only while a value is selected and the "AutoModeKeep"
                    // setting is exactly 1. The index, not the value, is stored in AutoPan and
                    // saved under "AutoSelectMenu".
                    if (1 == ConstantManager.Instance.GetAsInt("AutoModeKeep"))
                    {
                        // 選択Indexを保存
                        RegistryAssistant.Instance.OpeData.AutoPan = this.cmbAutoMode.SelectedIndex;
                        RegistryAssistant.Instance.WriteOpeMaintenance("AutoSelectMenu", RegistryAssistant.Instance.OpeData.AutoPan);
                    }
                }
            }
            catch (System.Exception ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.INFO, "ex=" + ex.ToString());
            }
        }
        #endregion

        #region HTTPコマンド拡張処理
        /// <summary>
        /// ASM30 HttpCommand HttpCommandArrval Event
        /// </summary>
        /// <param name="sender">イベントの起因となった object</param>
        /// <param name="e">A HttpCommandEventArgs that contains the event data.</param>
        private void ASM30HttpCommand_HttpCommandArrval(object sender, HttpCommandEventArgs e)
        {
            // The argument array puts this control in place of the original sender. The try only
            // covers queueing the call, so exceptions inside HttpCommandArrvalExecution are not
            // caught here.
            APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMainForm.hclHttpCommand_HttpCommandArrval()");
            try
            {
                var args = new object[] { this, e };
                this.Dispatcher.BeginInvoke(new HttpCommandListener.HttpCommandEventHandler(HttpCommandArrvalExecution), args);
            }
            catch (System.Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMainForm.hclHttpCommand_HttpCommandArrval() Error = " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// ASM300 HttpCommand HttpCommandArrval Event
        /// </summary>
        /// <param name="sender">イベントの起因となった object</param>
        /// <param name="e">A HttpCommandEventArgs that contains the event data.</param>
        public void ASM300HttpCommand_HttpCommandArrval(object sender, HttpCommandEventArgs e)
        {
            // This handler matches the one above but routes the arguments to
            // ASM300HttpCommandArrvalExecution, again with this control as the sender.
            APLog.Print("TRACE", APLog.LogLevel.INFO, "OperationContent.ASM300HttpCommand_HttpCommandArrval()");
            try
            {
                var args = new object[] { this, e };
                this.Dispatcher.BeginInvoke(new HttpCommandListener.HttpCommandEventHandler(ASM300HttpCommandArrvalExecution), args);
            }
            catch (System.Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.INFO, "OperationContent.ASM300HttpCommand_HttpCommandArrval() Error = " + ex.Message.ToString());
            }
        }

        #endregion

    }
}
