/*
 * Handles the display control's toolbar actions: returning to live video, playing from a chosen
 * date and time, and saving or printing a still picture. None of the handlers does its work
 * directly. Each wraps it in a delegate and passes it to SetAction on the WCF control helper. The
 * live and date paths share one sequence: suppress controller events through DisposeDataMode, stop
 * report timers, reset audio extraction and cropping, collapse a multi-area layout to one area and
 * send a 64-slot area list under a mutex, then set the play state and notify. They release
 * exclusion control through EndExclusionCtlNty in finally blocks. The picture handlers pass their
 * cu flag through the shared _cu field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// Exclusion control is acquired inside the delegate, so if LiveIP_Assist or WcfCtl is
        /// null, SetAction is never reached and nothing at all happens, not even the acquisition.
        /// </summary>
        private void LatestVideoButton_Click(object sender, RoutedEventArgs e)
        {
            Action action = delegate ()
            {
                // When true, the finally block skips EndExclusionCtlNty. It is set when
                // acquisition fails, so nothing is released, and also after the area count change
                // below; otherwise every exit, including an exception, releases ASM300LIVE.
                Boolean isExclusionControl = false;
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("DisplayControl", FW.APLogLib.APLog.LogLevel.INF, "LatestVideoButton_Click()");
                try
                {
                    // 制御権を取得(違う制御権を取得している場合は警告メッセージを出して処理終了)戻り値を判断
                    if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.ASM300LIVE, _owner))
                    {
                        isExclusionControl = true;
                        // This return still runs the finally block, so DisposeDataMode is reset to
                        // false and JudgmentFlag set to true even on this early exit.
                        return;
                    }
                    //画像一覧クリック時にイベントテーブルからの再生を終了させる
                    FW.APLogLib.APLog.RnoteOverUSER("最新画像ボタン");
                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        // Held true only while this delegate runs; the finally block sets it back
                        // to false on every exit path.
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                    }
                    //テーブル復帰用タイマおよび未確認アラーム画像チェック用タイマ停止
                    StopImageAreaReportEntry();

                    // Audio extraction and cropping are reset using the current area mode and
                    // selection, before the collapse below changes _areaMode to ONE.
                    LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.CAMERA, "0");
                    LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.ALL, "0", (Int32)this._G._areaMode, this._G._selectArea);

                    // Cleared before any layout change, so no previous group stays selected after
                    // switching to live.
                    this._G._lastGroupID = 0;
                    // On camera control panel pages 2 and 3, the mic return handler is called
                    // directly with null sender and arguments to leave that page.
                    if (_G.cameraControlPanelPage == 2 || _G.cameraControlPanelPage == 3)
                    {
                        _owner.commonControl.picMicReturn_MouseClick(null, null);
                    }

                    // Only the NINE, SIXTEEN, SIXTYFOUR and MEGA layouts are collapsed; for
                    // example, in SIXTEEN mode the display becomes a single area, while ONE mode
                    // skips this whole block.
                    if (this._G._areaMode == AreaModeType.NINE || this._G._areaMode == AreaModeType.SIXTEEN || this._G._areaMode == AreaModeType.SIXTYFOUR || this._G._areaMode == AreaModeType.MEGA)
                    {
                        //全エリアクリアニーズを送信
                        LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                        // The mode is set before the resize and selectAreaNoCheck, which read the
                        // new mode; _selectArea is passed by ref and may be rewritten for the
                        // single-area layout.
                        this._G._areaMode = AreaModeType.ONE;
                        liveMainFormIP_resize();
                        selectAreaNoCheck(this._G._areaMode, ref _G._selectArea);
                        //ライブエリア数を変更ロジックへ依頼
                        ChangeRaiseNumberOfArea(this._G._areaMode, (int)_G._selectArea, ConstantManager.CallControls.ASM300LIVE, -1);
                        // From here on, the finally block no longer sends EndExclusionCtlNty for
                        // this path.
                        isExclusionControl = true;

                        //Ok条件設定
                        List<ImageAreaInfoData> area = new List<ImageAreaInfoData>();
                        // All 64 _areaInfo slots are copied whatever the mode, so _areaInfo needs
                        // at least 64 entries, each with non-null imageInfo and additionImageInfo;
                        // otherwise the exception is rethrown after the finally block runs.
                        for (Int32 index = 0; index < 64; index++)
                        {
                            ImageAreaInfoData imageArea = new ImageAreaInfoData();
                            imageArea.width = this._G._areaInfo[index].width;
                            imageArea.height = this._G._areaInfo[index].height;
                            imageArea.locationX = this._G._areaInfo[index].locationX;
                            imageArea.locationY = this._G._areaInfo[index].locationY;
                            imageArea.equipmentID = this._G._areaInfo[index].imageInfo.equipmentID;
                            imageArea.cameraID = this._G._areaInfo[index].imageInfo.cameraID;
                            imageArea.cameraCH = this._G._areaInfo[index].imageInfo.cameraCH;
                            imageArea.getTarget = this._G._areaInfo[index].imageInfo.getTarget;
                            imageArea.type = this._G._areaInfo[index].imageInfo.type;
                            imageArea.alarmMessage = this._G._areaInfo[index].imageInfo.additionImageInfo.alarmMessage;
                            area.Add(imageArea);
                        }
                        // Held only while the area list is stopped and resent; the finally below
                        // releases it even if a notification throws.
                        AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                        try
                        {
                        // areaMode and selectArea are read after the collapse, so they report ONE
                        // and the rechecked selection; StopAllAreaNty is sent before ImageInfoNty.
                        SvImageInfoNtyData okCondition = new SvImageInfoNtyData();
                        okCondition.areaMode = (Int32)this._G._areaMode;
                        okCondition.selectArea = (Int32)this._G._selectArea;
                        okCondition.area = area;
                        LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                        LiveIP_Assist?.WcfCtl?.ImageInfoNty(okCondition);
                        }
                        finally
                        {
                            AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                        }

                        // Called after the mutex is released, so the area click handling runs
                        // outside the locked section.
                        imageArea_AreaClick();
                    }

                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        // Set false only for the calls below; the finally block always sets it
                        // back to true.
                        _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    // The display, PlayState and HDD command all switch to LIVE together;
                    // AreaImageNty(true) re-enables the area images cleared earlier with
                    // AreaImageNty(false).
                    _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.LIVE);
                    this._G.PlayState = PlayStateType.LIVE;
                    LiveIP_Assist?.WcfCtl?.HddCommandNty(SvHddCommandNtyData.CommandType.LIVE_START, IntPtr.Zero);
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_SIMPLE-PLAY_CLICK_LATEST_IMAGE", true, true, true, this._G, false);
                    // Reached only when every step above succeeds; the early return and exceptions
                    // leave _forceSyncMove unchanged.
                    this._G._forceSyncMove = true;
                }
                catch
                {
                    // The rethrow keeps the original stack trace; the finally block still runs
                    // first.
                    throw;
                }
                finally
                {
                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    }
                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                    }

                    // Exception発生時、制御権のExclusion状態の解除を行う
                    if (!isExclusionControl)
                    {
                        LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.ASM300LIVE);
                    }
                }
            };
            // The delegate is queued here, not run; its work happens whenever SetAction executes
            // it.
            this.LiveIP_Assist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// Unlike the live button, this acquires exclusion control on the calling thread before
        /// anything is queued, and returns without queuing if that fails.
        /// </summary>
        private void EasyPlayButton_Click(object sender, RoutedEventArgs e)
        {
            // 制御権を取得(違う制御権を取得している場合は警告メッセージを出して処理終了)戻り値を判断
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.ASM300LIVE, _owner))
            {
                return;
            }
            FW.APLogLib.APLog.RnoteOverUSER("日時再生クリック");
            // IsChecked is a nullable bool, so Value throws InvalidOperationException if the check
            // box is in the indeterminate state.
            Boolean sdPlayCheckBox = _owner.SdPlayCheckBox.IsChecked.Value;

            DateTime selectedDate;
            // If the calendar has no selection, the displayed date is used instead.
            if (_owner.QuickPlaybackCalendar.SelectedDate != null)
            {
                selectedDate = (DateTime)(_owner.QuickPlaybackCalendar.SelectedDate);
            }
            else
            {
                selectedDate = _owner.QuickPlaybackCalendar.DisplayDate;
            }

            // Hour and minute are added to the date; if it is at midnight, hour 13 and minute 45
            // give 13:45 that day. A null SelectedValue throws NullReferenceException, and
            // non-numeric text throws FormatException.
            selectedDate = selectedDate.AddHours(System.Int32.Parse(_owner.HourComboBox.SelectedValue.ToString()));
            selectedDate = selectedDate.AddMinutes(System.Int32.Parse(_owner.MinuteComboBox.SelectedValue.ToString()));
            this.DatePlayAction(sdPlayCheckBox, selectedDate, ConstantManager.CallControls.ASM300LIVE);
        }

        /// <summary>
        /// DatePlayCommand 外部命令から日時再生をしたい場合は、こちらを呼ぶ
        /// </summary>
        /// <param name="datetime"></param>
        public void DatePlayCommand(DateTime datetime, bool exFlg)
        {
            // 制御権をExternalCautom取得している想定
            bool sdPlayCheckBox = false;
            // No exclusion control is acquired here; EXTERNAL_CUSTOM is passed only so the finally
            // block in DatePlayAction releases that control. SD playback is always off on this
            // path.
            DatePlayAction(sdPlayCheckBox, datetime, ConstantManager.CallControls.EXTERNAL_CUSTOM, exFlg);
        }

        /// <summary>
        /// DatePlayAction
        /// </summary>
        /// <param name="sdPlayCheckBox"></param>
        /// <param name="selectedDate"></param>
        private void DatePlayAction(bool sdPlayCheckBox, DateTime selectedDate, ConstantManager.CallControls callControl, bool exFlg = false)
        {
            // Shared by the date button and the external command; callControl decides which
            // control EndExclusionCtlNty releases, and exFlg decides which operation log key is
            // written.
            Action action = delegate ()
            {
                Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("DisplayControl", FW.APLogLib.APLog.LogLevel.INF, "EasyPlayButton_Click()");
                try
                {
                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                    }

                    // Stops the control timer before the report timers; the live button path does
                    // not call this.
                    StopControlTimer();

                    //テーブル復帰用タイマおよび未確認アラーム画像チェック用タイマ停止
                    StopImageAreaReportEntry();

                    LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.CAMERA, "0");
                    LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.ALL, "0", (Int32)this._G._areaMode, this._G._selectArea);

                    this._G._lastGroupID = 0;
                    if (_G.cameraControlPanelPage == 2 || _G.cameraControlPanelPage == 3)
                    {
                        _owner.commonControl.picMicReturn_MouseClick(null, null);
                    }

                    if (this._G._areaMode == AreaModeType.NINE || this._G._areaMode == AreaModeType.SIXTEEN || this._G._areaMode == AreaModeType.SIXTYFOUR || this._G._areaMode == AreaModeType.MEGA)
                    {
                        //全エリアクリアニーズを送信
                        LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                        this._G._areaMode = AreaModeType.ONE;
                        // MainFormIPのresize処理呼び出し
                        liveMainFormIP_resize();
                        selectAreaNoCheck(this._G._areaMode, ref _G._selectArea);
                        //ライブエリア数を変更ロジックへ依頼
                        ChangeRaiseNumberOfArea(this._G._areaMode, (int)_G._selectArea, ConstantManager.CallControls.SEARCH, -1);
                        //Ok条件設定
                        List<ImageAreaInfoData> area = new List<ImageAreaInfoData>();
                        for (Int32 index = 0; index < 64; index++)
                        {
                            ImageAreaInfoData imageArea = new ImageAreaInfoData();
                            imageArea.width = this._G._areaInfo[index].width;
                            imageArea.height = this._G._areaInfo[index].height;
                            imageArea.locationX = this._G._areaInfo[index].locationX;
                            imageArea.locationY = this._G._areaInfo[index].locationY;
                            imageArea.equipmentID = this._G._areaInfo[index].imageInfo.equipmentID;
                            imageArea.cameraID = this._G._areaInfo[index].imageInfo.cameraID;
                            imageArea.cameraCH = this._G._areaInfo[index].imageInfo.cameraCH;
                            imageArea.getTarget = this._G._areaInfo[index].imageInfo.getTarget;
                            imageArea.type = this._G._areaInfo[index].imageInfo.type;
                            imageArea.alarmMessage = this._G._areaInfo[index].imageInfo.additionImageInfo.alarmMessage;
                            area.Add(imageArea);
                        }
                        AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                        try
                        {
                        SvImageInfoNtyData okCondition = new SvImageInfoNtyData();
                        okCondition.areaMode = (Int32)this._G._areaMode;
                        okCondition.selectArea = (Int32)this._G._selectArea;
                        okCondition.area = area;
                        LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                        LiveIP_Assist?.WcfCtl?.ImageInfoNty(okCondition);
                        }
                        finally
                        {
                            AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                        }

                        imageArea_AreaClick();
                    }

                    // The SD check applies only when SD playback is requested and the selected
                    // area has a nonzero equipment ID; an empty area (ID 0) skips it.
                    if ((sdPlayCheckBox) && (_G._areaInfo[_G._selectArea].imageInfo.equipmentID != 0))
                    {
                        // For these five icon types a warning is shown and playback stops. The
                        // finally block still releases exclusion control, but a layout already
                        // collapsed above stays as a single area.
                        if ((_G._areaInfo[_G._selectArea].imageInfo.iconType == "HD300") ||
                            (_G._areaInfo[_G._selectArea].imageInfo.iconType == "HD600") ||
                            (_G._areaInfo[_G._selectArea].imageInfo.iconType == "NV200") ||
                            (_G._areaInfo[_G._selectArea].imageInfo.iconType == "ASR500") ||
                            (_G._areaInfo[_G._selectArea].imageInfo.iconType == "VI")
                            )
                        {
                            MessageBox.Show(MainAPResource.MF_MSG_SIMPLE_PLAY_SD_ERR, MainAPResource.MF_MSG_DOWNLOAD_START_ERR_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                            return;
                        }
                    }

                    // The search time sent is the LocalTime of this wrapper, not the DateTime
                    // itself.
                    AsDateTime pickupDateTime = new AsDateTime(selectedDate);

                    // The target time and its display flag are stored before SearchPlayNty is
                    // sent.
                    _G._goToDateTime = selectedDate;
                    this._G._displayGoToDateFlg = true;

                    SvSearchPlayNtyData okData = new SvSearchPlayNtyData();
                    okData.searchTime = pickupDateTime.LocalTime;
                    // The display mode, the sdSearchStatus sent and PlayState are always set from
                    // the same branch, so the three stay consistent: SD_SEARCH when SD is checked,
                    // LIVE otherwise.
                    if (sdPlayCheckBox)
                    {
                        _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.SD_SEARCH);
                        okData.sdSearchStatus = (Int32)SdSearchStatus.SD_SEARCH;
                        this._G.PlayState = PlayStateType.SD_SEARCH;
                    }
                    else
                    {
                        _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.LIVE);
                        okData.sdSearchStatus = (Int32)SdSearchStatus.LIVE;
                        this._G.PlayState = PlayStateType.LIVE;
                    }

                    LiveIP_Assist?.WcfCtl?.SearchPlayNty(SvSearchPlayNtyData.SearchPlayType.SEARCH_GODATE, okData, false);
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
                    // External commands log under their own key and pass true as the last
                    // argument; button clicks pass false.
                    if (exFlg)
                    {
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_PLAYDATE", true, true, true, this._G, true);
                    }
                    else
                    {
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_SIMPLE-PLAY_CLICK_SEARCH_TIME", true, true, true, this._G, false);
                    }
                    this._G._forceSyncMove = true;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (_owner.cu950Control.cu950ControllerEventManager != null)
                    {
                        _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    }
                    // Runs on every exit, including the SD warning return and exceptions. Unlike
                    // the live path, it does not reset JudgmentFlag here.
                    LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(callControl);
                }
            };
            this.LiveIP_Assist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// The toolbar button always uses cu false; the Sub method takes a cu flag from other
        /// callers.
        /// </summary>
        public void PicturePreservationButton_Click(object sender, RoutedEventArgs e)
        {
            PicturePreservationButton_Click_Sub(sender, e, false);
        }

        public void PicturePreservationButton_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {

            // Returns without queuing anything when the toolbar button is hidden or disabled,
            // whatever the caller.
            if ((_owner.ToolbarPicturePreservation.Visibility == Visibility.Collapsed) ||
                (!(_owner.ToolbarPicturePreservation.IsEnabled))) //2次対応(暫定)
            {
                return;
            }

            // Any nonzero ImageSave registry value maps to 1 and only 0 gives 0; for example, 2
            // gives saveType 1.
            Int32 saveType = 0;
            //（既存のMICスタックを使うため）一気に実行してその後にMIC停止するために一つのAsyncで実行する
            if (RegistryRemoteObjectWrapper.GetIntRegistry(
                "ASM300_Setting", "ImageSave") == 0)
            {
                saveType = 0;
            }
            else
            {
                saveType = 1;
            }

            // The delegate reads the _cu field when it runs, not the value captured now, so it
            // sees whatever value was assigned last.
            _cu = cu;

            Action action = delegate ()
            {
                // The save request and the audio reset are queued as one delegate, so the audio
                // reset always follows the save.
                _owner.LiveIPAssist?.WcfCtl?.StillPictureNty(SvStillPictureNtyData.PicutureType.SAVE_PICTURE, saveType, _cu);
                _owner.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.CAMERA, "0");
            };
            this.LiveIP_Assist?.WcfCtl?.SetAction(action);
        }

        public void PrintButton_Click(object sender, RoutedEventArgs e)
        {

            PrintButton_Click_Sub(sender, e, false);
        }

        /// <summary>
        /// Same guard and queuing as the picture save; printing always sends type PRINT_PICTURE
        /// with 0 and never reads the registry.
        /// </summary>
        public void PrintButton_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            if ((_owner.ToolbarPrint.Visibility == Visibility.Collapsed) ||
                (!(_owner.ToolbarPrint.IsEnabled))) //2次対応(暫定)
            {
                return;
            }

            _cu = cu;

            Action action = delegate ()
            {
                _owner.LiveIPAssist?.WcfCtl?.StillPictureNty(SvStillPictureNtyData.PicutureType.PRINT_PICTURE, 0, _cu);
                _owner.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.CAMERA, "0");
            };
            this.LiveIP_Assist?.WcfCtl?.SetAction(action);
        }
    }
}
