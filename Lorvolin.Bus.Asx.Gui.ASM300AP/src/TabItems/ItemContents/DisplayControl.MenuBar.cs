/*
 * Handles the normal screen's menu bar and toolbar. The split buttons set _DisplayMode and start
 * the split display timer for an area mode. The cropping buttons check the current mode and the
 * toolbar button's state, then hand off to commonControl.tbrCroppingArea_Click. The display
 * setters each write one option to RegistryAssistant's OpeData, often copy it into _G, and then
 * send a matching WCF notification. SetSystemMenu replays the stored settings for the tab given by
 * _owner.TabId, and the two frame items share OpeFrameDisplay and uncheck each other.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CroppingType = Lorvolin.Bus.Asx.Logic.Equipments.Common.CroppingComponent.CroppingType;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 通常画面 - メニューバーの制御クラスです。
    /// </summary>
    public partial class DisplayControl : WcfCall
    {
        #region |< 49分割の表示を行うイベントハンドラです。 >|
        /// <summary>
        /// 49分割の表示を行うイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_49_Button_Click(object sender, RoutedEventArgs e)
        {
            // The display mode is set before the split timer starts, and the area mode passed on
            // is STROKES_SWITCH_4E_TAGNO cast to AreaModeType.
            this._DisplayMode = 9;
            // The wait cursor covers the synchronous StartSplitDisplayTimer call and is set back
            // to the arrow once that call returns.
            this._owner.Cursor = Cursors.Wait;

            //分割数分のスレッドを起動する
            this.StartSplitDisplayTimer((AreaModeType)STROKES_SWITCH_4E_TAGNO);

            // _prevAreaMode is recorded only after StartSplitDisplayTimer returns, so during that
            // call it still holds the area mode that was active before this click.
            this._prevAreaMode = (AreaModeType)STROKES_SWITCH_4E_TAGNO;
            this._owner.Cursor = Cursors.Arrow;
        }
        #endregion


        #region |< 64分割の表示を行うイベントハンドラです。 >|
        /// <summary>
        /// 64分割の表示を行うイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_64_Button_Click(object sender, RoutedEventArgs e)
        {
            // Here the display mode comes from STROKES_SWITCH_64_TAGNO, while the area mode passed
            // to the timer is STROKES_SWITCH_5_TAGNO.
            this._DisplayMode = STROKES_SWITCH_64_TAGNO;
            this._owner.Cursor = Cursors.Wait;

            //分割数分のスレッドを起動する
            this.StartSplitDisplayTimer((AreaModeType)STROKES_SWITCH_5_TAGNO);

            // The order matches the 49-split handler: the previous area mode is updated after the
            // timer has been started.
            this._prevAreaMode = (AreaModeType)STROKES_SWITCH_5_TAGNO;
            this._owner.Cursor = Cursors.Arrow;
        }
        #endregion


        #region |< クロッピング(1分割)表示を行います。 >|
        /// <summary>
        /// クロッピング(1分割)表示を行います。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        public void ToolbarCropping05_Button_Click(object sender, RoutedEventArgs e)
        {
            // A routed event handler cannot take the extra cu flag, so the click is forwarded to
            // the Sub method with cu left at false. Code that needs cu calls the Sub method
            // directly.
            ToolbarCropping05_Button_Click_Sub(sender, e);
        }

        /// <summary>
        /// クロッピング(1分割)表示を行います。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        public void ToolbarCropping05_Button_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            APLog.RnoteOverUSER("クロッピング5");

            //すでにクロッピング1画面なら何もしない
            if (this._owner._commonData._areaMode == AreaModeType.CROPPING1 && this._owner._commonData._croppingMode == CroppingType.CROPPING_1_TYPE1)
            {
                // The area is already in CROPPING1 with the CROPPING_1_TYPE1 layout, so the
                // request is dropped without touching the cursor or the display mode.
                return;
            }

            // A call made from code still honours the toolbar button: if the button is collapsed
            // or disabled, nothing happens. Only Collapsed is tested, so a button that is
            // Visibility.Hidden but enabled passes this check.
            if (this._owner.ToolbarCropping05.Visibility == Visibility.Collapsed
                || !this._owner.ToolbarCropping05.IsEnabled)
            {
                return;
            }

            this._owner.Cursor = Cursors.Wait;

            // _DisplayMode is changed before tbrCroppingArea_Click runs, so that call sees the new
            // mode already stored. Null sender and args are passed, and cu is handed through
            // unchanged.
            this._DisplayMode = STROKES_SWITCH_FIVE_CROPPING_TAGNO;

            // クロッピング(1分割)表示を行う
            this._owner.commonControl.tbrCroppingArea_Click(null, null, cu);

            this._owner.Cursor = Cursors.Arrow;
        }
        #endregion


        #region |< クロッピング(5分割)表示を行います。 >|
        /// <summary>
        /// クロッピング(5分割)表示を行います。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        public void ToolbarCropping01_Button_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same forwarding as the 1-split button, with cu defaulting to false.
            ToolbarCropping01_Button_Click_Sub(sender, e);
        }

        /// <summary>
        /// クロッピング(5分割)表示を行います。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        public void ToolbarCropping01_Button_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            APLog.RnoteOverUSER("クロッピング1");

            //すでにクロッピング5画面なら何もしない
            if (this._owner._commonData._areaMode == AreaModeType.CROPPING1 && this._owner._commonData._croppingMode == CroppingType.CROPPING_1_TYPE5)
            {
                // Both cropping layouts share AreaModeType.CROPPING1 and differ only in
                // _croppingMode, so CROPPING_1_TYPE5 is what marks the 5-split view as already
                // shown.
                return;
            }

            // This is the same collapsed-or-disabled guard as the 1-split path, checked against
            // ToolbarCropping01.
            if (this._owner.ToolbarCropping01.Visibility == Visibility.Collapsed
                || !this._owner.ToolbarCropping01.IsEnabled)
            {
                return;
            }

            this._owner.Cursor = Cursors.Wait;

            // Only the display mode constant differs from the 1-split path; the same
            // tbrCroppingArea_Click call performs the change.
            this._DisplayMode = STROKES_SWITCH_ONE_CROPPING_TAGNO;

            // クロッピング(5分割)表示を行う
            this._owner.commonControl.tbrCroppingArea_Click(null, null, cu);

            this._owner.Cursor = Cursors.Arrow;
        }
        #endregion

        /// <summary>
        /// Replays stored settings into the menus and views for the tab this control belongs to.
        /// Nothing happens unless the lineup is ASM300, and a TabId outside 0 to 4 changes nothing.
        /// Tab 0 goes through this class's setters. Tabs 1 to 4 use the live menu control and the
        /// owner's SvLiveMonitor calls with that tab's own LiveNData.
        /// </summary>
        private void SetSystemMenu()
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DBG, "SetSystemMenu()");
            if (ConstantManager.Lineup == ConstantManager.LineupId.ASM300)
            {
                // Read for every tab but used only by the live tabs' menuHideIndication calls.
                bool avmdTrace = RegistryAssistant.Instance.OpeData.LiveFormMenuPanelVisible;
                // The main window is cast to MasterWindow; the cast throws if the application's
                // main window is of another type.
                MasterWindow owdCo = (MasterWindow)Application.Current.MainWindow;
                if (_owner.TabId == 0)
                {
                    // Each setter gets the value already stored, so its registry write leaves the
                    // value unchanged. Its effect here is to refresh the panels and send the
                    // notification again.
                    MainFormPanelVisible(RegistryAssistant.Instance.OpeData.MainFormPanelVisible);
                    MainFormOperationPanelVisible(RegistryAssistant.Instance.OpeData.MainFormOperationPanelVisible);

                    CameraSelectDisplayMode(RegistryAssistant.Instance.OpeData.InformationBar);
                    ExtractionAudioIconMode(RegistryAssistant.Instance.OpeData.ExtractionAudioIconMode);
                    CroppingRectDisplayMode(RegistryAssistant.Instance.OpeData.CroppingRectDisplayMode);

                    // OpeFaceFrameDisplay is stored as an int, and any nonzero value counts as on.
                    OpeFaceFrameDisplay(RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay != 0);

                    // OpeFrameDisplay drives the two exclusive frame items: 1 checks
                    // before-and-after, 2 checks after only, and 0 or any other value clears both.
                    if (RegistryAssistant.Instance.OpeData.OpeFrameDisplay == 1)
                    {
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked = true;
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked = false;
                    }
                    else if (RegistryAssistant.Instance.OpeData.OpeFrameDisplay == 2)
                    {
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked = false;
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked = true;
                    }
                    else
                    {
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked = false;
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked = false;
                    }

                    // Only the value 1 checks the trajectory item; every other value unchecks it.
                    if (RegistryAssistant.Instance.OpeData.OpeTraceDisplay == 1)
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayTrajectory.IsChecked = true;
                    else
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayTrajectory.IsChecked = false;
                }
                else if (_owner.TabId == 1)
                {
                    // Tabs 1 to 4 run the same sequence, each with its own SetMenuPanelState
                    // method, LiveNData and LiveN tab item.
                    owdCo.LiveMenuControl.SetMenuPanelState1();
                    owdCo.LiveMenuControl.menuHideIndication(RegistryAssistant.Instance.Live1Data, owdCo.Live1TabItem, avmdTrace);
                    this._owner.SvLiveMonitorCameraInformationBar(RegistryAssistant.Instance.Live1Data.InfomationCameraBar);
                    this._owner.SvLiveMonitorGroupInformationBar(RegistryAssistant.Instance.Live1Data.InfomationGroupBar);
                    this._owner.SvLiveMonitorFaceFrame(RegistryAssistant.Instance.Live1Data.LiveFaceFrameDisplay);
                    this._owner.SvLiveMonitorAvmdTrace(RegistryAssistant.Instance.Live1Data.LiveTraceDisplay);
                    this._owner.SvLiveMonitorAvmdFrame(RegistryAssistant.Instance.Live1Data.LiveFrameDisplay);
                }
                else if (_owner.TabId == 2)
                {
                    owdCo.LiveMenuControl.SetMenuPanelState2();
                    owdCo.LiveMenuControl.menuHideIndication(RegistryAssistant.Instance.Live2Data, owdCo.Live2TabItem, avmdTrace);
                    this._owner.SvLiveMonitorCameraInformationBar(RegistryAssistant.Instance.Live2Data.InfomationCameraBar);
                    this._owner.SvLiveMonitorGroupInformationBar(RegistryAssistant.Instance.Live2Data.InfomationGroupBar);
                    this._owner.SvLiveMonitorFaceFrame(RegistryAssistant.Instance.Live2Data.LiveFaceFrameDisplay);
                    this._owner.SvLiveMonitorAvmdTrace(RegistryAssistant.Instance.Live2Data.LiveTraceDisplay);
                    this._owner.SvLiveMonitorAvmdFrame(RegistryAssistant.Instance.Live2Data.LiveFrameDisplay);
                }
                else if (_owner.TabId == 3)
                {
                    owdCo.LiveMenuControl.SetMenuPanelState3();
                    owdCo.LiveMenuControl.menuHideIndication(RegistryAssistant.Instance.Live3Data, owdCo.Live3TabItem, avmdTrace);
                    this._owner.SvLiveMonitorCameraInformationBar(RegistryAssistant.Instance.Live3Data.InfomationCameraBar);
                    this._owner.SvLiveMonitorGroupInformationBar(RegistryAssistant.Instance.Live3Data.InfomationGroupBar);
                    this._owner.SvLiveMonitorFaceFrame(RegistryAssistant.Instance.Live3Data.LiveFaceFrameDisplay);
                    this._owner.SvLiveMonitorAvmdTrace(RegistryAssistant.Instance.Live3Data.LiveTraceDisplay);
                    this._owner.SvLiveMonitorAvmdFrame(RegistryAssistant.Instance.Live3Data.LiveFrameDisplay);
                }
                else if (_owner.TabId == 4)
                {
                    owdCo.LiveMenuControl.SetMenuPanelState4();
                    owdCo.LiveMenuControl.menuHideIndication(RegistryAssistant.Instance.Live4Data, owdCo.Live4TabItem, avmdTrace);
                    this._owner.SvLiveMonitorCameraInformationBar(RegistryAssistant.Instance.Live4Data.InfomationCameraBar);
                    this._owner.SvLiveMonitorGroupInformationBar(RegistryAssistant.Instance.Live4Data.InfomationGroupBar);
                    this._owner.SvLiveMonitorFaceFrame(RegistryAssistant.Instance.Live4Data.LiveFaceFrameDisplay);
                    this._owner.SvLiveMonitorAvmdTrace(RegistryAssistant.Instance.Live4Data.LiveTraceDisplay);
                    this._owner.SvLiveMonitorAvmdFrame(RegistryAssistant.Instance.Live4Data.LiveFrameDisplay);
                }
            }
        }

        /// <summary>
        /// The panel flag is stored before ControlPanelDisplayMenu runs, so anything reading
        /// OpeData there sees the new value. The same flag is then passed on through
        /// SendFlgDownloadNtyEvent.
        /// </summary>
        public void MainFormPanelVisible(bool isOpen)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DBG, "MainFormPanelVisible()");
            RegistryAssistant.Instance.OpeData.MainFormPanelVisible = isOpen;
            this._owner.userLevelResourceControl.ControlPanelDisplayMenu();
            this._owner.SendFlgDownloadNtyEvent(isOpen);
        }

        /// <summary>
        /// Uses the same store-then-refresh order as MainFormPanelVisible, for the operation panel,
        /// but sends no further notification.
        /// </summary>
        public void MainFormOperationPanelVisible(bool isOpen)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DBG, "MainFormOperationPanelVisible()");
            RegistryAssistant.Instance.OpeData.MainFormOperationPanelVisible = isOpen;
            this._owner.userLevelResourceControl.ControlPanelDisplayOperation();
        }

        /// <summary>
        /// Keeps the registry InformationBar value and _G._cameraTimeDateIsChecked equal to sw,
        /// then sends CamDateChangeNty with it.
        /// </summary>
        public void CameraSelectDisplayMode(bool sw)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DBG, "CameraSelectDisplayMode()");
            RegistryAssistant.Instance.OpeData.InformationBar = sw;
            this._G._cameraTimeDateIsChecked = sw;
            WcfCtlCall(LiveIP_Assist.WcfCtl.CamDateChangeNty, sw);
        }

        public void ExtractionAudioIconMode(bool sw)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DBG, "ExtractionAudioIconMode()");
            // The chained assignment stores sw in the registry and copies the same value into
            // _G._exAudioIconAlwaysDispleayMode.
            this._G._exAudioIconAlwaysDispleayMode = RegistryAssistant.Instance.OpeData.ExtractionAudioIconMode = sw;
            // When on, two notifications go out: CIRCLE with 1, then PERSPECTIVE with 2. When off,
            // PERSPECTIVE gets 3, and a further 0 follows only while MicSettingGrid is not
            // visible; with the grid shown, the off case ends at 3.
            if (sw)
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.ExtractionAudioNty, SvExtractionAudioNtyData.AudioType.CIRCLE, "1");
                WcfCtlCall(LiveIP_Assist.WcfCtl.ExtractionAudioNty, SvExtractionAudioNtyData.AudioType.PERSPECTIVE, "2");
            }
            else
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.ExtractionAudioNty, SvExtractionAudioNtyData.AudioType.PERSPECTIVE, "3");
                if (!_owner.MicSettingGrid.IsVisible)
                {
                    WcfCtlCall(LiveIP_Assist.WcfCtl.ExtractionAudioNty, SvExtractionAudioNtyData.AudioType.PERSPECTIVE, "0");
                }
            }
        }

        /// <summary>
        /// Both branches send CroppingNty with the current _G._areaMode as an int and
        /// _G._selectArea. Only the flag string differs: 1 for on and 0 for off.
        /// </summary>
        public void CroppingRectDisplayMode(bool sw)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DBG, "CroppingRectDisplayMode()");
            RegistryAssistant.Instance.OpeData.CroppingRectDisplayMode = sw;
            if (sw)
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.CroppingNty, SvCroppingNtyData.CroppingAreaType.PERSPECTIVE, "1", (int)this._G._areaMode, this._G._selectArea);
            }
            else
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.CroppingNty, SvCroppingNtyData.CroppingAreaType.PERSPECTIVE, "0", (int)this._G._areaMode, this._G._selectArea);
            }
        }

        public void OpeFaceFrameDisplay(bool sw)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DBG, "OpeFaceFrameDisplay()");
            // The bool is stored as 1 or 0 in both the registry and FaceFrameValid, and that int
            // is what FaceflameCheckNty receives.
            RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay = sw ? 1 : 0;

            FaceFrameValid = sw ? 1 : 0;
            WcfCtlCall(LiveIP_Assist.WcfCtl.FaceflameCheckNty, FaceFrameValid);

        }

        /// <summary>
        /// Handles the before-and-after frame item, and does nothing while _G._firstAvmdFrame is
        /// true. Checking it stores 1 in OpeFrameDisplay and _G._avmdFrameValid, notifies, logs,
        /// then unchecks the after-only item. Unchecking stores 0 only when the after-only item is
        /// also unchecked and a nonzero value is stored. So clearing this item while the other
        /// holds 2 leaves 2 in place.
        /// </summary>
        public void DisplayFrameBeforeAfter_CheckChanged(bool sw)
        {
            try
            {
                if (!this._G._firstAvmdFrame)
                {
                    if (sw)
                    {
                        // The values are stored before the WCF call. If that call or the log write
                        // throws, the catch below logs it, the stored 1 remains, and the
                        // after-only item is not unchecked.
                        RegistryAssistant.Instance.OpeData.OpeFrameDisplay = this._G._avmdFrameValid = 1;
                        WcfCtlCall(LiveIP_Assist.WcfCtl.AvmdCheckNty, SvAvmdCheckNtyData.AvmdType.FRAME, this._G._avmdFrameValid);
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_AVMD_FRAME", false, false, false, this._G, false);
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked = false;
                    }
                    else if (!((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameAfter.IsChecked
                    && RegistryAssistant.Instance.OpeData.OpeFrameDisplay != 0)
                    {
                        // 解析前と解析後のチェックがOFFならフレーム表示をOFFにする
                        RegistryAssistant.Instance.OpeData.OpeFrameDisplay = this._G._avmdFrameValid = 0;
                        WcfCtlCall(LiveIP_Assist.WcfCtl.AvmdCheckNty, SvAvmdCheckNtyData.AvmdType.FRAME, this._G._avmdFrameValid);
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_AVMD_NOT_FRAME", false, false, false, this._G, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the handler here and is only logged at DBG level, not
                // rethrown.
                APLog.Print("ERROR", APLog.LogLevel.DBG, "WCFサービスでエラー発生。" + ex);
            }

        }

        /// <summary>
        /// Mirrors the before-and-after handler for the after-only item, which uses 2. Checking it
        /// stores 2 and unchecks the other item. Unchecking it stores 0 only when the other item is
        /// also unchecked and the stored value is nonzero. Nothing happens while _G._firstAvmdFrame
        /// is true.
        /// </summary>
        public void DisplayFrameAfter_CheckChanged(bool sw)
        {
            try
            {
                if (!this._G._firstAvmdFrame)
                {
                    APLog.Print("MainForm", APLog.LogLevel.DBG, "mnuAvmdFrame2_CheckedChanged");
                    if (sw)
                    {
                        RegistryAssistant.Instance.OpeData.OpeFrameDisplay = this._G._avmdFrameValid = 2;
                        WcfCtlCall(LiveIP_Assist.WcfCtl.AvmdCheckNty, SvAvmdCheckNtyData.AvmdType.FRAME, this._G._avmdFrameValid);
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_AVMD_FRAME2", false, false, false, this._G, false);
                        ((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked = false;
                    }
                    else if (!((MasterWindow)Application.Current.MainWindow).menuFlyout.OpeViewSettingFlyout.DisplayFrameBeforeAfter.IsChecked
                    && RegistryAssistant.Instance.OpeData.OpeFrameDisplay != 0)
                    {
                        // 解析前と解析後のチェックがOFFならフレーム表示をOFFにする
                        RegistryAssistant.Instance.OpeData.OpeFrameDisplay = this._G._avmdFrameValid = 0;
                        WcfCtlCall(LiveIP_Assist.WcfCtl.AvmdCheckNty, SvAvmdCheckNtyData.AvmdType.FRAME, this._G._avmdFrameValid);
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_AVMD_NOT_FRAME", false, false, false, this._G, false);
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("ERROR", APLog.LogLevel.DBG, "WCFサービスでエラー発生。" + ex);
            }

        }

        /// <summary>
        /// Skipped entirely while _G._firstAvmdTraceLine is true. Otherwise the nested assignment
        /// turns sw into 1 or 0 in _G._traceLineValid and the registry, and TRACELINE is notified
        /// with that value.
        /// </summary>
        public void OpeTraceDisplay(bool sw)
        {
            try
            {
                if (!this._G._firstAvmdTraceLine)
                {
                    APLog.Print("MainForm", APLog.LogLevel.DBG, "mnuAvmdTraceLine_CheckedChanged");
                    RegistryAssistant.Instance.OpeData.OpeTraceDisplay = (this._G._traceLineValid = sw ? 1 : 0);
                    WcfCtlCall(LiveIP_Assist.WcfCtl.AvmdCheckNty, SvAvmdCheckNtyData.AvmdType.TRACELINE, this._G._traceLineValid);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, the same as in the frame handlers.
                APLog.Print("ERROR", APLog.LogLevel.DBG, "WCFサービスでエラー発生。" + ex);
            }
        }

        /// <summary>
        /// Sends a FISHEYE_CONFIG_4 notification with zero arguments, marks _G.PlayState as STOP,
        /// then sends CMD_ASI_INPUT_STOP with IntPtr.Zero. The null-conditional calls skip both
        /// notifications when LiveIP_Assist or its WcfCtl is null, but PlayState is still set.
        /// </summary>
        public void StopPlay()
        {
            LiveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.FISHEYE_CONFIG_4,0,0);
            this._G.PlayState = PlayStateType.STOP;
            LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.CMD_ASI_INPUT_STOP, System.IntPtr.Zero);
        }
    }
}
