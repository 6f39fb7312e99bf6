using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.ControllerLib.Cu950;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AP = Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using BaseData = Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.BaseData;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// CU950制御用票中核クラス
    /// </summary>
    public class CU950Control
        : WcfCall, IDisposable
    {
        /// <summary>
        /// Preset number stored by picRegistrationPresetForController and read later by
        /// CamCtlJudgeImaegNtyEvent when the server's judge-image reply arrives. The two methods
        /// therefore share it across an asynchronous round trip. A value of 0 stops the reply
        /// handler from registering anything. Nothing in the class resets it after a registration,
        /// so a later reply with a positive judgement reuses the last stored number.
        /// </summary>
        private int _presetId = 0;
        /// <summary>
        /// Backing field for the controller event manager built in Init. It stays null after a
        /// reboot start and on the BusasxLx lineup, which is why every handler below tests it for
        /// null before touching JudgmentFlag or DisposeDataMode.
        /// </summary>
        private Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain.Cu950ControllerEventManager _cu950ControllerEventManager = null;
        /// <summary>
        /// Public access to the event manager. Dispose calls Dispose through this property and then
        /// sets it to null, so reads after disposal return null.
        /// </summary>
        public Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain.Cu950ControllerEventManager cu950ControllerEventManager
        {
            get => _cu950ControllerEventManager;
            set => _cu950ControllerEventManager = value;
        }

        /// <summary>
        /// _G is the operation-content data cast from the constructor's second argument. Almost
        /// every handler reads and writes its area mode, selected area, play state and its 64-slot
        /// _areaInfo array, so this object is the main state shared between this class and the
        /// owner's display code. Dispose sets it to null, and a handler called after that would
        /// dereference null.
        /// </summary>
        private Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents.OperationContentData _G = null;

        /// <summary>
        /// CU950出力判定
        /// </summary>
        private bool _cu = false;

        /// <summary>
        /// Timeout that ends selection-frame mode. ControllerSelectFrameMoveEnd and
        /// CuController_selectModeChange(true, ...) start it. A new move start or
        /// CuController_selectModeChange(false, ...) stops it. The Elapsed handler stops it and
        /// leaves selection-frame mode. With no SynchronizingObject set, System.Timers.Timer raises
        /// Elapsed on a thread-pool thread, not on the GUI thread.
        /// </summary>
        private System.Timers.Timer _selectFrameClearTimer = new System.Timers.Timer();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <param name="operationContentData">操作画面データ</param>
        public CU950Control(object owner, object operationContentData)
            : base(null, null, null)
        {
            // The owner must be an AP.OperationContent and the data an AP.OperationContentData.
            // Any other runtime type throws InvalidCastException here, while null passes through
            // as null. The base class is built with three nulls, and Init supplies the live-IP
            // assistant later.
            this._owner = (AP.OperationContent)owner;
            this._G = (AP.OperationContentData)operationContentData;

            // The configuration value is read as whole seconds. Multiplying by 1000 gives the
            // milliseconds that Timer.Interval expects.
            int timeSecond = ConstantManager.Instance.GetAsInt("Cu950SelectFinishTime") * 1000;
            // Only 1 to 30 seconds are accepted. For example, a configured 5 gives 5000 ms and is
            // used as is. A configured 0 or a negative value gives less than 1000, and 45 gives
            // 45000, which is above 30000. Both of these fall back to 30000 ms. A configured 1
            // gives exactly 1000 and a configured 30 gives exactly 30000, and both are kept.
            if (timeSecond < 1000 || timeSecond > 30000)
            {
                // Fallback used for any out-of-range setting: a 30-second timeout.
                _selectFrameClearTimer.Interval = 30000;
            }
            else
            {
                // In-range setting, already converted to milliseconds.
                _selectFrameClearTimer.Interval = timeSecond;
            }
            // Subscribed once here and removed in Dispose. The timer is not started yet; the first
            // start comes from a selection-frame move ending or from selection mode being switched
            // on.
            _selectFrameClearTimer.Elapsed += _selectFrameClearTimer_Elapsed;
        }

        /// <summary>
        /// 共通メモリー系の初期化
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <param name="liveIP_Assist">liveIP系アシスト</param>
        /// <param name="reboot">再起動フラグ</param>
        public void Init(object owner, LiveIpProcessAssistant liveIP_Assist, bool reboot)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFO, "CameraControl.Init");
            // Init replaces the owner that the constructor set, so the owner passed here wins. _G
            // is not replaced and keeps the constructor's value.
            _owner = (AP.OperationContent)owner;
            // Every server request in this class goes through LiveIP_Assist?.WcfCtl?. With a null
            // assistant all of those calls do nothing, and no exception is raised.
            LiveIP_Assist = liveIP_Assist;
            // ClientWcfCtlDic is taken from the same assistant, so both are null together when the
            // assistant is null.
            ClientWcfCtlDic = liveIP_Assist?.WcfCtl;

            /* CU950出力 */
            if (!reboot && (ConstantManager.Lineup != AppId.BusasxLx))
            {
                // The event manager is created only on a normal start and not on the BusasxLx
                // lineup. A reboot start keeps whatever manager already exists, and on BusasxLx
                // the field stays null. The alarm control is read from the application's main
                // window, which must be a MasterWindow or the cast throws. The manager receives
                // the same owner and _G that this class uses.
                cu950ControllerEventManager = new Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain.Cu950ControllerEventManager(_owner, _G, ((MasterWindow)Application.Current.MainWindow).AlarmEventControl);
            }
        }



        /// <summary>
        /// 選択枠移動の解除指示を受けた
        /// (タイマーの時間が経過した)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        private void _selectFrameClearTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is stopped first so that the timeout fires once per start, even though
            // AutoReset keeps its default of true.
            _selectFrameClearTimer.Stop();
            // Only leaves selection-frame mode if it is still on. A move or an explicit mode
            // change may already have turned it off before the timer fired.
            if (_G._selectFrameMove == true)
            {
                // clickEvent is true and send keeps its default of true, so the mode change is
                // also sent to the server. CuController_selectModeChange stops the timer again,
                // which does no harm.
                CuController_selectModeChange(false, true);
            }
        }

        /// <summary>
        /// CU950パンチルト移動開始
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void ControllerPanTiltStart(object sender, Cu950JoystickEventArgs e, bool cu = false)
        {
            // Any _judgeCroppingMode value other than -1 blocks joystick pan/tilt completely. The
            // same guard also opens selection-frame moves, automatic modes, preset calls and
            // registration, and selection-mode changes.
            if (_owner._commonData._judgeCroppingMode != -1)
            {
                return;
            }
            try
            {
                APLog.Print("MainForm", APLog.LogLevel.INFO, "ControllerPanTiltStart() Pan = " + e.Pan);

                // BeginInvoke queues the cursor change on the dispatcher and returns at once, so
                // the request below is sent without waiting for the cursor. The wait cursor set
                // here is only restored by ControllerPanTiltEnd, so start and end are expected in
                // pairs.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Wait;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));

                // When the event args are null, no pan/tilt request is sent.
                if (e != null)
                {
                    // The message object only collects the values; its fields are passed one by
                    // one to CtrlerPantiltNty below.
                    SvCtrlerPantiltNtyData smg = new SvCtrlerPantiltNtyData();
                    ((BaseData)smg).areaMode = (int)_G._areaMode;

                    // In single-screen mode the area index sent to the server is always 0,
                    // whatever _selectArea holds. In every other layout it is the selected area.
                    // The same rule is applied by every camera command in this class.
                    if (_G._areaMode == AreaModeType.OneScreen)
                    {
                        ((BaseData)smg).selectArea = 0;
                    }
                    else
                    {
                        ((BaseData)smg).selectArea = _G._selectArea;
                    }

                    smg.pan = e.Pan;
                    smg.tilt = e.Tilt;
                    smg.zoom = e.Zoom;
                    smg.direct = e.Direct;

                    // START carries the stick's pan, tilt, zoom and direction for the area chosen
                    // above. ControllerPanTiltEnd later sends END for the same area rule.
                    LiveIP_Assist?.WcfCtl?.CtrlerPantiltNty(SvCtrlerPantiltNtyData.PantiltType.START, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, smg.pan, smg.tilt, smg.zoom, smg.direct);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CU950選択枠移動
        /// (CU950用のみ)
        /// </summary>
        /// <param name="e">キー入力</param>
        public void ControllerSelectFrameMoveStart(Cu950JoystickEventArgs e)
        {
            if (_owner._commonData._judgeCroppingMode != -1)
            {
                return;
            }
            try
            {
                APLog.Print("MainForm"
                    , APLog.LogLevel.INFO, "ControllerSelectFrameMoveStart() Pan = " + e.Pan);

                // Stopping the clear timer while the stick is held keeps selection-frame mode from
                // timing out in the middle of a move. ControllerSelectFrameMoveEnd starts it again
                // when the stick is released.
                if (_selectFrameClearTimer != null)
                {
                    _selectFrameClearTimer.Stop();
                }

                // 画面数
                int areaCnt = _owner.displayControl.AreaModeToScreenCnt(_G._areaMode);

                // The screen count for the current layout is derived from the area mode and then
                // adjusted for that mode. The result sizes the area-number table requested next
                // from _G._screenComponent.
                areaCnt = DisplayControl.GetScreenCount(areaCnt, _G._areaMode);

                // 選択カメラの表示位置番号
                int[] areaNo = _G._screenComponent.GetAreaNo(areaCnt);
                // locationNo ends as the position in areaNo whose area number equals _selectArea.
                // For example, with areaNo {4, 5, 6, 7} and _selectArea 6, locationNo becomes 2.
                // When there is no match, the loop runs out and locationNo equals areaNo.Length.
                int locationNo = 0;

                for (locationNo = 0; locationNo < areaNo.Length; ++locationNo)
                {
                    if (_G._selectArea == areaNo[locationNo])
                    {
                        break;
                    }
                }

                // (プレビューモード)
                if (_owner._commonData._fishEyeReceiveType == 0
                 && _owner._commonData._fishEyeDecodeType == 2
                 || _owner._commonData._fishEyeReceiveType == 2)
                {
                    // Because && binds tighter than ||, fisheye preview mode means receive type 0
                    // with decode type 2, or receive type 2 with any decode type. In that mode,
                    // when a next crop view exists in the stick direction, the stick moves between
                    // crop views of the fisheye image instead of between screen areas.
                    if (ControllerSelectAreaMoveCollection.Instance.CheckNextAreaNumberFor4PTZ(_owner._commonData._fishEyeCropNumber, e.Direct))
                    {
                        int next = ControllerSelectAreaMoveCollection.Instance.GetNextAreaNumberFor4PTZ(_owner._commonData._fishEyeCropNumber, e.Direct);

                        // A next number below 1 means there is no crop view to move to. The move
                        // is dropped here, and the ordinary area move further down is skipped as
                        // well.
                        if (next < 1)
                        {
                            return;
                        }

                        // The new crop number is stored locally before the server is notified, so
                        // later moves start from it.
                        _owner._commonData._fishEyeCropNumber = next;

                        // Single screen again uses area 0 in the message, and other layouts use
                        // the selected area.
                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            LiveIP_Assist?.WcfCtl?.AreaChange4PtzNty((int)_G._areaMode, 0, next);
                        }
                        else
                        {
                            LiveIP_Assist?.WcfCtl?.AreaChange4PtzNty((int)_G._areaMode, _G._selectArea, next);
                        }
                        // Returns so that the ordinary area move below is not applied on top of
                        // the crop-view move.
                        return;
                    }
                }

                // The layout-based neighbour lookup is reached when the fisheye condition does not
                // hold or CheckNextAreaNumberFor4PTZ reports no crop view in that direction. A
                // negative result means there is no area in that direction and nothing is sent.
                int newLocationNo = ControllerSelectAreaMoveCollection.Instance.GetNextAreaNumber(_G._areaMode, locationNo, e.Direct);

                // 変わるなら
                if (newLocationNo >= 0)
                {
                    // Only a real change is sent: moving onto the area that is already selected
                    // sends nothing. Indexing areaNo with newLocationNo relies on the lookup
                    // returning a position inside that table. Any exception in this method is
                    // swallowed by the empty catch below, so a failed move simply does nothing.
                    if (_G._selectArea != areaNo[newLocationNo])
                    {
                        LiveIP_Assist?.WcfCtl?.AreaChangeNty((int)_G._areaMode, areaNo[newLocationNo]);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CU950パンチルト移動終了
        /// (CU950用以外のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void ControllerPanTiltEnd(object sender, Cu950JoystickEventArgs e, bool cu = false)
        {
            // Sends END through the parameterless overload first and then writes the stick
            // operation log. The cursor reset queued by that overload may run after this log call.
            ControllerPanTiltEnd();
            // The log key gets "__FOR_CU__" appended only when cu is true. Other handlers use the
            // same suffix rule.
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CU_CAM_STICK_PAN-TILT" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        /// <summary>
        /// CU950パンチルト操作終了が起きました
        /// </summary>
        public void ControllerPanTiltEnd()
        {
            APLog.Print("MainForm"
                , APLog.LogLevel.INFO, "ControllerPanTiltEnd()");

            try
            {
                // The wait cursor is queued here and the arrow in finally. Both use the same
                // dispatcher priority and are queued in this order, so the arrow is applied last.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Wait;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));


                // A fresh message is used, so pan, tilt, zoom and direct keep the new object's
                // defaults in the END request. Only the area mode and area are filled in.
                SvCtrlerPantiltNtyData smg = new SvCtrlerPantiltNtyData();
                ((BaseData)smg).areaMode = (int)_G._areaMode;

                if (_G._areaMode == AreaModeType.OneScreen)
                {
                    ((BaseData)smg).selectArea = 0;
                }
                else
                {
                    ((BaseData)smg).selectArea = _G._selectArea;
                }

                // END for the same area rule as START. A throw here is rethrown, but finally still
                // queues the arrow cursor.
                LiveIP_Assist?.WcfCtl?.CtrlerPantiltNty(SvCtrlerPantiltNtyData.PantiltType.END, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, smg.pan, smg.tilt, smg.zoom, smg.direct);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs even when the send throws, so the cursor does not stay on wait after a
                // failed END.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.Cursor = Cursors.Arrow;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));
            }
        }

        /// <summary>
        /// CU950選択枠移動終了
        /// (CU950用のみ)
        /// </summary>
        public void ControllerSelectFrameMoveEnd()
        {
            // Starting the timer here begins the selection-frame timeout from the end of the last
            // move. If another move starts before it elapses, ControllerSelectFrameMoveStart stops
            // it again, so the mode only ends after a full quiet interval.
            if (_selectFrameClearTimer != null)
            {
                _selectFrameClearTimer.Start();
            }
        }

        /// <summary>
        /// CU950カメラ切り替え
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_CameraSelect(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // Cursor and Dispatcher here are this class's own members, not the owner's.
            // BeginInvoke below returns without waiting, so the arrow cursor at the end of this
            // method is set right after the work is queued, not after the camera switch completes.
            Cursor = Cursors.Wait;
            // Stored for the queued work, which reads _cu when it writes the camera-icon log.
            _cu = cu;
            // GUIスレッド
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // When isExclusionUnLock is true, finally does not release the CU950 lock. It is
                // set when the lock could not be obtained and after a completed switch. Every
                // other exit releases the lock, including a camera that is not found or not
                // permitted.
                bool isExclusionUnLock = false;

                try
                {
                    // Another control holds the CU950 exclusion, so this request is dropped and
                    // nothing is released.
                    if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.CU950, _owner))
                    {
                        isExclusionUnLock = true;
                        return;
                    }

                    APLog.RnoteOverUSER("CUからのカメラ切り替え");

                    // コントローラのカメラ情報を取得する
                    CameraModel targetController = null;
                    EquipmentModel targetControllerEq = null;
                    ImageInfo targetControllerImageInfo = new ImageInfo();
                    // Proceeds only when the lookup of controller camera number e.Number returns 0
                    // and the logged-on user's camera partition contains that camera id. Otherwise
                    // no state changes, and finally releases the lock.
                    if (ASDBRemoteObjectWrapper.GetControllerCameraInfo(e.Number, ref targetController) == 0
                        && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, targetController.CameraId))
                    {
                        // 次カメラ変更時のデータ更新で、次カメラのカラー情報が初期化されないように一時stopしておく
                        if (_cu950ControllerEventManager != null)
                        {
                            // Set back to false near the end only when no play-continue pause is
                            // pending.
                            _cu950ControllerEventManager.DisposeDataMode = true;
                        }
                        // ライブスレッド停止
                        _owner.displayControl.StopControlTimer();

                        // 画像情報の監視を停止する
                        _owner.displayControl.StopImageAreaReportEntry();

                        // 再生継続開始
                        if (_G.PlayState != PlayStateType.Live && RegistryAssistant.Instance.PlayContiniue)
                        {
                            // When play-continue is enabled and the screen is not live, the server
                            // is first told that a continued play is starting. PlayContinue
                            // further down then moves it to the new equipment.
                            LiveIP_Assist?.WcfCtl?.PlayContinueStartNty();
                        }
                        // 音声出力停止
                        LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.CHECK_AND_STOP_AUDIO, "0");

                        // CropCutModeの場合の処理
                        LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.CHANGE_DISP_SCREEN, "0", (int)_G._areaMode, _G._selectArea);

                        // マイクは停止
                        _G._lastGroupID = 0;
                        // On camera control panel pages 2 and 3, a microphone return click is
                        // simulated with a null sender and null args before the camera changes.
                        if (_G.cameraControlPanelPage == 2 || _G.cameraControlPanelPage == 3)
                        {
                            _owner.commonControl.picMicReturn_MouseClick(null, null);
                        }
                        // 再生
                        _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.LIVE);
                        if (_G._areaMode == AreaModeType.Fisheye4CHperam)
                        {
                            // When leaving the four-way fisheye layout, OneScreen is recorded as
                            // the previous area mode.
                            _owner.displayControl.PrevAreaMode = AreaModeType.OneScreen;
                        }
                        // 機器情報を取得
                        targetControllerEq = null;
                        // The equipment record is needed from here on. Its id, name and type fill
                        // the log image info, and the privacy check below reads its type.
                        ASDBRemoteObjectWrapper.GetEquipmentInfo(targetController.EquipmentId, ref targetControllerEq);
                        // privacyGuardEnable becomes false only when all three hold: the user
                        // lacks the aiPrivacyGuard command category, the equipment is a network
                        // camera, and the camera's AIPrivacyGuard value is 1. In that case area 0
                        // is cleared instead of showing the camera, and a privacy-guard-off alarm
                        // is raised further down.
                        bool privacyGuardEnable = true;
                        if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") &&
                            targetControllerEq.EquipmentType == (int)ConstantManager.EquipmentType.NetworkCamera && targetController.AIPrivacyGuard == 1)
                        {
                            privacyGuardEnable = false;
                        }

                        // targetControllerImageInfo only feeds the operation log below. The
                        // displayed area is filled separately in the 64-slot loop.
                        targetControllerImageInfo.equipmentID = targetControllerEq.EquipmentId;
                        targetControllerImageInfo.equipmentName = targetControllerEq.EquipmentName;
                        targetControllerImageInfo.equipmentType = targetControllerEq.EquipmentType;
                        targetControllerImageInfo.cameraID = targetController.CameraId;
                        targetControllerImageInfo.cameraCH = targetController.ChannelId;
                        targetControllerImageInfo.cameraName = targetController.CameraName;
                        targetControllerImageInfo.type = "NW";
                        targetControllerImageInfo.iconType = EquipmentManager.Instance.GetInfo(targetControllerEq.EquipmentId, "IconType", null);
                        // A camera switch from the controller always ends in single screen on area
                        // 0, whatever the previous layout and selection were.
                        _G._selectArea = 0;

                        // The live-start calls use the literal area mode 1 and area 0, not values
                        // taken from _G.
                        int targetAreaNum = 1;
                        int targetSelectArea = 0;

                        SvLiveStartNtyData liveStart = new SvLiveStartNtyData();
                        ((BaseData)liveStart).areaMode = targetAreaNum;
                        ((BaseData)liveStart).selectArea = targetSelectArea;
                        liveStart.equipmentID = targetControllerEq.EquipmentId;
                        liveStart.cameraID = targetController.CameraId;
                        liveStart.alarmMessage = string.Empty;

                        // 表示エリアの回線情報が停止されないため、停止制御の前で表示エリア回線情報リセット
                        LiveIP_Assist?.WcfCtl?.AreaImageNty(false);

                        // サーバーストリーム停止
                        LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

                        // The mode is set to OneScreen before the resize, so the layout is
                        // recomputed for a single area before the stream for the new camera is
                        // requested.
                        _G._areaMode = AreaModeType.OneScreen;
                        _owner.displayControl.liveMainFormIP_resize();
                        // サーバーストリーム開始
                        LiveIP_Assist?.WcfCtl?.LiveStartNty(SvLiveStartNtyData.LiveType.COMMON, targetAreaNum, targetSelectArea, targetControllerEq.EquipmentId, targetController.CameraId, string.Empty);

                        // プライバシーガードOFFのイメージを送信
                        if (privacyGuardEnable == false)
                        {
                            // With the privacy guard blocking the camera, area 0 is cleared right
                            // after the live start.
                            LiveIP_Assist?.WcfCtl?.AreaClearNty(targetSelectArea);
                        }
                        // All 64 slots are rewritten. Slot 0 gets the new camera when privacy
                        // allows. Every other slot, and slot 0 as well when the guard blocks it,
                        // is emptied and keeps type "NW" with zero ids.
                        for (int i = 0; i < 64; ++i)
                        {
                            // 全エリア情報更新
                            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;

                            if ((i == targetSelectArea) && (privacyGuardEnable == true))
                            {
                                _G._areaInfo[i].imageInfo.equipmentID = targetControllerEq.EquipmentId;
                                _G._areaInfo[i].imageInfo.equipmentName = DisplayControl.GetEquipmentName(targetControllerEq.EquipmentId);
                                _G._areaInfo[i].imageInfo.equipmentType = DisplayControl.GetEquipmentType(targetControllerEq.EquipmentId);
                                _G._areaInfo[i].imageInfo.cameraID = targetController.CameraId;
                                _G._areaInfo[i].imageInfo.cameraCH = targetController.ChannelId;
                                _G._areaInfo[i].imageInfo.cameraName = DisplayControl.GetCameraName(targetController.CameraId);
                                _G._areaInfo[i].imageInfo.type = "NW";
                                _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                _G._areaInfo[i].imageInfo.getTarget = 0;
                                // Equipment id 0 gets an empty icon type and no camera lookup.
                                // Otherwise the icon comes from EquipmentManager, and getTarget
                                // comes from the camera record when GetCameraInfo returns 0; it
                                // stays 0 on a failed lookup.
                                if (targetControllerEq.EquipmentId == 0)
                                {
                                    _G._areaInfo[i].imageInfo.iconType = string.Empty;
                                }
                                else
                                {
                                    _G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(targetControllerEq.EquipmentId, "IconType", null);
                                    if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[i].imageInfo.cameraID, ref cameraInfo) == 0)
                                    {
                                        _G._areaInfo[i].imageInfo.getTarget = cameraInfo.GetTarget;
                                    }
                                }
                            }
                            else
                            {
                                _G._areaInfo[i].imageInfo.equipmentID = 0;
                                _G._areaInfo[i].imageInfo.equipmentName = string.Empty;
                                _G._areaInfo[i].imageInfo.equipmentType = 0;
                                _G._areaInfo[i].imageInfo.cameraID = 0;
                                _G._areaInfo[i].imageInfo.cameraCH = 0;
                                _G._areaInfo[i].imageInfo.cameraName = string.Empty;
                                _G._areaInfo[i].imageInfo.type = "NW";
                                _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                _G._areaInfo[i].imageInfo.iconType = string.Empty;
                                _G._areaInfo[i].imageInfo.getTarget = 0;
                            }
                        }

                        // With play-continue enabled outside live, playback continues on the new
                        // equipment and PlayState stays as it was. Otherwise the live stream is
                        // requested, area 0 is cleared again when the guard blocks it, and
                        // PlayState becomes Live.
                        if (_G.PlayState != PlayStateType.Live && RegistryAssistant.Instance.PlayContiniue)
                        {
                            _owner.displayControl.PlayContinue(targetControllerEq.EquipmentId);
                        }
                        else
                        {
                            // サーバーストリーム開始
                            LiveIP_Assist?.WcfCtl?.LiveStartNty(SvLiveStartNtyData.LiveType.COMMON, targetAreaNum, targetSelectArea, targetControllerEq.EquipmentId, targetController.CameraId, string.Empty);

                            // プライバシーガードOFFのイメージを送信
                            if (privacyGuardEnable == false)
                            {
                                LiveIP_Assist?.WcfCtl?.AreaClearNty(targetSelectArea);
                            }
                            _G.PlayState = PlayStateType.Live;
                        }

                        // 表示エリア回線情報再開始
                        LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                        //操作ログ作成
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_CAMERA_ICON" + (_cu ? "__FOR_CU__" : ""), targetControllerImageInfo.equipmentID, targetControllerImageInfo.cameraID, _G._flgFullScreenForm, false, false);

                        // プライバシーガードOFFのアラームログ作成
                        if ((ConstantManager.Lineup != AppId.BusasxLx) && (privacyGuardEnable == false))
                        {
                            // The privacy-guard-off event is recorded twice: as a system error log
                            // entry and as a network-error alarm event on the main window. It is
                            // skipped on the BusasxLx lineup.
                            ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_PRIVACY_GUARD_OFF", 0, 0, 0);
                            NetworkErrorEventArgs ev = new NetworkErrorEventArgs(0, 0, "NW_LOG_PRIVACY_GUARD_OFF", NetworkErrorStatus.Error, FW.DateLib.AsDateTime.FromNow(), false);
                            App.MasterWindow.AlarmEventControl.NetworkErrorEventHandler(ev);
                        }

                        // カメラ名更新
                        _owner.RecorderAndCamNameTextBlock.Text = DisplayControl.GetEquipmentName(_G._areaInfo[_G._selectArea].imageInfo.equipmentID) + " " + DisplayControl.GetCameraName(_G._areaInfo[_G._selectArea].imageInfo.cameraID);
                        // 画像エリアUCの表示変更( Cu950からのｶﾒﾗ切換イベントKnob回転時(単画面切り替え) )
                        _owner.displayControl.imageArea_AreaModeChange(_G._areaMode, ConstantManager.CallControls.CU950);

                        // From here on the lock is kept, and finally will not release it even if a
                        // later step throws.
                        isExclusionUnLock = true;

                        // The camera switch clears the single-area flag that the layout change
                        // sets for OneScreen.
                        _G._singleAreaMode = false;

                        // 内部保持日付の曜日を取得したいためにオフセットを２日前後に取っている。
                        _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(+2).AddSeconds(-1)
                                                                       , _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);

                        // DisposeDataMode is restored only when _playContinuePause equals
                        // DateTime.MinValue; otherwise it stays true after this switch. The
                        // time-line request above covers the day before DisplayDate through the
                        // end of the day after it: for DisplayDate at midnight of day D, it runs
                        // from D-1 00:00 to D+1 23:59:59.
                        if (_cu950ControllerEventManager != null && _G._playContinuePause == DateTime.MinValue)
                        {
                            _cu950ControllerEventManager.DisposeDataMode = false;
                        }
                    }
                }
                finally
                {
                    if (isExclusionUnLock == false)
                    {
                        // Reached on a denied or failed switch and on any exception before the
                        // flag was set. This hands the CU950 lock back so other controls can act.
                        ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.CU950, _owner);
                    }
                }
            }));
            // Runs immediately after queuing, so the wait cursor above is only visible for the
            // time BeginInvoke takes.
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// ＋または－キーで、カメラの順送り、逆送りを行う。
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_CameraSwitching(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // Same lock rule as the camera select. True means finally does not release: either the
            // lock was never obtained, or the switch completed.
            bool isExclusionUnLock = false;
            try
            {
                // コントローラ優先待ち受け
                if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.CU950, _owner))
                {
                    isExclusionUnLock = true;
                    return;
                }

                APLog.RnoteOverUSER("Uからのカメラ切り替えイベント(＋／－キー用)");

                if (_cu950ControllerEventManager != null)
                {
                    // JudgmentFlag is lowered for the whole switch and raised again in finally on
                    // every exit path, including a denied camera and exceptions.
                    _cu950ControllerEventManager.JudgmentFlag = false;
                }
                Cursor = Cursors.Wait;
                CameraModel targetController = null;
                EquipmentModel targetControllerEq = null;

                // The next camera comes from GetNextControllerCameraNumber, searching from the
                // camera shown in the selected area, which is passed as both the search start and
                // the original. A result of 0 is still looked up here. The switch only happens
                // when that lookup returns 0 and the user may view the camera.
                if (ASDBRemoteObjectWrapper.GetControllerCameraInfo(GetNextControllerCameraNumber(e.Code, _G._areaInfo[_G._selectArea].imageInfo.cameraID, _G._areaInfo[_G._selectArea].imageInfo.cameraID, true), ref targetController) == 0
                    && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, targetController.CameraId))
                {
                    // 画像情報の監視を停止する
                    _owner.displayControl.StopImageAreaReportEntry();

                    // The playback mode display is set to LIVE before the new camera starts.
                    _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.LIVE);

                    // 機器情報を取得
                    targetControllerEq = null;
                    ASDBRemoteObjectWrapper.GetEquipmentInfo(targetController.EquipmentId, ref targetControllerEq);

                    // 外部要求情報生成→ライブ開始
                    _owner.displayControl.EquipmentsLive(targetController.CameraId, targetController.ChannelId, targetControllerEq.EquipmentId, targetControllerEq.EquipmentName, targetControllerEq.EquipmentType, targetController.CameraName, ConstantManager.CallControls.CU922);

                    // 表示中エリア再生情報更新
                    LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                    // CU950操作ログ出力
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_CAMERA_ICON" + (cu ? "__FOR_CU__" : ""), targetControllerEq.EquipmentId, targetController.CameraId, _G._flgFullScreenForm, false, false);

                    // 画像エリアUCの表示変更( Cu950からのｶﾒﾗ切換イベントKnob回転時(単画面切り替え) )
                    _owner.displayControl.imageArea_AreaModeChange(_G._areaMode, ConstantManager.CallControls.CU950);

                    // The switch has completed, so the lock is kept past finally.
                    isExclusionUnLock = true;

                    // 内部保持日付の曜日を取得したいためにオフセットを２日前後に取っている。
                    _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(+2).AddSeconds(-1)
                                                                   , _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The cursor is reset here on every path, including the early return when the lock
                // was refused.
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
                if (isExclusionUnLock == false)
                {
                    // Releases the lock when the next camera was not usable or an exception
                    // occurred.
                    ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.CU950, _owner);
                }
            }
        }


        /// <summary>
        /// ＋または－キーで、カメラの順送り、逆送りを行う場合の次カメラ番号を取得
        /// </summary>
        /// <param name="code">押されたキー</param>
        /// <param name="searchTargetCameraID">次カメラを探す基準となるカメラID</param>
        /// <param name="originalCameraID">基準カメラID</param>
        /// <param name="firstTime">再帰回数が０回目か</param>
        /// <returns>次カメラ番号</returns>
        private int GetNextControllerCameraNumber(Cu950Function code, int searchTargetCameraID, int originalCameraID, bool firstTime)
        {
            // nextCamera is the controller number returned by ControllerCollection.Search: forward
            // for CAMERA_SELECT_PLUS, and backward for any other code, including the minus key.
            int nextCamera = 0;

            if (code == Cu950Function.CAMERA_SELECT_PLUS)
            {
                nextCamera = ControllerCollection.Instance.Search(searchTargetCameraID, ControllerCollection.SearchDirection.Forward);
            }
            else
            {
                nextCamera = ControllerCollection.Instance.Search(searchTargetCameraID, ControllerCollection.SearchDirection.Reverse);
            }

            // firstTime is true only on the outermost call. As a result, finding the starting
            // camera again there, as in a one-camera list, is not treated as a completed cycle and
            // its number is returned.
            CameraModel cameraInfo = null;


            // The search only continues when the lookup succeeds and the user may view the camera.
            // On a failed lookup or a forbidden camera, the number is returned unchanged and the
            // caller's own check rejects it. Example with cameras A, B, C in forward order,
            // starting from A, where B is a guarded network camera and the user lacks
            // aiPrivacyGuard: the first call finds B and recurses from B with firstTime false,
            // which finds C and returns C's number. If C were guarded too, the next level finds A,
            // which equals originalCameraID, and 0 comes back through every level.
            if (ASDBRemoteObjectWrapper.GetControllerCameraInfo(nextCamera, ref cameraInfo) == 0
                && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraInfo.CameraId))
            {
                // カメラ情報取得成功かつユーザー権限にカメラが含まれていた場合へ
                if (firstTime == false && cameraInfo.CameraId == originalCameraID)
                {
                    // 一周して初期カメラに戻った場合は該当なし
                    return 0;
                }

                // プライバシーガードのアクセス権限があるか
                if (PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") == false)
                {
                    // アクセス権限がなかった場合
                    if (AP.DisplayControl.GetEquipmentType(cameraInfo.EquipmentId) == (int)ConstantManager.EquipmentType.NetworkCamera)
                    {
                        // カメラ機種の場合
                        if (cameraInfo.AIPrivacyGuard == 1)
                        {
                            // プライバシーガードが使用不可の場合
                            // 再帰呼び出し
                            nextCamera = GetNextControllerCameraNumber(code, cameraInfo.CameraId, originalCameraID, false);
                        }
                    }
                }
            }

            // This is either the found number, a number replaced by a deeper recursive call, or 0
            // after a full cycle in the recursive case.
            return (nextCamera);
        }


        /// <summary>
        /// CU950のコントローラーからのグループ選択
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="callControl">呼び出し元</param>
        /// <param name="exflg">外部命令化否か</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_GroupSelect(object sender, Cu950KeyEventArgs e, ConstantManager.CallControls callControl, bool exflg = false, bool cu = false)
        {
            // Unlike the other switches, this method does not take the lock itself;
            // CuController_GroupSelect_Sub takes it, or the external caller does. When this flag
            // is still false, finally sends EndExclusionCtlNty for callControl instead of calling
            // ReleaseExclusionControl.
            bool isExclusionUnLock = false;
            try
            {
                Cursor = Cursors.Wait;
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraGroupModel newGroupInfo = null;

                // DisposeDataMode stays true for the whole group switch and is cleared near the
                // end only when no play-continue pause is pending.
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.DisposeDataMode = true;
                }
                // ライブスレッド停止
                _owner.displayControl.StopControlTimer();

                int ret = -1;
                // exflg selects the external-command group table; otherwise the controller group
                // table is used. e.Number is the group number in both cases. A non-zero return
                // skips the whole switch.
                if (exflg)
                {
                    ret = ASDBRemoteObjectWrapper.GetExternalGroupInfo((int)e.Number, ref newGroupInfo);
                }
                else
                {
                    ret = Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetControllerGroupInfo((int)e.Number, ref newGroupInfo);
                }
                // ボタン見た目反映(ドラッグ&ドロップで配置されているためDisplayControlから操作が必要)
                if (ret == 0)
                {
                    // The group is matched in the owner's group tree view by GroupSeq, and the
                    // tree item's GroupInfo replaces the copy read from the database. A group that
                    // is not present in the tree is ignored.
                    ViewModel.AsmTreeViewModel item = _owner.GetGroupTreeViewItem(_owner.GroupTreeView.ItemsSource as IEnumerable<ViewModel.AsmTreeViewModel>, newGroupInfo.GroupSeq);
                    if (item != null)
                    {
                        newGroupInfo = item.GroupInfo;

                        if (_G._areaMode == AreaModeType.Fisheye4CHperam)
                        {
                            _owner.displayControl.PrevAreaMode = AreaModeType.OneScreen;
                        }

                        // 画面数
                        int areaCnt = newGroupInfo.ScreenCount;

                        // 9Cam対応
                        areaCnt = DisplayControl.GetScreenCount(areaCnt);

                        // Groups that need more screens than OperationMaxScreenNumber are ignored.
                        // DisposeDataMode may still be restored below, and finally still sends the
                        // lock-end notification.
                        if (areaCnt <= RegistryAssistant.Instance.OperationMaxScreenNumber)
                        {
                            // 画像情報の監視を停止する
                            _owner.displayControl.StopImageAreaReportEntry();

                            // 音声停止
                            LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.CHECK_AND_STOP_AUDIO, newGroupInfo.GroupSeq.ToString());

                            // CropCutModeの場合の処理
                            LiveIP_Assist?.WcfCtl?.CroppingNty(Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.CHANGE_DISP_SCREEN, newGroupInfo.GroupSeq.ToString(), (int)_G._areaMode, _G._selectArea);
                            // グループ判別用
                            _G._lastGroupID = newGroupInfo.GroupSeq;

                            // マイクは停止
                            if (_G.cameraControlPanelPage == 2 || _G.cameraControlPanelPage == 3)
                            {
                                _owner.commonControl.picMicReturn_MouseClick(null, null);
                            }

                            // 静止画回線停止・グループ回線開始
                            int updatePlayEquipmentId = 0;

                            // Play-continue applies only when the screen is not live, not in
                            // crop-cut mode, and the registry option is on. In that case the
                            // equipment in the currently selected area is remembered for
                            // PlayContinue at the end of this method.
                            if (_G.PlayState != PlayStateType.Live && _G.PlayState != PlayStateType.CropCutMode && RegistryAssistant.Instance.PlayContiniue)
                            {
                                LiveIP_Assist?.WcfCtl?.PlayContinueStartNty();
                                updatePlayEquipmentId = _G._areaInfo[_G._selectArea].imageInfo.equipmentID;

                                // 表示中エリア再生情報更新は再生継続が表示しているので、ここで発行しても無視される
                                LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                                _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.LIVE);
                            }
                            else
                            {
                                LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                                _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.LIVE);
                                if (_G.PlayState != PlayStateType.Live)
                                {
                                    // Outside play-continue, a non-live playback is stopped before
                                    // the group's live streams replace it.
                                    _owner.displayControl.StopPlay();
                                }
                            }
                            // The new layout comes from the group's screen count.
                            // ChangeRaiseNumberOfArea applies it, and selection-frame mode is then
                            // turned off locally without telling the server.
                            _G._areaMode = _owner.displayControl.ScreenCntToAreaMode(newGroupInfo.ScreenCount);
                            _owner.displayControl.ChangeRaiseNumberOfArea(_G._areaMode, _G._selectArea, ConstantManager.CallControls.CU922, -1);

                            CuController_selectModeChange(false, false);

                            int groupLayoutNo = 0;
                            List<Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.ImageAreaInfoData> imageAreaInfoForAllArea = new List<Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.ImageAreaInfoData>();

                            // selectAreaNoCheck may correct _selectArea for the new layout before
                            // the area-number table is built from it.
                            _owner.displayControl.selectAreaNoCheck(_G._areaMode, ref _G._selectArea);
                            // Becomes true when any group slot holds a network camera. It then
                            // controls the large-layout reduction and the play-continue call
                            // below.
                            bool privacyGuardEnable = false; // プライバシーガードONフラグ

                            areaCnt = DisplayControl.GetScreenCount(areaCnt, _G._areaMode);

                            // 選択カメラの表示位置番号
                            int[] areaNo = _G._screenComponent.GetAreaNo(areaCnt);

                            // Each of the 64 slots is processed. fullAreaNoToGroupLayoutNo maps
                            // slot i to the group's layout position, or returns -1 for a slot
                            // outside the group. isIntroduct says the camera goes to area
                            // areaNo[groupLayoutNo] instead of slot i.
                            for (int i = 0; i < 64; ++i)
                            {
                                // 全エリア情報更新
                                bool isIntroduct = false;
                                groupLayoutNo = _owner.displayControl.fullAreaNoToGroupLayoutNo(newGroupInfo.ScreenCount, i, areaNo, out isIntroduct);
                                if (groupLayoutNo != -1)
                                {
                                    CameraModel camera = null;

                                    if (isIntroduct)
                                    {
                                        // Writes to the mapped area rather than slot i. Several
                                        // slots can therefore land on the same area, and slot i
                                        // itself is left untouched.
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.equipmentID = newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId;
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.equipmentName = AP.DisplayControl.GetEquipmentName(newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId);
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.equipmentType = AP.DisplayControl.GetEquipmentType(newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId);
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.cameraID = newGroupInfo.CameraGroupData[groupLayoutNo].CameraId;
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.cameraCH = newGroupInfo.CameraGroupData[groupLayoutNo].ChannelId;
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.cameraName = AP.DisplayControl.GetCameraName(newGroupInfo.CameraGroupData[groupLayoutNo].CameraId);
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.type = "NW";
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                        _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.getTarget = 0;

                                        // Equipment id 0 gets an empty icon type and no camera
                                        // lookup. Otherwise getTarget is copied from the camera
                                        // record only when GetCameraInfo returns 0.
                                        if (newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId == 0)
                                        {
                                            _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.iconType = string.Empty;
                                        }
                                        else
                                        {
                                            _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.iconType = EquipmentManager.Instance.GetInfo(newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId, "IconType", null);
                                            if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[areaNo[groupLayoutNo]].imageInfo.cameraID, ref camera) == 0)
                                            {
                                                _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.getTarget = camera.GetTarget;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Writes the group camera straight into slot i, with the
                                        // same field rules as the mapped case above.
                                        _G._areaInfo[i].imageInfo.equipmentID = newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId;
                                        _G._areaInfo[i].imageInfo.equipmentName = AP.DisplayControl.GetEquipmentName(newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId);
                                        _G._areaInfo[i].imageInfo.equipmentType = AP.DisplayControl.GetEquipmentType(newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId);
                                        _G._areaInfo[i].imageInfo.cameraID = newGroupInfo.CameraGroupData[groupLayoutNo].CameraId;
                                        _G._areaInfo[i].imageInfo.cameraCH = newGroupInfo.CameraGroupData[groupLayoutNo].ChannelId;
                                        _G._areaInfo[i].imageInfo.cameraName = AP.DisplayControl.GetCameraName(newGroupInfo.CameraGroupData[groupLayoutNo].CameraId);
                                        _G._areaInfo[i].imageInfo.type = "NW";
                                        _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                        _G._areaInfo[i].imageInfo.getTarget = 0;

                                        if (newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId == 0)
                                        {
                                            _G._areaInfo[i].imageInfo.iconType = string.Empty;
                                        }
                                        else
                                        {
                                            _G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId, "IconType", null);
                                            if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[i].imageInfo.cameraID, ref camera) == 0)
                                            {
                                                _G._areaInfo[i].imageInfo.getTarget = camera.GetTarget;
                                            }
                                        }
                                    }

                                    // Only a non-zero equipment whose type is NetworkCamera sets
                                    // the flag. Once it is true, later slots cannot clear it.
                                    if (newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId != 0)
                                    {
                                        if (AP.DisplayControl.GetEquipmentType(newGroupInfo.CameraGroupData[groupLayoutNo].EquipmentId) == (int)ConstantManager.EquipmentType.NetworkCamera)
                                        {
                                            // 選択中のカメラがネットワークカメラであればプライバシーガードON
                                            privacyGuardEnable = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Slots outside the group are zeroed, including size and
                                    // position, and get an empty type instead of "NW".
                                    _G._areaInfo[i].width = 0;
                                    _G._areaInfo[i].height = 0;
                                    _G._areaInfo[i].locationX = 0;
                                    _G._areaInfo[i].locationY = 0;
                                    _G._areaInfo[i].imageInfo.equipmentID = 0;
                                    _G._areaInfo[i].imageInfo.equipmentName = string.Empty;
                                    _G._areaInfo[i].imageInfo.equipmentType = 0;
                                    _G._areaInfo[i].imageInfo.cameraID = 0;
                                    _G._areaInfo[i].imageInfo.cameraCH = 0;
                                    _G._areaInfo[i].imageInfo.cameraName = string.Empty;
                                    _G._areaInfo[i].imageInfo.type = string.Empty;
                                    _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                    _G._areaInfo[i].imageInfo.iconType = string.Empty;
                                    _G._areaInfo[i].imageInfo.getTarget = 0;
                                }

                                // One entry is added per slot, so the list always has 64 entries.
                                // Each entry is read back from the area the loop just wrote:
                                // areaNo[groupLayoutNo] when isIntroduct, otherwise slot i.
                                Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.ImageAreaInfoData imageAreaInfo = new ImageAreaInfoData();
                                if (isIntroduct == false)
                                {
                                    imageAreaInfo.width = _G._areaInfo[i].width;
                                    imageAreaInfo.height = _G._areaInfo[i].height;
                                    imageAreaInfo.locationX = _G._areaInfo[i].locationX;
                                    imageAreaInfo.locationY = _G._areaInfo[i].locationY;
                                    imageAreaInfo.equipmentID = _G._areaInfo[i].imageInfo.equipmentID;
                                    imageAreaInfo.cameraID = _G._areaInfo[i].imageInfo.cameraID;
                                    imageAreaInfo.cameraCH = _G._areaInfo[i].imageInfo.cameraCH;
                                    imageAreaInfo.getTarget = _G._areaInfo[i].imageInfo.getTarget;
                                    imageAreaInfo.type = _G._areaInfo[i].imageInfo.type;
                                    imageAreaInfo.alarmMessage = _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                                    imageAreaInfoForAllArea.Add(imageAreaInfo);
                                }
                                else
                                {
                                    imageAreaInfo.width = _G._areaInfo[areaNo[groupLayoutNo]].width;
                                    imageAreaInfo.height = _G._areaInfo[areaNo[groupLayoutNo]].height;
                                    imageAreaInfo.locationX = _G._areaInfo[areaNo[groupLayoutNo]].locationX;
                                    imageAreaInfo.locationY = _G._areaInfo[areaNo[groupLayoutNo]].locationY;
                                    imageAreaInfo.equipmentID = _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.equipmentID;
                                    imageAreaInfo.cameraID = _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.cameraID;
                                    imageAreaInfo.cameraCH = _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.cameraCH;
                                    imageAreaInfo.getTarget = _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.getTarget;
                                    imageAreaInfo.type = _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.type;
                                    imageAreaInfo.alarmMessage = _G._areaInfo[areaNo[groupLayoutNo]].imageInfo.additionImageInfo.alarmMessage;
                                    imageAreaInfoForAllArea.Add(imageAreaInfo);
                                }
                            }

                            // Layouts of 25, 36, 49 or 64 areas are reduced to SixteenScreen when
                            // the screen is not live, a network camera is present and
                            // play-continue is enabled. Otherwise the layout chosen from the group
                            // is kept.
                            switch (_G._areaMode)
                            {
                                case AreaModeType.TwentyFiveScreen:     // 25画面
                                case AreaModeType.ThirtySixScreen:      // 36画面
                                case AreaModeType.FortyNineScreen:      // 49画面
                                case AreaModeType.SixtyFourScreen:      // 64画面
                                    // ライブ時のみ継続
                                    if (_G.PlayState != PlayStateType.Live)
                                    {
                                        if (privacyGuardEnable && RegistryAssistant.Instance.PlayContiniue)
                                        {
                                            _G._areaMode = AreaModeType.SixteenScreen;
                                            _owner.displayControl.liveMainFormIP_resize();
                                        }
                                    }
                                    break;
                            }

                            // The resize runs again after the possible reduction, so the final
                            // layout is the one sized before sending.
                            _owner.displayControl.liveMainFormIP_resize();

                            // サーバーストリーム停止
                            AsmMutex.WaitMutex(AsmMutex.MutexMessage, Timeout.Infinite);
                            // The stream stop and the new layout message are sent while
                            // AsmMutex.MutexMessage is held, waited for with no timeout, so the
                            // pair goes out together relative to other holders of that mutex.
                            SvImageInfoNtyData smg = new SvImageInfoNtyData();
                            ((BaseData)smg).areaMode = (int)_G._areaMode;
                            ((BaseData)smg).selectArea = _G._selectArea;
                            smg.area = imageAreaInfoForAllArea;

                            LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

                            LiveIP_Assist?.WcfCtl?.ImageInfoNty(smg);
                            AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                            // External-command groups use their own log key, and that key never
                            // gets the controller suffix.
                            if (exflg)
                            {
                                // 外部命令化送信
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_GROUP", false, false, false, _G, true);
                            }
                            else
                            {
                                // 操作ログ作成
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_GRP_CLICK_ICON" + (cu ? "__FOR_CU__" : ""), false, false, false, _G);
                            }

                            if (ConstantManager.Lineup != AppId.BusasxLx)
                            {
                                // プライバシーガードOFFフラグが一つでも立っていたらアラートを出す
                                foreach (CameraGroupDataModel groupdata in newGroupInfo.CameraGroupData)
                                {
                                    // At most one privacy-guard-off alarm is raised per group
                                    // switch: the loop breaks after the first member marked
                                    // UnavailableAICamera. The check is skipped on the BusasxLx
                                    // lineup.
                                    if (groupdata.UnavailableAICamera)
                                    {
                                        ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_PRIVACY_GUARD_OFF", 0, 0, 0);
                                        NetworkErrorEventArgs ev = new NetworkErrorEventArgs(0, 0, "NW_LOG_PRIVACY_GUARD_OFF", NetworkErrorStatus.Error, FW.DateLib.AsDateTime.FromNow(), false);
                                        App.MasterWindow.AlarmEventControl.NetworkErrorEventHandler(ev);
                                        break;//只処理1回
                                    }
                                }
                            }
                            // 画像エリアUCの表示変更( Cu950からのｸﾞﾙｰﾌﾟ指定 から 単独でグループ選択通知時 )
                            _owner.displayControl.imageArea_AreaModeChange(_G._areaMode, callControl);

                            // When no sequence timer exists or it is disabled, the flag is set and
                            // finally skips EndExclusionCtlNty. While a sequence is running, the
                            // flag stays false and the lock-end notification is sent.
                            MasterWindow masterWindow = (MasterWindow)Application.Current.MainWindow;
                            if (masterWindow.OpeItem.OperationTabItemContent.displayControl.SequenceTimer == null || (masterWindow.OpeItem.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled == false))
                            {
                                // シーケンス中で無ければ終了
                                isExclusionUnLock = true;
                            }

                            // 再生継続開始不具合対応①静止画再生実施して、再生継続開始契機時に映像を停止しているとき、当該動作を実施しないようにする
                            if (_G.PlayState != PlayStateType.Live && privacyGuardEnable == true && RegistryAssistant.Instance.PlayContiniue)
                            {
                                // PlayContinue uses the equipment id remembered earlier. That id
                                // is 0 when the earlier play-continue branch was not taken, for
                                // example in crop-cut mode.
                                _owner.displayControl.PlayContinue(updatePlayEquipmentId);
                            }
                            else
                            {
                                // Every other case ends in live state.
                                _G.PlayState = PlayStateType.Live;
                            }

                            // 表示エリア回線情報再開始
                            LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                            _G._singleAreaMode = false;

                            // 内部保持日付の曜日を取得したいためにオフセットを２日前後に取っている。
                            _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(+2).AddSeconds(-1)
                                                                           , _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
                        }
                    }
                }
                // Runs whether or not the group was applied, and it requires no pending
                // play-continue pause.
                if (_cu950ControllerEventManager != null && _G._playContinuePause == DateTime.MinValue)
                {
                    _cu950ControllerEventManager.DisposeDataMode = false;
                }
                Cursor = Cursors.Arrow;
            }
            finally
            {
                // Sends EndExclusionCtlNty for the caller's control type through the owner's
                // assistant, not through LiveIP_Assist.
                if (isExclusionUnLock == false)
                {
                    // コントローラ優先プロパティをfalse
                    _owner.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(callControl);
                }
            }
        }

        /// <summary>
        /// CU950のコントローラーからのグループ選択
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        public void CuController_GroupSelect(object sender, Cu950KeyEventArgs e)
        {
            // Convenience overload for the event signature; it forwards with cu false.
            CuController_GroupSelect_Sub(sender, e);
        }
        /// <summary>
        /// CU950のコントローラーからのグループ選択
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_GroupSelect_Sub(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // The CU950 lock is taken here, before the group switch, which ends it through
            // EndExclusionCtlNty. When the lock cannot be taken, the request is dropped without
            // any log.
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.CU950, _owner))
            {
                return;
            }

            APLog.RnoteOverUSER("CUからのグループ切り替え");
            // コントローラ優先取得
            CuController_GroupSelect(sender, e, ConstantManager.CallControls.CU950, cu: cu);
        }

        /// <summary>
        /// CU950のシーケンス選択
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_SequenceSelect(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // Same lock rule: true skips the release in finally.
            bool isExclusionUnLock = false;
            try
            {
                // コントローラ優先待ち受け
                if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.CU950, _owner))
                {
                    isExclusionUnLock = true;
                    return;
                }

                APLog.RnoteOverUSER("CUからのシーケンス切り替え");

                // Sequence number 0 returns without action, and finally releases the lock taken
                // above.
                if (e.Number == 0)
                {
                    return;
                }
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.SequenceListModel newData = null;

                // A zero return and a non-null model are both required before the tab or the
                // sequence is touched.
                if (ASDBRemoteObjectWrapper.GetControllerSequenceInfo(e.Number, ref newData) == 0 && newData != null)
                {
                    // シーケンスタブ選択
                    TabItems.OperationTabItem sequenceTabItem = _owner.Parent as TabItems.OperationTabItem;
                    // When the owner's parent is an OperationTabItem, that tab is selected;
                    // otherwise this step is skipped.
                    if (sequenceTabItem != null)
                    {
                        sequenceTabItem.IsSelected = true;
                    }

                    // The tree view's copy of the sequence is used, found by SequenceSeq. When no
                    // tree item matches, the null-conditional access yields null and nothing
                    // starts.
                    Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.SequenceListModel newSequenceInfo = _owner.GetSequenceTreeViewItem(newData.SequenceSeq)?.SequenceInfo;

                    if (newSequenceInfo != null)
                    {
                        // The interval is the combo box's SelectedValue unboxed to int. A null or
                        // non-int value throws here, and finally then releases the lock.
                        int intervalSec = (int)_owner.SequenceIntervalComboBox.SelectedValue;
                        _owner.displayControl.StartSequence(newSequenceInfo, intervalSec, ConstantManager.CallControls.CU950, cu: cu);
                        // Once the sequence has started, the lock stays held, and the main window
                        // is switched to full screen.
                        isExclusionUnLock = true;
                        _owner.SetMasterWindowFullScreen(true);
                    }
                }
            }
            finally
            {
                if (isExclusionUnLock == false)
                {
                    ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.CU950, _owner);
                }
            }
        }

        /// <summary>
        /// 画面変更
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        public void CuController_DisplayScreenChange(object sender, Cu950KeyEventArgs e)
        {
            // Convenience overload for the event signature; it forwards with cu false.
            CuController_DisplayScreenChange_Sub(sender, e);
        }

        /// <summary>
        /// 画面変更
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_DisplayScreenChange_Sub(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // Stored for the queued work, which appends the suffix to every layout log it writes.
            _cu = cu;
            // The whole layout change is wrapped in an action handed to WcfCtl.SetAction, and
            // nothing runs when the assistant or WcfCtl is null. The action itself queues the work
            // on the dispatcher, so the exclusion lock is only tested when that queued work
            // executes.
            Action func = new Action(() =>
            {
                // GUIスレッド
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Same lock rule: true skips the release in finally.
                    bool isExclusionUnLock = false;

                    try
                    {
                        // コントローラ優先待ち受け
                        if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.CU950, _owner))
                        {
                            isExclusionUnLock = true;
                            return;
                        }
                        APLog.RnoteOverUSER("CUからの画面数切り替えイベント");

                        Cursor = Cursors.Wait;
                        string opeLogString = null;

                        // No change is made while a playback is loading. DisposeDataMode has not
                        // been touched at this point, and finally releases the lock.
                        if (_G.PlayState == PlayStateType.Loading)
                        {
                            Cursor = Cursors.Arrow;
                            return;
                        }

                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.DisposeDataMode = true;
                        }
                        // ライブスレッド停止
                        _owner.displayControl.StopControlTimer();

                        if (_G._areaMode == AreaModeType.Fisheye4CHperam)
                        {
                            _owner.displayControl.PrevAreaMode = AreaModeType.OneScreen;
                        }

                        // 魚眼台数変更
                        int cropMode = -1;

                        CroppingResolution cropResolution = new CroppingResolution();
                        // JudgeAndGetCroppingType fills cropMode for the camera in the selected
                        // area. A true return with cropMode other than -1 means cropping applies,
                        // and the server is told to reset the crop mode before the layout changes.
                        if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cropMode))
                        {
                            if (cropMode != -1)
                            {
                                // CropCutModeの場合を判定する
                                bool cropCutMode = false;

                                // Cut mode is flagged for every target except SCREEN_1, and for
                                // SCREEN_1 only when it comes from the FisheyeSplit layout.
                                if ((e.Code != Cu950Function.SCREEN_1) || (_G._areaMode == AreaModeType.FisheyeSplit))
                                {
                                    // 1画面以外 または魚眼分割画面から1画面
                                    cropCutMode = true;
                                }

                                _G._croppingMode = CroppingComponent.CroppingType.NONE;

                                SvCroppingNtyData croppingData = new SvCroppingNtyData();
                                // msgdata has four comma-separated fields: crop mode number, cut
                                // flag as 1 or 0, crop type and selected area. For example, with
                                // cropMode 2, cut flag true and area 3, it is the NONE mode number
                                // followed by ",1,2,3".
                                croppingData.msgdata = ((int)_G._croppingMode).ToString() + ",";                // 切出しモード
                                croppingData.msgdata += Convert.ToUInt32(cropCutMode).ToString() + ",";         // CropCutモードか否か
                                croppingData.msgdata += cropMode.ToString() + ",";                              // 切出し方式
                                croppingData.msgdata += _G._selectArea.ToString();                              // 選択エリア番号


                                LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.MODE_CHANGE, croppingData.msgdata, (int)_G._areaMode, _G._selectArea);
                                // With the enhancement option installed, enhancement is enabled
                                // for the selected area after the crop reset.
                                if (ConstantManager.OptionList.Contains(OptionFunction.EnhancementEffect))
                                {
                                    _owner.commonControl.ChangeEnhancementEnable(true, _G._areaMode, _G._selectArea);
                                }
                            }
                        }


                        // Each direct key checks the registry screen limit. When the layout
                        // already equals the requested one, it clears DisposeDataMode and returns,
                        // and finally then releases the lock. When the limit is too small, the
                        // mode stays as it was and the rebuild below still runs without a log
                        // entry.
                        switch (e.Code)
                        {
                            case Cu950Function.SCREEN_1:      // 1Screen
                                // SCREEN_1 has no limit check, since one area is always allowed.
                                if (_G._areaMode == AreaModeType.OneScreen)
                                {
                                    if (_cu950ControllerEventManager != null)
                                        _cu950ControllerEventManager.DisposeDataMode = false;
                                    return;
                                }
                                _G._areaMode = AreaModeType.OneScreen;
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_1" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                break;
                            case Cu950Function.SCREEN_2A:      // 2ScreenA
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 2) // 2台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.TwoScreenA)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.TwoScreenA;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_2A" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_2B:      // 2ScreenB
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 2) // 2台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.TwoScreenB)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.TwoScreenB;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_2B" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_3A:      // 3ScreenA
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 3) // 3台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.ThreeScreenA)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.ThreeScreenA;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_3A" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_3B:      // 3ScreenB
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 3) // 3台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.ThreeScreenB)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.ThreeScreenB;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_3B" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_3C:      // 3ScreenC
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 3) // 3台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.ThreeScreenC)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.ThreeScreenC;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_3C" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_4:
                                // With a limit of 4 to 15, the key toggles between FourScreenE and
                                // FixedFourScreenE, and any other layout enters FourScreenE.
                                // Limits of 1 to 3 match neither branch and change nothing.
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 4 && RegistryAssistant.Instance.OperationMaxScreenNumber < 16) // 4台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.FourScreenE)
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4E";
                                        _G._areaMode = AreaModeType.FixedFourScreenE;
                                    }
                                    else if (_G._areaMode == AreaModeType.FixedFourScreenE)
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4";
                                        _G._areaMode = AreaModeType.FourScreenE;
                                    }
                                    else
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4";
                                        _G._areaMode = AreaModeType.FourScreenE;
                                    }
                                    CommonControlEvent.OperationLogWriterLap(opeLogString + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                else if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 16)
                                {
                                    // With a limit of 16 or more, the key cycles FourScreenA, B,
                                    // C, D, FixedFourScreenE and back to A. Any other layout
                                    // starts at A.
                                    if (_G._areaMode == AreaModeType.FourScreenA)
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4B";
                                        _G._areaMode = AreaModeType.FourScreenB;
                                    }
                                    else if (_G._areaMode == AreaModeType.FourScreenB)
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4C";
                                        _G._areaMode = AreaModeType.FourScreenC;
                                    }
                                    else if (_G._areaMode == AreaModeType.FourScreenC)
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4D";
                                        _G._areaMode = AreaModeType.FourScreenD;
                                    }
                                    else if (_G._areaMode == AreaModeType.FourScreenD)
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4E";
                                        _G._areaMode = AreaModeType.FixedFourScreenE;
                                    }
                                    else if (_G._areaMode == AreaModeType.FixedFourScreenE)
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4A";
                                        _G._areaMode = AreaModeType.FourScreenA;
                                    }
                                    else
                                    {
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4A";
                                        _G._areaMode = AreaModeType.FourScreenA;
                                    }
                                    CommonControlEvent.OperationLogWriterLap(opeLogString + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_4E:      // 4Screen固定
                                // Selecting the fixed four-way layout directly needs a limit of at
                                // least 4, with no upper bound.
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 4) // 4台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.FixedFourScreenE)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.FixedFourScreenE;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_4E" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_5:      // 5Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 5) // 5台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.FivePentagon)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.FivePentagon;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_5" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_6:      // 6Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 6) // 6台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.SixFixed)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.SixFixed;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_6" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_6A:      // 6ScreenA
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 6) // 6台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.SixScreenA)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.SixScreenA;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_6A" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_7:      // 7Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 7) // 7台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.SevenScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.SevenScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_7" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_7A:      // 7ScreenA
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 7) // 7台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.SevenFixed)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.SevenFixed;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_7A" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_9:      // 9Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 9) // 9台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.NineScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.NineScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_9" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_10:      // 10Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 10) // 10台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.TenScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.TenScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_10" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_13:      // 13Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 13) // 13台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.ThirteenScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.ThirteenScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_13" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_16:      // 16Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 16) // 16台以上の台数制限設定だったら
                                {
                                    if (_G._areaMode == AreaModeType.SixteenScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.SixteenScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_16" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_25:      // 25Screen
                                // Layouts of 25, 36, 49 and 64 areas are accepted only while live;
                                // during playback these keys change nothing.
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 25 // 25台以上の台数制限設定だったら
                                    && _G.PlayState == PlayStateType.Live) // ライブ専用
                                {
                                    if (_G._areaMode == AreaModeType.TwentyFiveScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.TwentyFiveScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_25" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_36:      // 36Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 36 // 36台以上の台数制限設定だったら
                                    && _G.PlayState == PlayStateType.Live) // ライブ専用
                                {
                                    if (_G._areaMode == AreaModeType.ThirtySixScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.ThirtySixScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_36" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_49:      // 49Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 49 // 49台以上の台数制限設定だったら
                                    && _G.PlayState == PlayStateType.Live) // ライブ専用
                                {
                                    if (_G._areaMode == AreaModeType.FortyNineScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.FortyNineScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_49" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_64:      // 64Screen
                                if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 64 // 64台以上の台数制限設定だったら
                                    && _G.PlayState == PlayStateType.Live) // ライブ専用
                                {
                                    if (_G._areaMode == AreaModeType.SixtyFourScreen)
                                    {
                                        if (_cu950ControllerEventManager != null)
                                            _cu950ControllerEventManager.DisposeDataMode = false;
                                        return;
                                    }
                                    _G._areaMode = AreaModeType.SixtyFourScreen;
                                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_SCREEN_64" + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                            case Cu950Function.SCREEN_UP:      // Screen切替
                                // SCREEN_UP steps through the layouts in a fixed order: 1, 2A, 2B,
                                // 3A, 3B, 3C, then 4E or the 4A to 4D run, fixed 4E, 5, fixed 6,
                                // 6A, 7, fixed 7, 9, 10, 13, 16, then 25, 36, 49, 64 and back to
                                // 1. Any layout not listed goes to 1. When the limit does not
                                // allow the next size, CuController_NextScreenCheck sends the
                                // layout to 1.
                                switch (_G._areaMode)
                                {
                                    case AreaModeType.OneScreen:
                                        // Inside this case the mode is OneScreen, so with a
                                        // one-screen limit the inner test is true: DisposeDataMode
                                        // is cleared and the method returns without a change.
                                        if (RegistryAssistant.Instance.OperationMaxScreenNumber == 1) // 1台制限だったら
                                        {
                                            if (_G._areaMode == AreaModeType.OneScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_1";
                                            _G._areaMode = AreaModeType.OneScreen;
                                        }
                                        else
                                        {
                                            if (_G._areaMode == AreaModeType.TwoScreenA)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_2A";
                                            _G._areaMode = AreaModeType.TwoScreenA;
                                        }
                                        break;
                                    case AreaModeType.TwoScreenA:
                                        if (_G._areaMode == AreaModeType.TwoScreenB)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_2B";
                                        _G._areaMode = AreaModeType.TwoScreenB;
                                        break;
                                    case AreaModeType.TwoScreenB:
                                        // Example with a limit of 2: from TwoScreenB the check for
                                        // 3 fails, and the cycle returns to single screen.
                                        if (CuController_NextScreenCheck(3, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.ThreeScreenA)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_3A";
                                            _G._areaMode = AreaModeType.ThreeScreenA;
                                        }
                                        break;
                                    case AreaModeType.ThreeScreenA:
                                        if (_G._areaMode == AreaModeType.ThreeScreenB)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                        }
                                        else
                                        {
                                            opeLogString = "OPE_LOG_DISP_SCREEN_3B";
                                            _G._areaMode = AreaModeType.ThreeScreenB;
                                        }
                                        break;
                                    case AreaModeType.ThreeScreenB:
                                        if (_G._areaMode == AreaModeType.ThreeScreenC)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                        }
                                        else
                                        {
                                            opeLogString = "OPE_LOG_DISP_SCREEN_3C";
                                            _G._areaMode = AreaModeType.ThreeScreenC;
                                        }
                                        break;
                                    case AreaModeType.ThreeScreenC:
                                        // Limits up to 13 go to FourScreenE. Larger limits go to
                                        // FourScreenA, which starts the A to D sequence.
                                        if (CuController_NextScreenCheck(4, ref opeLogString))
                                        {
                                            if (RegistryAssistant.Instance.OperationMaxScreenNumber <= 13) // 13台以下の台数制限設定だったら
                                            {
                                                if (_G._areaMode == AreaModeType.FourScreenE)
                                                {
                                                    if (_cu950ControllerEventManager != null)
                                                        _cu950ControllerEventManager.DisposeDataMode = false;
                                                    return;
                                                }
                                                opeLogString = "OPE_LOG_DISP_SCREEN_4";
                                                _G._areaMode = AreaModeType.FourScreenE;
                                            }
                                            else
                                            {
                                                if (_G._areaMode == AreaModeType.FourScreenA)
                                                {
                                                    if (_cu950ControllerEventManager != null)
                                                        _cu950ControllerEventManager.DisposeDataMode = false;
                                                    return;
                                                }
                                                opeLogString = "OPE_LOG_DISP_SCREEN_4A";
                                                _G._areaMode = AreaModeType.FourScreenA;
                                            }
                                        }
                                        break;
                                    // After FourScreenE comes the fixed variant, and after that
                                    // comes the five-area layout.
                                    case AreaModeType.FourScreenE:
                                        if (_G._areaMode == AreaModeType.FixedFourScreenE)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4E";
                                        _G._areaMode = AreaModeType.FixedFourScreenE;
                                        break;
                                    case AreaModeType.FourScreenA:
                                        if (_G._areaMode == AreaModeType.FourScreenB)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4B";
                                        _G._areaMode = AreaModeType.FourScreenB;
                                        break;
                                    case AreaModeType.FourScreenB:
                                        if (_G._areaMode == AreaModeType.FourScreenC)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4C";
                                        _G._areaMode = AreaModeType.FourScreenC;
                                        break;
                                    case AreaModeType.FourScreenC:
                                        if (_G._areaMode == AreaModeType.FourScreenD)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4D";
                                        _G._areaMode = AreaModeType.FourScreenD;
                                        break;
                                    case AreaModeType.FourScreenD:
                                        if (_G._areaMode == AreaModeType.FixedFourScreenE)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_4E";
                                        _G._areaMode = AreaModeType.FixedFourScreenE;
                                        break;
                                    case AreaModeType.FixedFourScreenE:
                                        if (_G._areaMode == AreaModeType.FivePentagon)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_5";
                                        _G._areaMode = AreaModeType.FivePentagon;
                                        break;
                                    case AreaModeType.FivePentagon:
                                        // Example with a limit of 5: from FivePentagon the check
                                        // for 6 fails, and the layout returns to single screen
                                        // with the screen-1 log key.
                                        if (CuController_NextScreenCheck(6, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.SixFixed)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_6";
                                            _G._areaMode = AreaModeType.SixFixed;
                                        }
                                        break;
                                    case AreaModeType.SixFixed:
                                        if (_G._areaMode == AreaModeType.SixScreen)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_6A";
                                        _G._areaMode = AreaModeType.SixScreenA;
                                        break;
                                    case AreaModeType.SixScreenA:
                                        if (CuController_NextScreenCheck(7, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.SevenScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_7";
                                            _G._areaMode = AreaModeType.SevenScreen;
                                        }
                                        break;
                                    case AreaModeType.SevenScreen:
                                        if (_G._areaMode == AreaModeType.SevenFixed)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_7A";
                                        _G._areaMode = AreaModeType.SevenFixed;
                                        break;
                                    case AreaModeType.SevenFixed:
                                        if (CuController_NextScreenCheck(9, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.NineScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_9";
                                            _G._areaMode = AreaModeType.NineScreen;
                                        }
                                        break;
                                    case AreaModeType.NineScreen:
                                        if (CuController_NextScreenCheck(10, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.TenScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_10";
                                            _G._areaMode = AreaModeType.TenScreen;
                                        }
                                        break;
                                    case AreaModeType.TenScreen:
                                        if (CuController_NextScreenCheck(13, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.ThirteenScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_13";
                                            _G._areaMode = AreaModeType.ThirteenScreen;
                                        }
                                        break;
                                    case AreaModeType.ThirteenScreen:
                                        if (CuController_NextScreenCheck(16, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.SixteenScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_16";
                                            _G._areaMode = AreaModeType.SixteenScreen;
                                        }
                                        break;
                                    case AreaModeType.SixteenScreen:
                                        // From SixteenScreen, the cycle wraps to single screen
                                        // when the limit is exactly 16 or playback is not live.
                                        // With a limit of 25 or more while live, it moves on to 25
                                        // areas. A limit between 17 and 24 while live matches
                                        // neither branch, so the layout stays and no log is
                                        // written.
                                        if (RegistryAssistant.Instance.OperationMaxScreenNumber == 16 // 16台の台数制限設定で
                                            || _G.PlayState != PlayStateType.Live) //　ライブでない
                                        {
                                            if (_G._areaMode == AreaModeType.OneScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_1";
                                            _G._areaMode = AreaModeType.OneScreen;
                                        }
                                        else if (RegistryAssistant.Instance.OperationMaxScreenNumber >= 25)
                                        {
                                            if (_G._areaMode == AreaModeType.TwentyFiveScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_25";
                                            _G._areaMode = AreaModeType.TwentyFiveScreen;
                                        }
                                        break;
                                    case AreaModeType.TwentyFiveScreen:
                                        if (CuController_NextScreenCheck(36, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.ThirtySixScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_36";
                                            _G._areaMode = AreaModeType.ThirtySixScreen;
                                        }
                                        break;
                                    case AreaModeType.ThirtySixScreen:
                                        if (CuController_NextScreenCheck(49, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.FortyNineScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_49";
                                            _G._areaMode = AreaModeType.FortyNineScreen;
                                        }
                                        break;
                                    case AreaModeType.FortyNineScreen:
                                        if (CuController_NextScreenCheck(64, ref opeLogString))
                                        {
                                            if (_G._areaMode == AreaModeType.SixtyFourScreen)
                                            {
                                                if (_cu950ControllerEventManager != null)
                                                    _cu950ControllerEventManager.DisposeDataMode = false;
                                                return;
                                            }
                                            opeLogString = "OPE_LOG_DISP_SCREEN_64";
                                            _G._areaMode = AreaModeType.SixtyFourScreen;
                                        }
                                        break;
                                    // The 64-area layout is the end of the cycle and returns to
                                    // single screen.
                                    case AreaModeType.SixtyFourScreen:
                                        if (_G._areaMode == AreaModeType.OneScreen)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_1";
                                        _G._areaMode = AreaModeType.OneScreen;
                                        break;
                                    // Fisheye and any other layouts not in the cycle go to single
                                    // screen.
                                    default:
                                        if (_G._areaMode == AreaModeType.OneScreen)
                                        {
                                            if (_cu950ControllerEventManager != null)
                                                _cu950ControllerEventManager.DisposeDataMode = false;
                                            return;
                                        }
                                        opeLogString = "OPE_LOG_DISP_SCREEN_1";
                                        _G._areaMode = AreaModeType.OneScreen;
                                        break;
                                }
                                // opeLogString stays null when no transition was chosen, and then
                                // no log line is written.
                                if (opeLogString != null)
                                {
                                    CommonControlEvent.OperationLogWriterLap(opeLogString + (_cu ? "__FOR_CU__" : ""), false, false, false, _G);
                                }
                                break;
                        }

                        // The rest runs for every key that did not return early, including keys
                        // whose limit check left the layout unchanged.
                        if (_owner._commonData.PlayState != PlayStateType.Live && RegistryAssistant.Instance.PlayContiniue)
                        {
                            LiveIP_Assist?.WcfCtl?.PlayContinueStartNty();
                        }
                        LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.CHECK_AND_STOP_AUDIO, "0");
                        LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.CHANGE_DISP_SCREEN, "0", (int)_G._areaMode, _G._selectArea);
                        // Switching layouts clears the last group id set by the group switch.
                        _G._lastGroupID = 0;
                        // マイクは停止
                        if (_G.cameraControlPanelPage == 2 || _G.cameraControlPanelPage == 3)
                        {
                            _owner.commonControl.picMicReturn_MouseClick(null, null);
                        }

                        LiveIP_Assist?.WcfCtl?.AreaImageNty(false);

                        // Selection-frame mode is turned off locally, without a server message,
                        // before the new layout is sent.
                        _owner.cu950Control.CuController_selectModeChange(false, false);

                        List<Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.ImageAreaInfoData> imageAreaInfo = new List<ImageAreaInfoData>();
                        // For single screen, entry 0 takes area 0's size and position but the
                        // selected area's camera, so the camera in focus fills the screen. The
                        // other 63 entries are zeroed with an empty type. Every other layout
                        // copies all 64 areas as they are, after selectAreaNoCheck has adjusted
                        // _selectArea. Either way the list holds 64 entries.
                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            _G._singleAreaMode = true;

                            for (int i = 0; i < 64; ++i)
                            {
                                ImageAreaInfoData allImageAreaInfo = new ImageAreaInfoData();
                                if (i == 0)
                                {
                                    allImageAreaInfo.width = _G._areaInfo[0].width;
                                    allImageAreaInfo.height = _G._areaInfo[0].height;
                                    allImageAreaInfo.locationX = _G._areaInfo[0].locationX;
                                    allImageAreaInfo.locationY = _G._areaInfo[0].locationY;
                                    allImageAreaInfo.equipmentID = _G._areaInfo[_G._selectArea].imageInfo.equipmentID;
                                    allImageAreaInfo.cameraID = _G._areaInfo[_G._selectArea].imageInfo.cameraID;
                                    allImageAreaInfo.cameraCH = _G._areaInfo[_G._selectArea].imageInfo.cameraCH;
                                    allImageAreaInfo.getTarget = _G._areaInfo[_G._selectArea].imageInfo.getTarget;
                                    allImageAreaInfo.type = _G._areaInfo[_G._selectArea].imageInfo.type;
                                    allImageAreaInfo.alarmMessage = _G._areaInfo[_G._selectArea].imageInfo.additionImageInfo.alarmMessage;
                                    imageAreaInfo.Add(allImageAreaInfo);
                                }
                                else
                                {
                                    allImageAreaInfo.width = 0;
                                    allImageAreaInfo.height = 0;
                                    allImageAreaInfo.locationX = 0;
                                    allImageAreaInfo.locationY = 0;
                                    allImageAreaInfo.equipmentID = 0;
                                    allImageAreaInfo.cameraID = 0;
                                    allImageAreaInfo.cameraCH = 0;
                                    allImageAreaInfo.getTarget = 0;
                                    allImageAreaInfo.type = string.Empty;
                                    allImageAreaInfo.alarmMessage = string.Empty;
                                    imageAreaInfo.Add(allImageAreaInfo);
                                }
                            }
                        }
                        else
                        {
                            _owner.displayControl.selectAreaNoCheck(_G._areaMode, ref _G._selectArea);
                            _G._singleAreaMode = false;

                            for (int i = 0; i < 64; ++i)
                            {
                                ImageAreaInfoData allImageAreaInfo = new ImageAreaInfoData();
                                allImageAreaInfo.width = _G._areaInfo[i].width;
                                allImageAreaInfo.height = _G._areaInfo[i].height;
                                allImageAreaInfo.locationX = _G._areaInfo[i].locationX;
                                allImageAreaInfo.locationY = _G._areaInfo[i].locationY;
                                allImageAreaInfo.equipmentID = _G._areaInfo[i].imageInfo.equipmentID;
                                allImageAreaInfo.cameraID = _G._areaInfo[i].imageInfo.cameraID;
                                allImageAreaInfo.cameraCH = _G._areaInfo[i].imageInfo.cameraCH;
                                allImageAreaInfo.getTarget = _G._areaInfo[i].imageInfo.getTarget;
                                allImageAreaInfo.type = _G._areaInfo[i].imageInfo.type;
                                allImageAreaInfo.alarmMessage = _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                                imageAreaInfo.Add(allImageAreaInfo);
                            }
                        }
                        // The resize happens before the layout is sent, so the server receives the
                        // recomputed sizes.
                        _owner.displayControl.liveMainFormIP_resize();

                        // サーバーストリーム停止
                        AsmMutex.WaitMutex(AsmMutex.MutexMessage, Timeout.Infinite);
                        // The stop and the new layout are sent while AsmMutex.MutexMessage is
                        // held, as in the group switch.
                        SvImageInfoNtyData smg = new SvImageInfoNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;
                        ((BaseData)smg).selectArea = _G._selectArea;
                        smg.area = imageAreaInfo;

                        LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

                        LiveIP_Assist?.WcfCtl?.ImageInfoNty(smg);
                        AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);

                        // 静止画回線再開
                        if (_G.PlayState != PlayStateType.Live)
                        {
                            // For playback, the streams are stopped again and the play time is
                            // resent from _G._playTime, with summertime sent as 1 or 0. When
                            // _playTime is null, the message keeps its defaults.
                            // PlayContinueEndNty then passes the current PlayState as an int.
                            SvPlayTimeNtyData ope = new SvPlayTimeNtyData();
                            LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
                            if (_G._playTime != null)
                            {
                                ope.searchTime = _G._playTime.Gmt;
                                ope.TimeZone = _G._playTime.TimeZone;
                                if (_G._playTime.Summertime == true)
                                {
                                    ope.summertime = 1;
                                }
                                else
                                {
                                    ope.summertime = 0;
                                }
                            }

                            LiveIP_Assist?.WcfCtl?.PlayTimeNty(ope.searchTime, ope.TimeZone, ope.summertime);
                            LiveIP_Assist?.WcfCtl?.PlayContinueEndNty((int)_G.PlayState);
                        }

                        // 表示エリア回線情報再開始
                        LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                        // 画像エリアUCの表示変更( Cu950からの画面数切り替え時 )
                        _owner.displayControl.imageArea_AreaModeChange(_G._areaMode, ConstantManager.CallControls.CU950);

                        // Same sequence rule as the group switch: with no running sequence timer
                        // the lock is kept, and during a sequence finally releases it.
                        MasterWindow masterWindow = (MasterWindow)Application.Current.MainWindow;
                        if (masterWindow.OpeItem.OperationTabItemContent.displayControl.SequenceTimer == null || (masterWindow.OpeItem.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled == false))
                        {
                            // シーケンス中で無ければ終了
                            isExclusionUnLock = true;
                        }

                        // 内部保持日付の曜日を取得したいためにオフセットを２日前後に取っている。
                        _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(+2).AddSeconds(-1)
                                                                       , _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
                        // Unlike the camera and group switches, DisposeDataMode is cleared here
                        // unconditionally on a completed change.
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.DisposeDataMode = false;
                        }
                        Cursor = Cursors.Arrow;
                    }
                    finally
                    {
                        if (isExclusionUnLock == false)
                        {
                            ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.CU950, _owner);
                        }
                    }
                }));
            });

            // Hands the packaged work to WcfCtl; this method returns before any of it runs.
            LiveIP_Assist?.WcfCtl?.SetAction(func);
        }

        /// <summary>
        /// Returns true when OperationMaxScreenNumber allows at least the requested number of
        /// areas. Otherwise it redirects to single screen: from OneScreen it only clears
        /// DisposeDataMode and leaves opeLogString as it was, and from any other layout it sets the
        /// screen-1 log key and OneScreen. Example with a limit of 9: from SevenFixed asking for 9,
        /// it returns true; from NineScreen asking for 10, it sets OneScreen and returns false.
        /// </summary>
        private bool CuController_NextScreenCheck(int screen, ref string opeLogString)
        {
            if (RegistryAssistant.Instance.OperationMaxScreenNumber < screen)
            {
                if (_G._areaMode == AreaModeType.OneScreen)
                {
                    if (_cu950ControllerEventManager != null)
                        _cu950ControllerEventManager.DisposeDataMode = false;
                    return false;
                }
                opeLogString = "OPE_LOG_DISP_SCREEN_1";
                _G._areaMode = AreaModeType.OneScreen;
                return false;
            }
            return true;
        }

        /// <summary>
        /// CU950から自動追尾/自動パン等の自動モード実行
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_AutoMode(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // Automatic camera modes are blocked while the cropping judgement is active.
            if (_owner._commonData._judgeCroppingMode != -1)
            {
                return;
            }
            // They are also blocked outside live video.
            if (_G.PlayState != PlayStateType.Live)
            {
                return;
            }
            APLog.Print("MainForm"
                        , APLog.LogLevel.INFO, "CuController_AutoMode()");
            try
            {
                // コントローラ側の押下を排除する
                if (_cu950ControllerEventManager != null)
                {
                    // JudgmentFlag stays lowered until finally, so controller presses are ignored
                    // while the mode request is sent.
                    _cu950ControllerEventManager.JudgmentFlag = false;
                }
                Cursor = Cursors.Wait;
                // dir maps the key to the index passed to picStartAuto_MouseClick and to the log
                // switch: 0 is trace, 1 pan, 2 preset sequence, 3 sort, and 4 to 7 are patrols 1
                // to 4. A code not listed keeps 0 and is sent and logged as auto trace.
                int dir = 0;
                if (e.Code == Cu950Function.AUTO_TRACE)      // 自動追尾
                {
                    dir = 0;
                }
                else if (e.Code == Cu950Function.AUTO_PAN)  // 自動パン
                {
                    dir = 1;
                }
                else if (e.Code == Cu950Function.PRESET_SEQ)    // プリセットシーケンス
                {
                    dir = 2;
                }
                else if (e.Code == Cu950Function.AUTO_SORT)    // 順序移動
                {
                    dir = 3;
                }
                else if (e.Code == Cu950Function.AUTO_PATROL_1)    // プリセット巡回
                {
                    dir = 4;
                }
                else if (e.Code == Cu950Function.AUTO_PATROL_2)    // プリセット巡回
                {
                    dir = 5;
                }
                else if (e.Code == Cu950Function.AUTO_PATROL_3)    // プリセット巡回
                {
                    dir = 6;
                }
                else if (e.Code == Cu950Function.AUTO_PATROL_4)    // プリセット巡回
                {
                    dir = 7;
                }

                // This call reads the area mode and selection from _owner._commonData rather than
                // from _G.
                _owner.cameraControl.picStartAuto_MouseClick(sender, null, (int)_owner._commonData._areaMode, _owner._commonData._selectArea, dir);

                switch (dir)
                {
                    case 0://自動追尾
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_CHASE" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                    case 1://自動パン
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_PAN" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                    case 2://プリセットシーケンス
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_PRESET_SEQUENCE" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                    case 3://順序移動
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_SORT" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                    case 4://自動パトロール１
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_PATROL1" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                    case 5://自動パトロール２
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_PATROL2" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                    case 6://自動パトロール３
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_PATROL3" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                    case 7://自動パトロール４
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_PATROL4" + (cu ? "__FOR_CU__" : ""), true, true, false, _owner._commonData);
                        break;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950からオートアイリス/オートフォーカス
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_AutoFocusOrAutoTrack(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_owner._commonData._judgeCroppingMode != -1)
            {
                return;
            }
            if (_G.PlayState != PlayStateType.Live)
            {
                return;
            }
            APLog.Print("MainForm"
                , APLog.LogLevel.INFO, "CuController_AutoFocusOrAutoTrack()");
            try
            {
                // コントローラ側の押下を排除する
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = false;
                }
                Cursor = Cursors.Wait;
                // When the key is neither iris-auto nor auto-focus, the request is still sent with
                // type NONE.
                SvCamAutoMoveNtyData.MoveType type = SvCamAutoMoveNtyData.MoveType.NONE;

                if (e.Code == Cu950Function.CAMERA_IRIS_AUTO)
                {
                    // オートアイリス
                    type = SvCamAutoMoveNtyData.MoveType.IRIS;
                }
                else if (e.Code == Cu950Function.AUTO_FOCUS)
                {
                    // フォーカス
                    type = SvCamAutoMoveNtyData.MoveType.FOCUS;
                }

                // The same single-screen rule applies (area 0), and the cu flag goes with the
                // request itself rather than into a log key here.
                LiveIP_Assist?.WcfCtl?.CamAutoMoveNty(type, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, cu: cu);
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950から暗視ON送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picNightModeOnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                // Night mode on is sent only when e is non-null, the video is live and the
                // VideoTecMode setting is VideoTecH. Otherwise nothing is sent, but finally still
                // resets the cursor and JudgmentFlag.
                if ((e != null) && (_G.PlayState == PlayStateType.Live) && (ConstantManager.Instance.GetAsInt("VideoTecMode") == (int)ConstantManager.VideoTecMode.VideoTecH))
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // Night mode is sent as a preset request of type RESIST that carries the
                    // HighSensitivityNightModeON preset number.
                    LiveIP_Assist?.WcfCtl?.CamPresetReq(SvCamPresetReqData.PresetType.RESIST, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, (int)CommonDefineDef.PRESET_NUMBER.HighSensitivityNightModeON, true);

                    // 操作ログコード 「NightModeOn」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_NIGHTMODE_ON" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }
        /// <summary>
        /// CU950から暗視OFF送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picNightModeOffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                // Same conditions as night mode on: live video and the VideoTecH setting.
                if ((e != null) && (_G.PlayState == PlayStateType.Live) && (ConstantManager.Instance.GetAsInt("VideoTecMode") == (int)ConstantManager.VideoTecMode.VideoTecH))
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // Night mode off uses the same RESIST preset request, this time with the
                    // HighSensitivityNightModeOFF preset number.
                    LiveIP_Assist?.WcfCtl?.CamPresetReq(SvCamPresetReqData.PresetType.RESIST, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, (int)CommonDefineDef.PRESET_NUMBER.HighSensitivityNightModeOFF, true);

                    // 操作ログ 「NightModeOff」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_NIGHTMODE_OFF" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950からワイパーON(コマンド送信)処理を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picWiperOnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // The wiper is handled only for live video; in any other state nothing happens at all.
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                // The CameraInfo command must be known and OPERABLE for the logged-on user, and
                // the selected area must hold a non-zero camera id. Otherwise result stays false.
                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        // Network cameras qualify only with the reversed pan/tilt type. Edge
                        // recorders qualify when their catalog name and version pass the wiper
                        // capability check. Every other equipment type cannot run the wiper.
                        if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == (int)ConstantManager.EquipmentType.NetworkCamera)
                        {
                            if (cameraInfo.PanTiltType == (int)ConstantManager.PanTiltType.PanTiltTypeReverse)     // パンチルト反転方式カメラ時に設定
                            {
                                result = true;
                            }
                        }
                        else if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == (int)ConstantManager.EquipmentType.EdgeRecorder)
                        {
                            result = CapabilityInfoCommon.CheckWiperFunction(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                        }
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvWiperNtyData smg = new SvWiperNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        int wiperMode = 0;

                        if (e.Code == Cu950Function.WIPER)
                        {
                            // The generic wiper key takes the mode from the screen's combo box:
                            // index 0 is low speed, 1 high speed, 2 intermittent 1 and 3
                            // intermittent 2. Any other index, including -1 when nothing is
                            // selected, leaves wiperMode at 0.
                            int modeIndex = _owner.WiperComboBox.SelectedIndex;

                            switch (modeIndex)
                            {
                                case 0:
                                    wiperMode = (int)SvWiperNtyData.WiperType.LowSpeed;
                                    break;
                                case 1:
                                    wiperMode = (int)SvWiperNtyData.WiperType.High_Speed;
                                    break;
                                case 2:
                                    wiperMode = (int)SvWiperNtyData.WiperType.Intermittent_1;
                                    break;
                                case 3:
                                    wiperMode = (int)SvWiperNtyData.WiperType.Intermittent_2;
                                    break;
                            }
                        }
                        else if (e.Code == Cu950Function.WIPER_LI_SPEED)
                        {
                            wiperMode = (int)SvWiperNtyData.WiperType.LowSpeed;
                        }
                        else if (e.Code == Cu950Function.WIPER_HI_SPEED)
                        {
                            wiperMode = (int)SvWiperNtyData.WiperType.High_Speed;
                        }
                        else if (e.Code == Cu950Function.WIPER_INT1)
                        {
                            wiperMode = (int)SvWiperNtyData.WiperType.Intermittent_1;
                        }
                        else if (e.Code == Cu950Function.WIPER_INT2)
                        {
                            wiperMode = (int)SvWiperNtyData.WiperType.Intermittent_2;
                        }

                        smg.wiperType = wiperMode;

                        // START carries the chosen mode for the area, with area 0 in single
                        // screen.
                        LiveIP_Assist?.WcfCtl?.WiperNty(SvWiperNtyData.Type.START, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, smg.wiperType);

                        // The log key suffix is the wiper type's numeric value plus one.
                        int opeLogCode = wiperMode + 1;

                        // 操作ログ 「CAM_CLICK_WIPER_ON１/２/３/４」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_WIPER_ON" + opeLogCode.ToString("d") + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
                else
                {
                    // ワイパーを実行できるカメラじゃなければAUX4Offを実行
                    if (ConstantManager.Instance.GetAsInt("VideoTecMode") == (int)ConstantManager.VideoTecMode.VideoTecH)
                    {
                        // Without wiper support, and with the VideoTecH setting, the wiper key
                        // turns into an AUX4 off command; in all other cases nothing is sent.
                        picCloseAux4OffForController(sender, e, cu);
                    }
                }
            }
        }

        /// <summary>
        /// CU950からワイパーOFF(コマンド送信)処理を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picWiperOffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // Wiper off uses the same live, permission and capability checks as wiper on.
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == (int)ConstantManager.EquipmentType.NetworkCamera)
                        {
                            if (cameraInfo.PanTiltType == (int)ConstantManager.PanTiltType.PanTiltTypeReverse)     // パンチルト反転方式カメラ時に設定
                            {
                                result = true;
                            }
                        }
                        else if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == (int)ConstantManager.EquipmentType.EdgeRecorder)
                        {
                            result = CapabilityInfoCommon.CheckWiperFunction(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                        }
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvWiperNtyData smg = new SvWiperNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        // For END, wiperType keeps the new message's default value.
                        LiveIP_Assist?.WcfCtl?.WiperNty(SvWiperNtyData.Type.END, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, smg.wiperType);

                        // 操作ログ 「CAM_CLICK_WIPER_OFF」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_WIPER_OFF" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// CU950から呼び出しプリセットの実行を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picSetPresetForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            // Preset calls are blocked while the cropping judgement is active.
            if (_owner._commonData._judgeCroppingMode != -1)
            {
                return;
            }
            try
            {
                if (e != null)
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;
                    SvCamPresetReqData smg = new SvCamPresetReqData();
                    ((BaseData)smg).areaMode = (int)_G._areaMode;

                    if (_G._areaMode == AreaModeType.OneScreen)
                    {
                        ((BaseData)smg).selectArea = 0;
                    }
                    else
                    {
                        ((BaseData)smg).selectArea = _G._selectArea;
                    }

                    // When the preset delete button is hidden, the key number is used directly as
                    // the preset id. When it is shown, the key number indexes _viPresetList and
                    // that entry's PresetID is sent. Example: key 2 with a 5-entry list sends
                    // entry 2's PresetID, while an empty list or key 5 or higher sends 0.
                    if (!_G._presetDeleteVisible)
                    {
                        // プリセット削除ボタンが非表示の場合
                        smg.presetId = (int)e.Number;
                    }
                    else
                    {
                        // プリセット削除ボタンが表示の場合
                        if ((_G._viPresetList != null) && (_G._viPresetList.Count != 0) && (e.Number < _G._viPresetList.Count))
                        {
                            ASM970.Lib.VIApi.PresetInfo tempInfo = (ASM970.Lib.VIApi.PresetInfo)_G._viPresetList[(int)e.Number];
                            smg.presetId = tempInfo.PresetID;
                        }
                        else
                        {
                            smg.presetId = 0;
                        }
                    }

                    // COMMON asks the camera to move to the preset, using area 0 in single screen.
                    LiveIP_Assist?.WcfCtl?.CamPresetReq(SvCamPresetReqData.PresetType.COMMON, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, (int)smg.presetId);

                    // PresetRun(ボタン1004-1008N)　//Vi追加
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_PRESET" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950から登録プリセットの実行を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picRegistrationPresetForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_owner._commonData._judgeCroppingMode != -1)
            {
                return;
            }
            try
            {
                if (e != null)
                {
                    // Registration takes two steps. The preset number and cu flag are stored here,
                    // JudgeImaegReq asks the server to judge the image, and
                    // CamCtlJudgeImaegNtyEvent completes the registration when the reply arrives.
                    // Nothing is registered in this method.
                    _presetId = (int)e.Number;
                    _cu = cu;
                    _owner.cameraControl.JudgeImaegReq(ClCamCtlJudgeImaegNtyData.MethodType.Set, (int)_G._areaMode, _G._selectArea, _cu);
                }
                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Resets the cursor and JudgmentFlag on exit; no confirmation or registration
                // happens here.
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950から照明AUX1ON送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picOpenAux1OnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                // AUX commands are sent only for live video.
                if (_G.PlayState == PlayStateType.Live)
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // AUX channel 1 on, for area 0 in single screen or the selected area
                    // otherwise.
                    LiveIP_Assist?.WcfCtl?.CamAuxNty(SvCamAuxNtyData.AuxType.ON, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, 1);

                    // 操作ログ 「LightOn1」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX1_OPEN" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }
        /// <summary>
        /// CU950から照明AUX1OFF送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picCloseAux1OffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                if (_G.PlayState == PlayStateType.Live)
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // AUX channel 1 off, with the same area rule.
                    LiveIP_Assist?.WcfCtl?.CamAuxNty(SvCamAuxNtyData.AuxType.OFF, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, 1);

                    // 操作ログ 「LightOff1」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX1_CLOSE" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950から照明AUX2ON送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picOpenAux2OnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                if (_G.PlayState == PlayStateType.Live)
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // AUX channel 2 on.
                    LiveIP_Assist?.WcfCtl?.CamAuxNty(SvCamAuxNtyData.AuxType.ON, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, 2);

                    // 操作ログ 「LightOn2」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX2_OPEN" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }
        /// <summary>
        /// CU950から照明AUX2OFF送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picCloseAux2OffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                if (_G.PlayState == PlayStateType.Live)
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // AUX channel 2 off.
                    LiveIP_Assist?.WcfCtl?.CamAuxNty(SvCamAuxNtyData.AuxType.OFF, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, 2);

                    // 操作ログ 「LightOff2」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX2_CLOSE" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950から照明AUX3ON送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picOpenAux3OnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                if (_G.PlayState == PlayStateType.Live)
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // AUX channel 3 on.
                    LiveIP_Assist?.WcfCtl?.CamAuxNty(SvCamAuxNtyData.AuxType.ON, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, 3);

                    // 操作ログ 「LightOn3」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX3_OPEN" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }
        /// <summary>
        /// CU950から照明AUX3OFF送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picCloseAux3OffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                if (_G.PlayState == PlayStateType.Live)
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // AUX channel 3 off.
                    LiveIP_Assist?.WcfCtl?.CamAuxNty(SvCamAuxNtyData.AuxType.OFF, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, 3);

                    // 操作ログ 「LightOff3」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX3_CLOSE" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }
        /// <summary>
        /// CU950から照明AUX4OFF送信
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picCloseAux4OffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            try
            {
                // AUX4 off needs live video and the VideoTecH setting. The wiper-on key also
                // reaches this method when the camera has no wiper.
                if ((_G.PlayState == PlayStateType.Live) && (ConstantManager.Instance.GetAsInt("VideoTecMode") == (int)ConstantManager.VideoTecMode.VideoTecH))
                {
                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // Only an OFF command exists for channel 4 among these handlers.
                    LiveIP_Assist?.WcfCtl?.CamAuxNty(SvCamAuxNtyData.AuxType.OFF, (int)_G._areaMode, _G._areaMode == AreaModeType.OneScreen ? 0 : _G._selectArea, 4);

                    // 操作ログ 「LightOff4」を送信
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX4_CLOSE" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950から白色LED ON(コマンド送信)処理を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picWhiteLedOnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    // Same permission and non-zero camera checks as the wiper. The capability then
                    // depends only on the camera's catalog name and version, not on its equipment
                    // type.
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        result = CapabilityInfoCommon.CheckWhiteLedFunction(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvWhiteLedNtyData smg = new SvWhiteLedNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        // White LED START uses the INVALID control type; only the sync command
                        // carries a level.
                        LiveIP_Assist?.WcfCtl?.WhiteLedNty(SvWhiteLedNtyData.Type.START, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, WhiteLedCtrlType.INVALID);

                        // 操作ログ 「CAM_CLICK_WHITE_LED_ON」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_WHITE_LED_ON" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CU950から白色LED OFF(コマンド送信)処理を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picWhiteLedOffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        result = CapabilityInfoCommon.CheckWhiteLedFunction(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvWhiteLedNtyData smg = new SvWhiteLedNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        // White LED END uses the INVALID control type, like START.
                        LiveIP_Assist?.WcfCtl?.WhiteLedNty(SvWhiteLedNtyData.Type.END, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, WhiteLedCtrlType.INVALID);

                        // 操作ログ 「CAM_CLICK_WHITE_LED_OFF」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_WHITE_LED_OFF" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CU950から白色LED連携(コマンド送信)処理を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picWhiteLedSyncForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        result = CapabilityInfoCommon.CheckWhiteLedFunction(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvWhiteLedNtyData smg = new SvWhiteLedNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        WhiteLedCtrlType ctrlType;
                        string opeLog = string.Empty;

                        // MID selects MIDDLE and LOW selects LOW. Any other code, including a
                        // high-level key, selects HIGH.
                        if (e.Code == Cu950Function.WHITE_LED_SYNC_MID)
                        {
                            ctrlType = WhiteLedCtrlType.MIDDLE;
                            opeLog = "OPE_LOG_CAM_CLICK_WHITE_LED_SYNC_MIDDLE";
                        }
                        else if (e.Code == Cu950Function.WHITE_LED_SYNC_LOW)
                        {
                            ctrlType = WhiteLedCtrlType.LOW;
                            opeLog = "OPE_LOG_CAM_CLICK_WHITE_LED_SYNC_LOW";
                        }
                        else
                        {
                            ctrlType = WhiteLedCtrlType.HIGH;
                            opeLog = "OPE_LOG_CAM_CLICK_WHITE_LED_SYNC_HIGH";
                        }

                        // SYNC carries the chosen level, and the log key names the same level.
                        LiveIP_Assist?.WcfCtl?.WhiteLedNty(SvWhiteLedNtyData.Type.SYNC, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, ctrlType);

                        // 操作ログ 「CAM_CLICK_WHITE_LED_SYNC」を送信
                        CommonControlEvent.OperationLogWriterLap(opeLog + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CU950からガラスヒーターON(コマンド送信)処理を行う
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picGlassHeaterOnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        // The glass heater capability is checked from the camera's catalog name
                        // and version.
                        result = CapabilityInfoCommon.CheckGlassHeaterFunction(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvGlassHeaterNtyData smg = new SvGlassHeaterNtyData();

                        ((BaseData)smg).areaMode = (int)_G._areaMode;
                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        int minutes = 0;
                        // The generic heater key takes the duration from the combo box. For
                        // example, index 2 gives 20 minutes and the log key ending in "_ON_20". An
                        // index outside 0 to 8, including -1 when nothing is selected, gives 5
                        // minutes. A heater code not listed anywhere leaves minutes at 0.
                        if (e.Code == Cu950Function.GLASS_HEATER)
                        {
                            int index = _owner.GlassheaterComboBox.SelectedIndex;
                            switch (index)
                            {
                                case 0:
                                    minutes = 5;
                                    break;
                                case 1:
                                    minutes = 10;
                                    break;
                                case 2:
                                    minutes = 20;
                                    break;
                                case 3:
                                    minutes = 30;
                                    break;
                                case 4:
                                    minutes = 45;
                                    break;
                                case 5:
                                    minutes = 60;
                                    break;
                                case 6:
                                    minutes = 90;
                                    break;
                                case 7:
                                    minutes = 120;
                                    break;
                                case 8:
                                    minutes = 180;
                                    break;
                                default:
                                    minutes = 5;
                                    break;
                            }
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_5MIN)
                        {
                            minutes = 5;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_10MIN)
                        {
                            minutes = 10;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_20MIN)
                        {
                            minutes = 20;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_30MIN)
                        {
                            minutes = 30;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_45MIN)
                        {
                            minutes = 45;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_60MIN)
                        {
                            minutes = 60;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_90MIN)
                        {
                            minutes = 90;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_120MIN)
                        {
                            minutes = 120;
                        }
                        else if (e.Code == Cu950Function.GLASS_HEATER_180MIN)
                        {
                            minutes = 180;
                        }

                        smg.minutes = minutes;

                        // START carries the duration in minutes, and the same number forms the log
                        // key suffix.
                        LiveIP_Assist?.WcfCtl?.GlassHeaterNty(SvGlassHeaterNtyData.Type.START, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, smg.minutes);

                        // 操作ログ 「CAM_CLICK_GLASS_HEATER_ON_(分)」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_GLASS_HEATER_ON_" + minutes.ToString("d") + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CU950からガラスヒーターOFFボタンのクリック操作表現メソッド
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picGlassHeaterOffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        result = CapabilityInfoCommon.CheckGlassHeaterFunction(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvGlassHeaterNtyData smg = new SvGlassHeaterNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        // Heater END always sends 0 minutes.
                        LiveIP_Assist?.WcfCtl?.GlassHeaterNty(SvGlassHeaterNtyData.Type.END, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, 0);

                        // 操作ログ 「CAM_CLICK_GLASS_HEATER_OFF」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_GLASS_HEATER_OFF" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CU950から送信出力ONボタンのクリック操作表現メソッド
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picRadarTransmitOnForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        // Radar commands are accepted only when the catalog name identifies a
                        // millimetre-wave radar.
                        result = RadarCommon.IsMillimeterWaveRadar(cameraInfo.DispCatalogName);
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvRadarTransmitNtyData smg = new SvRadarTransmitNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        // Radar transmit START, with area 0 in single screen.
                        LiveIP_Assist?.WcfCtl?.RadarTransmitNty(SvRadarTransmitNtyData.Type.START, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea);

                        // 操作ログ 「CAM_CLICK_RADAR_TRANSMIT_ON」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_RADAR_TRANSMIT_ON" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CU950から送信出力OFFボタンのクリック操作表現メソッド
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">キー入力</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picRadarTransmitOffForController(object sender, Cu950KeyEventArgs e, bool cu = false)
        {
            if (_G.PlayState == PlayStateType.Live)
            {
                Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cameraInfo = null;
                CommandInfo check;

                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommand("CameraInfo", null, out check);

                bool result = false;
                if (check != null)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.cameraID != 0 && check.CommandStatus == CommandStatus.OPERABLE)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref cameraInfo);
                        result = RadarCommon.IsMillimeterWaveRadar(cameraInfo.DispCatalogName);
                    }
                }

                if (result)
                {
                    try
                    {
                        // コントローラ側の押下を排除する
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = false;
                        }
                        Cursor = Cursors.Wait;

                        SvRadarTransmitNtyData smg = new SvRadarTransmitNtyData();
                        ((BaseData)smg).areaMode = (int)_G._areaMode;

                        if (_G._areaMode == AreaModeType.OneScreen)
                        {
                            ((BaseData)smg).selectArea = 0;
                        }
                        else
                        {
                            ((BaseData)smg).selectArea = _G._selectArea;
                        }

                        // Radar transmit END, with the same area rule.
                        LiveIP_Assist?.WcfCtl?.RadarTransmitNty(SvRadarTransmitNtyData.Type.END, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea);

                        // 操作ログ 「CAM_CLICK_RADAR_TRANSMIT_OFF」を送信
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_RADAR_TRANSMIT_OFF" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        if (_cu950ControllerEventManager != null)
                        {
                            _cu950ControllerEventManager.JudgmentFlag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CU950からダイレクト早送り再生
        /// </summary>
        /// <param name="directStep">早送り段階</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picDirectFastPlayForController(int directStep, bool cu = false)
        {
            try
            {
                // Direct fast play applies only outside live video.
                if (_G.PlayState != PlayStateType.Live)
                {
                    if (ConstantManager.OptionList.Contains(OptionFunction.EnhancementEffect))
                    {
                        // With the enhancement option installed, enhancement stays enabled at step
                        // 1 and is disabled at every other step.
                        if (directStep == 1)
                        {
                            _owner.commonControl.ChangeEnhancementEnable(true, _G._areaMode, _G._selectArea);
                        }
                        else
                        {
                            _owner.commonControl.ChangeEnhancementEnable(false, _G._areaMode, _G._selectArea);
                        }
                    }

                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // true selects forward. DirectFastPlaySetting decides whether the recorder or
                    // the edge device receives the request.
                    DirectFastPlaySetting(true, directStep);

                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CU950からダイレクト早戻し再生
        /// </summary>
        /// <param name="directStep">早戻し段階</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void picDirectBackFastPlayForController(int directStep, bool cu = false)
        {
            try
            {
                if (_G.PlayState != PlayStateType.Live)
                {
                    if (ConstantManager.OptionList.Contains(OptionFunction.EnhancementEffect))
                    {
                        // Fast reverse always disables enhancement when the option is installed.
                        _owner.commonControl.ChangeEnhancementEnable(false, _G._areaMode, _G._selectArea);
                    }

                    // コントローラ側の押下を排除する
                    if (_cu950ControllerEventManager != null)
                    {
                        _cu950ControllerEventManager.JudgmentFlag = false;
                    }
                    Cursor = Cursors.Wait;

                    // false selects reverse, which sends nothing on the edge-recording path.
                    DirectFastPlaySetting(false, directStep);

                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL" + (cu ? "__FOR_CU__" : ""), true, true, true, _G);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// ダイレクト早送り/早戻しの設定
        /// </summary>
        /// <param name="playFlags">true:早送り / false:早戻し</param>
        /// <param name="directStep">段階</param>
        private void DirectFastPlaySetting(bool playFlags, int directStep)
        {
            // When not loading and the selected area's equipment is not an edge recorder, the
            // request goes to the recorder, unless the PC-MOR check applies and shows its error
            // message instead. The loading state and edge recorders both take the edge path below.
            if (_G.PlayState != PlayStateType.Loading && _G._areaInfo[_G._selectArea].imageInfo.equipmentType != (int)ConstantManager.EquipmentType.EdgeRecorder)
            {
                if (_G._pcMorCheckFlag && _owner.hddControl.JudgeAllLiveIPPCMORMode())
                {
                    _owner.hddControl.PCMORErrorMassageDisplay();
                    return;
                }
                LiveIP_Assist?.WcfCtl?.DirectFirstPlayNty(playFlags, directStep);
                return;
            }

            // エッジ録画は早送りのみ
            if (playFlags)
            {
                // Edge recording supports up to step 5: a step of 8 is sent as 5, while a step of
                // 3 stays 3. A reverse request on this path sends nothing.
                if (directStep > 5)
                {
                    directStep = 5;
                }
                LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_G._selectArea, EdgeCommonManager.CameraSDPalyModeType.FastPlay, directStep, -1, null));
            }
        }

        /// <summary>
        /// CU950から全画面
        /// (CU950用のみ)
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        /// <param name="cu">CU950出力判定(非梣用)</param>
        public void CuController_FullScreen(object sender, RoutedEventArgs e, bool cu = false)
        {
            // Full screen is requested only when the main window is a MasterWindow and is not
            // already running full screen. Otherwise the key is ignored.
            MasterWindow master = Application.Current.MainWindow as MasterWindow;

            if (master != null)
            {
                if (master.IsFullScreenRunning == false)
                {
                    // Reuses the owner's full-screen button handler, passing cu so that it can
                    // mark its log.
                    _owner.FullScreenButton_Click_Sub(null, null, cu);
                }
            }
        }

        /// <summary>
        /// CU950から選択枠の選択モード切り替え
        /// 選択移動モード時にtrue
        /// </summary>
        /// <param name="selectFrameMove">選択枠位置移動モードか否か</param>
        /// <param name="clickEvent">通常クリックからのCU以外の切換え申請か否か</param>
        /// <param name="send">回線送信するか否か</param>
        public void CuController_selectModeChange(bool selectFrameMove, bool clickEvent, bool send = true)
        {
            // Selection-mode changes are blocked while the cropping judgement is active, which
            // also blocks the timer's attempt to leave the mode.
            if (_owner._commonData._judgeCroppingMode != -1)
            {
                return;
            }
            try
            {
                // コントローラ側の押下を排除する
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = false;
                }

                // Turning the mode on restarts the timeout from zero by stopping and then starting
                // the timer. Turning it off stops the timer.
                if (selectFrameMove)
                {
                    _G._selectFrameMove = true;

                    if (_selectFrameClearTimer != null)
                    {
                        // タイマーを動かす
                        _selectFrameClearTimer.Stop();
                        _selectFrameClearTimer.Start();
                    }
                }
                else
                {
                    _G._selectFrameMove = false;
                    if (_selectFrameClearTimer != null)
                    {
                        // タイマーを止める
                        _selectFrameClearTimer.Stop();
                    }
                }
                // With send false, only local state and the timer change. The group and layout
                // switches use this to reset the mode before sending their own layout.
                if (send)
                {
                    // 鯖に現在のモード送信
                    if (_G._areaMode == AreaModeType.OneScreen)
                    {
                        // Single screen again reports area 0, and other layouts report the
                        // selected area. clickEvent is passed through unchanged.
                        LiveIP_Assist?.WcfCtl?.SelectFrameModeChangeNty(_G._selectFrameMove, clickEvent, (int)_G._areaMode, 0);
                    }
                    else
                    {
                        LiveIP_Assist?.WcfCtl?.SelectFrameModeChangeNty(_G._selectFrameMove, clickEvent, (int)_G._areaMode, _G._selectArea);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Any exception in this method is swallowed, but JudgmentFlag is still raised
                // here.
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// CamCtlJudgeImaegNtyの通知を受けた
        /// </summary>
        /// <param name="type">判定タイプ</param>
        /// <param name="judgeImaegData">画像判定データ</param>
        public void CamCtlJudgeImaegNtyEvent(Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data.ClCamCtlJudgeImaegNtyData.MethodType type, ClCamCtlJudgeImaegNtyData judgeImaegData)
        {
            try
            {
                if (judgeImaegData != null)
                {
                    // The reply's judge result and cu flag overwrite _G._JudgeImage and _cu even
                    // when no registration follows.
                    _G._JudgeImage = judgeImaegData.judgeImage;
                    _cu = judgeImaegData.cu;
                    if (_G._JudgeImage)
                    {
                        // Registration proceeds only when the delete button is hidden and a
                        // non-zero preset number was stored by picRegistrationPresetForController.
                        if ((_G._presetDeleteVisible == false)
                        && (_presetId != 0))
                        {
                            // コントローラ側の押下を排除する
                            if (_cu950ControllerEventManager != null)
                            {
                                _cu950ControllerEventManager.JudgmentFlag = false;
                            }

                            // The displayed areas are refreshed before the modal confirmation box
                            // opens.
                            LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

                            // プリセット登録確認メッセージ
                            if (MessageBox.Show(MainAPResource.MF_MSG_PRESET_REGISTRATION, MainAPResource.MF_MSG_CONFIRMATION_TITLE, MessageBoxButton.OKCancel,
                                        MessageBoxImage.Question, MessageBoxResult.OK) == MessageBoxResult.OK)
                            {
                                // Only OK sends the RESIST request for the stored preset. Cancel
                                // sends nothing, and the cursor and flag are reset in finally
                                // either way.
                                Cursor = Cursors.Wait;
                                SvCamPresetReqData smg = new SvCamPresetReqData();
                                ((BaseData)smg).areaMode = (int)_G._areaMode;

                                if (_G._areaMode == AreaModeType.OneScreen)
                                {
                                    ((BaseData)smg).selectArea = 0;
                                }
                                else
                                {
                                    ((BaseData)smg).selectArea = _G._selectArea;
                                }
                                smg.presetId = _presetId;

                                LiveIP_Assist?.WcfCtl?.CamPresetReq(SvCamPresetReqData.PresetType.RESIST, ((BaseData)smg).areaMode, ((BaseData)smg).selectArea, (int)smg.presetId, true);

                                // 操作ログ 「Preset_Register」を送信
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_PRESET_RESIST" + (_cu ? "__FOR_CU__" : ""), true, true, false, _G);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Reset on every path, including replies that were ignored.
                Cursor = Cursors.Arrow;
                if (_cu950ControllerEventManager != null)
                {
                    _cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }
        #region IDisposableの実装関係

        /// <summary>
        /// 2重にDisposeを呼びだされないためのフラグです。
        /// </summary>
        private bool _disposedValue = false;

        /// <summary>
        /// IDisposableのDispose()メソッドです。
        /// </summary>
        /// <param name="disposing">true:Dispose()で呼び出された / false:Finalizeでよびだされた</param>
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing, because the flag is set on the first call.
            if (!this._disposedValue)
            {
                if (disposing)
                {
                    // Dispose()がコールされたなら、管理リソースを解放
                    if (_selectFrameClearTimer != null)
                    {
                        // The timer is stopped and unsubscribed before it is disposed, so the
                        // Elapsed handler does not run on a half-disposed object.
                        _selectFrameClearTimer.Stop();
                        _selectFrameClearTimer.Elapsed -= _selectFrameClearTimer_Elapsed;
                        _selectFrameClearTimer.Dispose();
                        _selectFrameClearTimer = null;
                    }
                    // 個別CU950コントローライベント削除
                    cu950ControllerEventManager?.Dispose();

                    // Shared references are dropped, so the handlers of this class would find
                    // _owner and _G null if they were called after Dispose.
                    _owner = null;
                    _G = null;
                    LiveIP_Assist = null;
                    ClientWcfCtlDic = null;
                    cu950ControllerEventManager = null;
                }
            }
            // Set after any call, including Dispose(false), so no later call frees anything.
            this._disposedValue = true;
        }
        /// <summary>
        /// IDisposableのDispose()メソッドです。
        /// </summary>
        public void Dispose()
        {
            // The public Dispose always passes true, so the managed cleanup above runs.
            Dispose(true);
        }
        #endregion

    }
}
