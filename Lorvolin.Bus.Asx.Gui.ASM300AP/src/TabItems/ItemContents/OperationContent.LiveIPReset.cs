/*
 * Resets the live-image server and this view's shared state when the screen switches to the
 * operator view or back to live, and manages the life-check timer. The two reset methods do not
 * run their work directly: each wraps its whole sequence of WcfCtl notices in one Action and hands
 * it to WcfCtl.SetAction. Both go through the 64 entries of _commonData._areaInfo and blank any
 * area whose equipment or camera lookup fails or that Check4StreamCameraOtherThan1ch flags. The
 * resulting layout is sent as StopAllAreaNty followed by ImageInfoNty while AsmMutex.MutexMessage
 * is held. When the current layout needs more screens than maxScreen, InitializeFromResetLiveIP
 * drops back to the single layout, and UI element changes are posted through
 * Dispatcher.BeginInvoke.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using PLogic = Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.ASDBService;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Men = System.Windows.Controls.Menu;
using Point = System.Windows.Point;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : System.Windows.Controls.Border, IDisposable
    {
        /// <summary>
        /// Restarts the life-check timer only while the view is shown; when IsShown is false it
        /// logs at ERROR level and returns without touching the timer. The timer is used without a
        /// null-conditional here, so a missing timer or any exception from Stop or Reboot ends up
        /// in the catch block, where it is logged and not rethrown.
        /// </summary>
        public void RebootChildControl()
        {
            // The reflected method is used only to build the "Type.Method" tag that every log line
            // in this method shares.
            var methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(
                    methodBase.ReflectedType.Name + "." + methodBase.Name,
                    APLog.LogLevel.Detail,
                    "Start");

            if (!this.IsShown)
            {
                APLog.Print(
                        methodBase.ReflectedType.Name + "." + methodBase.Name,
                        APLog.LogLevel.ERROR,
                        "IsShown == false return.");
                return;
            }

            try
            {
                APLog.Print(
                        methodBase.ReflectedType.Name + "." + methodBase.Name,
                        APLog.LogLevel.Detail,
                        "_liveIpLifeCheckTimer.Stop(), Reboot()");
                // Stop is called before Reboot. TerminateChildControl follows the same Stop-first
                // order before Terminate.
                this._liveIpLifeCheckTimer.Stop();
                this._liveIpLifeCheckTimer.Reboot();
            }
            catch (Exception ex)
            {
                APLog.Print(
                        methodBase.ReflectedType.Name + "." + methodBase.Name,
                        APLog.LogLevel.ERROR,
                        "RebootChildControl ex=" + ex);
            }

        }





        /// <summary>
        /// Unlike RebootChildControl, this uses null-conditional calls, so a timer that was never
        /// created is skipped quietly instead of going to the catch block. An exception from Stop
        /// or Terminate is logged under the "ERROR" tag and not rethrown.
        /// </summary>
        private void TerminateChildControl()
        {
            try
            {
                APLog.Print("DEBUG", APLog.LogLevel.Debug, "TerminateChildControl start");
                this._liveIpLifeCheckTimer?.Stop();
                this._liveIpLifeCheckTimer?.Terminate();
            }
            catch (Exception ex)
            {
                APLog.Print(
                        "ERROR",
                        APLog.LogLevel.ERROR,
                        "TerminateChildControl " + ex);
            }
        }


        // 操作画面表示時に各機能に設定を反映する
        public void ResetLiveIpForOpe(int maxScreen)
        {
            // The whole operator-view reset is captured in this lambda. maxScreen is fixed when
            // ResetLiveIpForOpe is called, but every _commonData field and registry setting is
            // read only when the action actually runs.
            Action action = () =>
            {
                // A single try wraps every notice, so the first exception skips all the notices
                // after it. The exception is only logged.
                try
                {
                    //操作からライブになった時にPlayContinueが有効だったら続きから再生バックグラウド画像を作成するようにする
                    if (this._commonData.PlayState != PlayStateType.None
                        && (RegistryAssistant.Instance.PlayContiniue))
                    {
                        // 続きから再生用のバックグランド要求
                        _liveIP_Assist?.WcfCtl?.PlayContinueStartNty();
                    }

                    //サーバで保持している画像が、最新レイアウトのIPを選択していなかったので、
                    //インメモリマップに保持しているカメラ情報をクリアし、サーバにも画像を取り直し要求する。
                    DragDropMemoryMap.ClearMemoryMap();

                    //サーバに全映像要求
                    _liveIP_Assist?.WcfCtl?.AreaImageNty(false);

                    // checkFlag keeps the value 0 in this method. downloadFlag becomes 1 only when
                    // MainFormPanelVisible compares equal to true; any other value leaves it at 0.
                    int checkFlag = 0;
                    int downloadFlag = 0;
                    //ダウンロードしたのチェックON/OFF状態によってフラグを切り替える
                    if (RegistryAssistant.Instance.OpeData.MainFormPanelVisible == true)
                    {
                        downloadFlag = 1;
                    }
                    else
                    {
                        downloadFlag = 0;
                    }

                    //サーバにフラグ通知
                    _liveIP_Assist?.WcfCtl?.FlgDownloadNty(checkFlag, downloadFlag);
                    //サーバに音量通知
                    SvVolumeNtyData.VolumeType volVolumeType = SvVolumeNtyData.VolumeType.ASM_SRV_AUUDIO_VOLUME_TYPE;
                    // The stored volume is passed through unchanged; this code does no range check
                    // on it.
                    _liveIP_Assist?.WcfCtl?.VolumeNty(volVolumeType, _commonData._volume);

                    //サーバに動体検知枠自動表示通知
                    SvAvmdCheckNtyData.AvmdType avmdType = SvAvmdCheckNtyData.AvmdType.ASM_SRV_AVMD_FREM_TYPE;
                    // The AVMD frame and trace-line settings are kept as ints in _commonData and
                    // forwarded as they are, each with its own AvmdType.
                    int avmdFrameValid = _commonData._avmdFrameValid;
                    _liveIP_Assist?.WcfCtl?.AvmdCheckNty(avmdType, avmdFrameValid);

                    //サーバに動体検知トレーサー通知
                    SvAvmdCheckNtyData.AvmdType avmdType2 = SvAvmdCheckNtyData.AvmdType.LINE_AVMD_FRAME_TYPE;
                    int avmdTraceLineValid = _commonData._traceLineValid;
                    _liveIP_Assist?.WcfCtl?.AvmdCheckNty(avmdType2, avmdTraceLineValid);

                    //サーバに再生リセット通知
                    // マルチ再生の時はハードミュート、その他はハード解除
                    SvResetSelNtyData.ResetType resetType = SvResetSelNtyData.ResetType.ASM_SRV_RESET_TYPE_NONE;
                    // The reset notice always uses ResetType NONE and carries the current _mute
                    // value as its selector.
                    int resetSel = _commonData._mute;
                    _liveIP_Assist?.WcfCtl?.ResetSelNty(resetType, resetSel);

                    // Both branches keep _imageInformation equal to the camera date checkbox state
                    // and send the same boolean to the server, so the local flag and the server
                    // stay in step.
                    if (_commonData._cameraTimeDateIsChecked)
                    {
                        _commonData._imageInformation = true;
                        _liveIP_Assist?.WcfCtl?.CamDateChangeNty(true);
                    }
                    else
                    {
                        _commonData._imageInformation = false;
                        _liveIP_Assist?.WcfCtl?.CamDateChangeNty(false);
                    }
                    // マルチ再生の時の抽出音声
                    _liveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.ASM_SRV_AUDIO_TYPE_EXTRACTION_CAMERA_CH, "0");

                    // クロッピング表示
                    _liveIP_Assist?.WcfCtl?.CroppingNty(
                        SvCroppingNtyData.CroppingAreaType.ASM_SRV_CROPPING_AREA_TYPE_ALL,
                        "0",
                        (int)_commonData._areaMode,
                        _commonData._selectArea);


                    //サーバにクロッピング枠表示通知
                    _displayControl.CroppingRectDisplayMode(RegistryAssistant.Instance.OpeData.CroppingRectDisplayMode);

                    // The last group ID is cleared on every operator reset.
                    _commonData._lastGroupID = 0;


                    //サーバにPC診断結果通知
                    SvMorPcNtyData svMorPcNtyData = new SvMorPcNtyData();
                    // Both branches send MorPcNty with the same type; the only difference is
                    // pcMorFlag, which ends up equal to _pcMorCheckFlag.
                    if (_commonData._pcMorCheckFlag == true)
                    {
                        svMorPcNtyData.pcMorFlag = true;
                        // The constant 0 converts implicitly to any C# enum, so this selects
                        // whichever MorPcType member has the value 0.
                        SvMorPcNtyData.MorPcType morPcType = 0;
                        _liveIP_Assist?.WcfCtl?.MorPcNty(morPcType, svMorPcNtyData);
                    }
                    else
                    {
                        svMorPcNtyData.pcMorFlag = false;
                        SvMorPcNtyData.MorPcType morPcType = 0;
                        _liveIP_Assist?.WcfCtl?.MorPcNty(morPcType, svMorPcNtyData);
                    }

                    //サーバにマルチ再生での抽出音声無し通知
                    _liveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.ASM_SRV_AUDIO_TYPE_EXTRACTION_END, "");

                    // 表示無しのフェイスフレームの表示をOFFにする
                    ResetFaceFrame();
                    // 表示無しの特殊映像の表示をOFFにする
                    ResetEvMode();

                    // These calls run after the END extraction-audio notice above, so any
                    // extraction-audio notices that mnuExtractionAudioMode sends reach the server
                    // after that END notice.
                    _commonControl.SetExtractionAudioIconMode();
                    mnuExtractionAudioMode();

                    // If the current layout needs more screens than allowed, the layout is reset
                    // to Type_Lay1 with all areas blank, and the Lay1 branch below is then taken.
                    // For example, a layout count of 16 against a maxScreen of 9 triggers the
                    // reset.
                    if (displayControl.AreaModeToScreenCnt(_commonData._areaMode) > maxScreen)
                    {
                        InitializeFromResetLiveIP();
                    }

                    // Becomes true as soon as any area passes the equipment and camera check. If
                    // it is still false after the loops, PlayState is cleared, which also skips
                    // the playback notices further down.
                    bool ScreenFull = false;

                    //サーバに画像の位置などを通知
                    List<ImageAreaInfoData> listData = new List<ImageAreaInfoData>();
                    // In the single layout, only list entry 0 can carry a picture. It uses area
                    // 0's geometry with the selected area's image; entries 1 to 63 are always all
                    // zeros.
                    if (_commonData._areaMode == AreaModeType.Type_Lay1)
                    {
                        // The list always holds exactly 64 entries, so _areaInfo must have at
                        // least 64 elements.
                        for (int i = 0; i < 64; i++)
                        {
                            //-----------------------------
                            //一時変数生成
                            ImageAreaInfoData data = new ImageAreaInfoData();
                            //-----------------------------
                            //エリア情報追加
                            if (i == 0)
                            {
                                EquipmentModel equipmentModel = null;
                                CameraModel cameraModel = null;

                                // The conditions short-circuit: a lookup counts as successful only
                                // when it returns 0, and the camera lookup is skipped if the
                                // equipment lookup fails. The single layout passes 2 to
                                // Check4StreamCameraOtherThan1ch.
                                if (ASDBRemoteObjectWrapper.GetEquipmentInfo(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID, ref equipmentModel) == 0
                                    && ASDBRemoteObjectWrapper.GetCameraInfo(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID, ref cameraModel)
                                    == 0
                                    && !Check4StreamCameraOtherThan1ch(equipmentModel, cameraModel, 2))
                                {
                                    // The geometry comes from area 0, but the equipment, camera,
                                    // target, type and alarm fields come from the selected area.
                                    data.width = _commonData._areaInfo[0].width;
                                    data.height = _commonData._areaInfo[0].height;
                                    data.locationX = _commonData._areaInfo[0].locationX;
                                    data.locationY = _commonData._areaInfo[0].locationY;
                                    data.equipmentID = _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID;
                                    data.cameraID = _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID;
                                    data.getTarget = _commonData._areaInfo[_commonData._selectArea].imageInfo.getTarget;
                                    data.type = _commonData._areaInfo[_commonData._selectArea].imageInfo.type;
                                    data.alarmMessage = _commonData._areaInfo[_commonData._selectArea].imageInfo.additionImageInfo.alarmMessage;
                                    ScreenFull = true;
                                    // Swaps the image info of the selected area and area 0, so
                                    // that area 0 holds what was displayed. For example, with
                                    // _selectArea 5, area 5's image moves to area 0 and area 0's
                                    // moves to area 5; _selectArea is then set to 0 after the
                                    // loop.
                                    if (_commonData._selectArea != 0)
                                    {
                                        var selectedImageInfo = _commonData._areaInfo[_commonData._selectArea].imageInfo;
                                        _commonData._areaInfo[_commonData._selectArea].imageInfo = _commonData._areaInfo[0].imageInfo;
                                        _commonData._areaInfo[0].imageInfo = selectedImageInfo;
                                    }
                                }
                                else
                                {
                                    // On failure, area 0's geometry is zeroed, but the image
                                    // fields cleared are those of the selected area. Whichever
                                    // index that is, the entry sent is all zeros.
                                    _commonData._areaInfo[0].width = 0;
                                    _commonData._areaInfo[0].height = 0;
                                    _commonData._areaInfo[0].locationX = 0;
                                    _commonData._areaInfo[0].locationY = 0;
                                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID = 0;
                                    _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID = 0;
                                    _commonData._areaInfo[_commonData._selectArea].imageInfo.getTarget = 0;
                                    _commonData._areaInfo[_commonData._selectArea].imageInfo.type = string.Empty;
                                    _commonData._areaInfo[_commonData._selectArea].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                    //-----------------------------
                                    //表示エリア情報代入
                                    data.width = _commonData._areaInfo[0].width;
                                    // data copies the values that were just zeroed, so entry 0
                                    // goes out with no size and no position.
                                    data.height = _commonData._areaInfo[0].height;
                                    data.locationX = _commonData._areaInfo[0].locationX;
                                    data.locationY = _commonData._areaInfo[0].locationY;
                                    //映像情報を表示エリア情報に入れる
                                    data.equipmentID = 0;
                                    data.cameraID = 0;
                                    data.getTarget = 0;
                                    data.type = string.Empty;
                                    data.alarmMessage = string.Empty;
                                    //-----------------------------
                                }
                                // Entry 0 is added whether the check passed or failed, which keeps
                                // list indexes aligned with area indexes.
                                listData.Add(data);
                            }
                            else
                            {
                                // In the single layout every other entry is sent empty; the stored
                                // areas 1 to 63 themselves are left unchanged here.
                                data.width = 0;
                                data.height = 0;
                                data.locationX = 0;
                                data.locationY = 0;
                                data.equipmentID = 0;
                                data.cameraID = 0;
                                data.getTarget = 0;
                                data.type = string.Empty;
                                data.alarmMessage = string.Empty;
                                listData.Add(data);
                            }
                            //-----------------------------

                        }
                        // After the single-layout branch, the selection always points at area 0,
                        // so the selectArea sent to the server below is 0.
                        _commonData._selectArea = 0;
                    }
                    else
                    {
                        // Every other layout checks each of the 64 areas on its own.
                        // Type_Lay6Focus passes 1 to the stream check, and all other layouts pass
                        // 2.
                        for (int i = 0; i < 64; i++)
                        {
                            //-----------------------------
                            //一時変数生成
                            ImageAreaInfoData data = new ImageAreaInfoData();
                            EquipmentModel equipmentModel = null;
                            CameraModel cameraModel = null;
                            // Same short-circuit order as the single layout: equipment lookup,
                            // then camera lookup, then the stream check.
                            if (ASDBRemoteObjectWrapper.GetEquipmentInfo(_commonData._areaInfo[i].imageInfo.equipmentID, ref equipmentModel) == 0
                                && ASDBRemoteObjectWrapper.GetCameraInfo(_commonData._areaInfo[i].imageInfo.cameraID, ref cameraModel) == 0
                                && !Check4StreamCameraOtherThan1ch(equipmentModel, cameraModel, (_commonData._areaMode == AreaModeType.Type_Lay6Focus ? 1 : 2)))
                            {
                                //-----------------------------
                                //表示エリア情報代入
                                data.width = _commonData._areaInfo[i].width;
                                data.height = _commonData._areaInfo[i].height;
                                data.locationX = _commonData._areaInfo[i].locationX;
                                data.locationY = _commonData._areaInfo[i].locationY;
                                //映像情報を表示エリア情報に入れる
                                data.equipmentID = _commonData._areaInfo[i].imageInfo.equipmentID;
                                data.cameraID = _commonData._areaInfo[i].imageInfo.cameraID;
                                data.getTarget = _commonData._areaInfo[i].imageInfo.getTarget;
                                data.type = _commonData._areaInfo[i].imageInfo.type;
                                data.alarmMessage = _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                                // One valid area is enough to mark the screen as showing
                                // something.
                                ScreenFull = true;
                            }
                            else
                            {
                                // A failed area is cleared in _commonData as well as in the
                                // message, so any later code that reads the shared state sees that
                                // area as empty.
                                _commonData._areaInfo[i].width = 0;
                                _commonData._areaInfo[i].height = 0;
                                _commonData._areaInfo[i].locationX = 0;
                                _commonData._areaInfo[i].locationY = 0;
                                _commonData._areaInfo[i].imageInfo.equipmentID = 0;
                                _commonData._areaInfo[i].imageInfo.cameraID = 0;
                                _commonData._areaInfo[i].imageInfo.getTarget = 0;
                                _commonData._areaInfo[i].imageInfo.type = string.Empty;
                                _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                //-----------------------------
                                //表示エリア情報代入
                                data.width = _commonData._areaInfo[i].width;
                                data.height = _commonData._areaInfo[i].height;
                                data.locationX = _commonData._areaInfo[i].locationX;
                                data.locationY = _commonData._areaInfo[i].locationY;
                                //映像情報を表示エリア情報に入れる
                                data.equipmentID = 0;
                                data.cameraID = 0;
                                data.getTarget = 0;
                                data.type = string.Empty;
                                data.alarmMessage = string.Empty;
                                //-----------------------------
                            }
                            // One entry is added per index, success or failure, so the list always
                            // has 64 entries in area order.
                            listData.Add(data);
                        }
                    }
                    if (!ScreenFull)
                    {
                        // With no area left to show, playback is treated as stopped, so neither
                        // the NormalPlay/Realtime branch nor the SequencePlay branch below runs.
                        _commonData.PlayState = PlayStateType.None;
                    }
                    // The resize runs after the area info has been rewritten and before the layout
                    // is sent.
                    _displayControl.liveMainFormIP_resize();

                    // StopAllAreaNty and ImageInfoNty are sent while holding the shared message
                    // mutex, so no other holder of that mutex can send between the stop and the
                    // new layout. The release is in a finally block, so an exception between
                    // WaitOne and ReleaseMutex does not leave the mutex held by this thread.
                    AsmMutex.MutexMessage.WaitOne();
                    try
                    {
                        //サーバに送る情報作成
                        SvImageInfoNtyData imageInfo = new SvImageInfoNtyData();
                        imageInfo.areaMode = (int)_commonData._areaMode;
                        // This is 0 after the single-layout branch; otherwise it is whatever
                        // selection was stored.
                        imageInfo.selectArea = _commonData._selectArea;
                        imageInfo.area = listData;
                        _liveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                        _liveIP_Assist?.WcfCtl?.ImageInfoNty(imageInfo);
                    }
                    finally
                    {
                        AsmMutex.MutexMessage.ReleaseMutex();
                    }

                    // Only normal and realtime playback resend time settings. Note that this
                    // second StopAllAreaNty is sent outside the message mutex.
                    if (_commonData.PlayState == PlayStateType.NormalPlay|| _commonData.PlayState == PlayStateType.Realtime)
                    {
                        SvPlayTimeNtyData playTime = new SvPlayTimeNtyData();

                        _liveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

                        // The -1 start value is always overwritten, so only 1 (summertime on) or 0
                        // (off) is ever sent.
                        int Summertime = -1;
                        //サマータイム設定チェック
                        if (_commonData._playTime.Summertime == true)
                        {
                            Summertime = 1;
                        }
                        else
                        {
                            Summertime = 0;
                        }


                        // Passes the stored GMT and time zone values along with the summertime
                        // flag converted to an int.
                        _liveIP_Assist?.WcfCtl?.PlayTimeNty(_commonData._playTime.Gmt, _commonData._playTime.TimeZone, Summertime);
                        // The play state goes out as its integer enum value, either NormalPlay or
                        // Realtime, since only those states reach this call.
                        _liveIP_Assist?.WcfCtl?.PlayContinueEndNty((int)_commonData.PlayState);
                    }
                    //シーケンス中の場合は再度シーケンスをスタートさせる
                    else if ((_commonData.PlayState == PlayStateType.SequencePlay)
                        && displayControl.SequenceTimer != null)
                    {
                        //同時起動防止
                        _liveIP_Assist?.WcfCtl?.SequenceStateNty(true);
                        // SequenceStateNty(true) is sent first, then the timer is stopped and
                        // started again, which restarts its interval from now. If SequenceTimer is
                        // null, this branch is skipped and no sequence notice is sent.
                        displayControl.SequenceTimer.Stop();
                        displayControl.SequenceTimer.Start();
                    }


                    // The area refresh is requested after the layout and any playback or sequence
                    // notices have been sent.
                    _liveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                    // The area-click handling runs after the server has received the new layout.
                    imageArea_AreaClick();

                    // CU950ゲッターがnullとなることがある
                    if (_cu950Control.cu950ControllerEventManager != null)
                    {
                        // DisposeDataMode is cleared only when the event manager exists.
                        _cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    }

                    // HDDパネルの表示内容を再設定
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The HDD panel redraw is queued on the dispatcher without waiting, so it
                        // runs later, after the notices above have been issued.
                        DisplayPartialHddPanel();
                    }));
                }
                catch (Exception ex)
                {
                    // Errors are logged under the "ERROR" tag; if the throw happened between
                    // WaitOne and ReleaseMutex, the finally block has already released the mutex.
                    APLog.Print(
                            "ERROR",
                            APLog.LogLevel.Debug,
                            "WCFサービスでエラー発生。" + ex);
                }


            };
            // If _liveIP_Assist or WcfCtl is null, SetAction is never called, and none of the
            // reset above happens, with nothing logged.
            _liveIP_Assist?.WcfCtl?.SetAction(action);
        }


        // ライブ表示時に各機能に設定を反映する
        public void ResetLiveIpForLive(int maxScreen)
        {
            // The live-view counterpart of ResetLiveIpForOpe. It stops a running sequence, sends
            // the monitor option flags and any group or sequence state, and sends a richer area
            // list with names, channel and icon. It has no playback branch and does not set
            // selectArea.
            Action action = () =>
            {
                // As in the operator reset, one exception ends the remaining notices and is only
                // logged.
                try
                {
                    //表示エリア情報格納用
                    bool ScreenFull = false;
                    //サーバに全映像停止
                    _liveIP_Assist?.WcfCtl?.AreaImageNty(false);

                    new SvMoniCheckNtyData();

                    //サーバにシーケンス中はシーケンスの停止を通知する
                    bool failureSequenceFind = false;
                    // A running sequence is stopped, and the field is cleared so later null checks
                    // treat sequencing as off. The sequence tree is then searched for _sequenceSeq
                    // to reselect it.
                    if (displayControl.SequenceTimer != null && displayControl.SequenceTimer.IsEnabled)
                    {
                        displayControl.SequenceTimer.Stop();
                        displayControl.SequenceTimer = null;
                        // グループシーケンス用
                        var sequenceTreeItem = GetSequenceTreeViewItem(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, _sequenceSeq);

                        // ツリーの削除の可能性があるのでnullチェックを追加
                        if (sequenceTreeItem != null)
                        {
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // The handler is invoked on the dispatcher with the tree item as
                                // sender and null event arguments.
                                SequenceListBoxItem_PreviewMouseLeftButtonDown(sequenceTreeItem, null);
                            }));
                        }
                        else
                        {
                            // If the sequence item can no longer be found, this forces the
                            // single-layout reset below even when the screen count fits.
                            failureSequenceFind = true;
                        }

                    }
                    //オペレータ起動で表示エリア変更になるなら３D
                    if (displayControl.AreaModeToScreenCnt(_commonData._areaMode) > maxScreen || failureSequenceFind)
                    {
                        // After the reset, both status flags are cleared. This skips the
                        // GroupChangeNty and SequenceNty notices below, so the server receives no
                        // group or sequence state.
                        InitializeFromResetLiveIP();
                        // オペレーション画面に更新する
                        _groupStatus = false;
                        _sequenceStatus = false;
                    }
                    //サーバに動体検知枠自動表示通知
                    if (this._mnuAvmdFrame_Checked == true)
                    {
                        // Each checkbox flag maps to 1 when checked and 0 otherwise; the same
                        // pattern is used for the EV mode, group info, camera info and full-screen
                        // notices.
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_FRAME_TYPE,
                            1);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_FRAME_TYPE,
                            0);
                    }
                    //サーバにEV機能ON/OFF通知
                    if (this._mnuEvmode_Checked == true)
                    {
                        _liveIP_Assist?.WcfCtl?.EvmodeCheckNty(
                            SvEvmodeCheckNtyData.EvmodeCheckType.ASM_SRV_VIRTUAL_FLUORESCEN_PEN_TYPE,
                            1);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.EvmodeCheckNty(
                            SvEvmodeCheckNtyData.EvmodeCheckType.ASM_SRV_VIRTUAL_FLUORESCEN_PEN_TYPE,
                            0);
                    }

                    //サーバにグループ状態通知
                    //グループのツリーが存在するか
                    if (_groupStatus && GetGroupTreeViewItem(GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, _groupSeq) != null)
                    {
                        // The group is reported only while group status is set and the tree still
                        // contains an item for _groupSeq.
                        _liveIP_Assist?.WcfCtl?.GroupChangeNty(this._groupSeq);
                    }

                    //サーバにシーケンス状態通知
                    //シーケンスのツリーが存在するか
                    if (_sequenceStatus && GetSequenceTreeViewItem(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, _sequenceSeq) != null)
                    {
                        // The sequence is reported with a first argument of 0, and only when its
                        // tree item still exists.
                        _liveIP_Assist?.WcfCtl?.SequenceNty(0, _sequenceSeq);
                    }

                    //サーバにグループ、シーケンス情報表示通知
                    if (this._groupInfoCheckStatus == true)
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_GROUPINFO_TYPE,
                            1);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_GROUPINFO_TYPE,
                            0);
                    }
                    //サーバに単体カメラ情報表示通知
                    if (this._cameraInfoCheckStatus == true)
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_CAMERAINFO_TYPE,
                            1);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_CAMERAINFO_TYPE,
                            0);
                    }
                    //サーバに全画面状態通知
                    if (this._fullStatus == true)
                    {
                        _liveIP_Assist?.WcfCtl?.FullScreenNty(1);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.FullScreenNty(0);
                    }

                    //サーバにAvmdフレーム機能表示通知
                    if (this._mnuAvmdFrame_Checked == true)
                    {
                        // Three-way choice for the frame mode: the first frame option wins over
                        // the second. For example, both checked gives 1, only the second gives 2,
                        // and neither gives 0.
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_AVMDFRAME_TYPE,
                            1);
                    }
                    else if (this._mnuAvmdFrame2_Checked == true)
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_AVMDFRAME_TYPE,
                            2);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_AVMDFRAME_TYPE,
                            0);
                    }

                    //サーバにAvmdトレーサー機能表示通知
                    if (this._mnuAvmdTraceLine_Checked == true)
                    {
                        // The tracer flag is sent as 1 or 0 under its own analysis type.
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_AVMDTRACER_TYPE,
                            1);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.MoniCheckNty(
                            SvMoniCheckNtyData.MoniCheckType.ASM_SRV_ANALYSIS_AVMDTRACER_TYPE,
                            0);
                    }

                    //表示エリアリストを作成し、サーバに表示エリア情報を送る
                    List<ImageAreaInfoData> listData = new List<ImageAreaInfoData>();
                    // Builds the live layout with the same per-area check as the operator reset.
                    // Type_Lay6Focus passes 1 and other layouts pass 2; there is no special
                    // single-layout handling here.
                    for (int i = 0; i < 64; i++)
                    {
                        ImageAreaInfoData data = new ImageAreaInfoData();
                        EquipmentModel equipmentModel = null;
                        CameraModel cameraModel = null;
                        if (ASDBRemoteObjectWrapper.GetEquipmentInfo(_commonData._areaInfo[i].imageInfo.equipmentID, ref equipmentModel) == 0
                            && ASDBRemoteObjectWrapper.GetCameraInfo(_commonData._areaInfo[i].imageInfo.cameraID, ref cameraModel) == 0
                            && !Check4StreamCameraOtherThan1ch(equipmentModel, cameraModel, (_commonData._areaMode == AreaModeType.Type_Lay6Focus ? 1 : 2)))
                        {
                            //-----------------------------
                            //表示エリア情報代入
                            data.width = _commonData._areaInfo[i].width;
                            data.height = _commonData._areaInfo[i].height;
                            data.locationX = _commonData._areaInfo[i].locationX;
                            data.locationY = _commonData._areaInfo[i].locationY;
                            //映像情報を表示エリア情報に入れる
                            data.equipmentID = _commonData._areaInfo[i].imageInfo.equipmentID;
                            // Unlike the operator reset, live entries also carry equipment name
                            // and type, camera channel and name, and icon type.
                            data.equipmentName = _commonData._areaInfo[i].imageInfo.equipmentName;
                            data.equipmentType = _commonData._areaInfo[i].imageInfo.equipmentType;
                            data.cameraID = _commonData._areaInfo[i].imageInfo.cameraID;
                            data.cameraCH = _commonData._areaInfo[i].imageInfo.cameraCH;
                            data.cameraName = _commonData._areaInfo[i].imageInfo.cameraName;
                            data.type = _commonData._areaInfo[i].imageInfo.type;
                            data.alarmMessage = _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                            data.iconType = _commonData._areaInfo[i].imageInfo.iconType;
                            data.getTarget = _commonData._areaInfo[i].imageInfo.getTarget;
                            //-----------------------------
                        }
                        else
                        {
                            // On failure the stored geometry and the core image fields are zeroed.
                            // Names, channel and icon are not set on data, so the entry keeps
                            // ImageAreaInfoData's defaults for them.
                            _commonData._areaInfo[i].width = 0;
                            _commonData._areaInfo[i].height = 0;
                            _commonData._areaInfo[i].locationX = 0;
                            _commonData._areaInfo[i].locationY = 0;
                            _commonData._areaInfo[i].imageInfo.equipmentID = 0;
                            _commonData._areaInfo[i].imageInfo.cameraID = 0;
                            _commonData._areaInfo[i].imageInfo.getTarget = 0;
                            _commonData._areaInfo[i].imageInfo.type = string.Empty;
                            _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                            //-----------------------------
                            //表示エリア情報代入
                            data.width = _commonData._areaInfo[i].width;
                            data.height = _commonData._areaInfo[i].height;
                            data.locationX = _commonData._areaInfo[i].locationX;
                            data.locationY = _commonData._areaInfo[i].locationY;
                            //映像情報を表示エリア情報に入れる
                            data.equipmentID = 0;
                            data.cameraID = 0;
                            data.getTarget = 0;
                            data.type = string.Empty;
                            data.alarmMessage = string.Empty;
                            //-----------------------------
                        }
                        listData.Add(data);
                        // Tested after the branch, so an area that failed has already been zeroed
                        // and never counts. ScreenFull therefore means that at least one area
                        // still holds a non-zero equipment ID.
                        if (_commonData._areaInfo[i].imageInfo.equipmentID != 0)
                        {
                            ScreenFull = true;
                        }
                    }
                    // The resize runs after every area has been checked and before the layout
                    // notices.
                    _displayControl.liveMainFormIP_resize();

                    //録画有映像有ならロゴを非表示にする用の通知
                    if (ScreenFull == true)
                    {
                        // 1 is sent when any area still has equipment and 0 otherwise; this reuses
                        // the ScreenFull result from the loop.
                        _liveIP_Assist?.WcfCtl?.CamLayoutNty(1);
                    }
                    else
                    {
                        _liveIP_Assist?.WcfCtl?.CamLayoutNty(0);
                    }

                    // Same pairing as the operator reset: stop-all and the new layout go out
                    // together under the shared mutex, and the release in a finally block frees
                    // it even if a notice throws.
                    AsmMutex.MutexMessage.WaitOne();
                    try
                    {
                        //サーバに全映像停止
                        _liveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                        //サーバに送る情報作成
                        SvImageInfoNtyData imageInfo = new SvImageInfoNtyData();
                        imageInfo.areaMode = (int)_commonData._areaMode;
                        // selectArea is not assigned here, so it goes out with
                        // SvImageInfoNtyData's default value.
                        imageInfo.area = listData;
                        _liveIP_Assist?.WcfCtl?.ImageInfoNty(imageInfo);
                    }
                    finally
                    {
                        AsmMutex.MutexMessage.ReleaseMutex();
                    }

                    // Sent after the layout, matching the end of the operator reset.
                    _liveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                }
                catch (Exception ex)
                {
                    APLog.Print("ERROR", APLog.LogLevel.Debug, "WCFサービスでエラー発生。" + ex);
                }
            };
            // As with the operator reset, nothing runs if the assistant or its controller is null.
            _liveIP_Assist?.WcfCtl?.SetAction(action);
        }


        /// <summary>
        /// 確認画面表示
        /// </summary>
        public void ActivateEdgeWaitWindow()
        {
            // Delegates to the equipment context menu control and does nothing when that control
            // is null.
            _equipmentContextMenuControl?.ActivateEdgeWaitWindow();
        }


        /// <summary>
        /// 確認画面非表示
        /// </summary>
        public void CloseEdgeWaitWindow()
        {
            // Delegates the close call and, like the show call, does nothing when the control is
            // null.
            _equipmentContextMenuControl?.CloseEdgeWaitWindow();
        }


        // ライブ画面再表示時にサーバ障害しているものがあ得る台数分表示に戻す
        private void InitializeFromResetLiveIP()
        {
            // Forces the single layout and stops playback, then blanks all 64 areas. _selectArea
            // is left as it was; in the operator reset, the Lay1 branch afterwards sets it to 0.
            _commonData._areaMode = AreaModeType.Type_Lay1;
            _commonData.PlayState = PlayStateType.None;

            for (int i = 0; i < 64; i++)
            {
                // Clears geometry and core image fields only; names, channel and icon in imageInfo
                // are not touched.
                _commonData._areaInfo[i].width = 0;
                _commonData._areaInfo[i].height = 0;
                _commonData._areaInfo[i].locationX = 0;
                _commonData._areaInfo[i].locationY = 0;
                _commonData._areaInfo[i].imageInfo.equipmentID = 0;
                _commonData._areaInfo[i].imageInfo.cameraID = 0;
                _commonData._areaInfo[i].imageInfo.getTarget = 0;
                _commonData._areaInfo[i].imageInfo.type = string.Empty;
                _commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
            }

            // The label and sequence icons are changed through BeginInvoke, so they update on the
            // dispatcher's thread and the caller does not wait.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The label is set to a single space rather than an empty string.
                    this.RecorderAndCamNameTextBlock.Text = " ";
                    this.SequenceIconGrid.Visibility = Visibility.Hidden;
                    this.SEC_OFF.Visibility = Visibility.Hidden;
                    this.SEC_ON.Visibility = Visibility.Hidden;
                }
                catch (Exception err)
                {
                    // Exceptions inside the posted work are caught and logged here instead of
                    // reaching the dispatcher.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生" + " ex = " + err.ToString());
                }
            }));
        }

        /// <summary>
        /// Sends the extraction-audio display setting. In always-display mode, only the AMOUNT
        /// notice with "1" is sent. Otherwise EX_MAIN "3" is sent, followed by EX_MAIN "0" unless
        /// cameraControlPanelPage is 2 or 3. For example, page 1 sends both notices, while page 3
        /// sends only "3".
        /// </summary>
        private void mnuExtractionAudioMode()
        {
            // The log line records the always-display mode that decides which notices are sent.
            APLog.Print("OperationContent", APLog.LogLevel.Debug, "mnuExtractionAudioMode() : Checked " + _commonData._exAudioIconAlwaysDispleayMode);

            SvExtractionAudioNtyData svExtractionAudioNtyData = new SvExtractionAudioNtyData();
            //抽出音声を常置表示する場合
            if (_commonData._exAudioIconAlwaysDispleayMode == true)
            {
                _liveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.ASM_SRV_AUDIO_TYPE_EXTRACTION_AMOUNT, "1");
            }
            else
            {
                // ライブの場合はメイン音声を出力
                _liveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.ASM_SRV_AUDIO_TYPE_EX_MAIN, "3");

                //再生表示が該当しない場合
                if (_commonData.cameraControlPanelPage != 2 && _commonData.cameraControlPanelPage != 3)
                {
                    _liveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.ASM_SRV_AUDIO_TYPE_EX_MAIN, "0");
                }
            }
        }

    }
}
