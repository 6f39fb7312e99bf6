/*
 * Maps each camera and display notification from the operation client onto one existing image-area
 * operation. Notifications that target a single area pass three things to OperateSelectedArea: the
 * client's split mode, its full-screen area number, and a lambda. The lambda takes an area number
 * areaNo and performs the operation on it. The other notifications wrap their work with
 * OnFormThread, which posts it to the UI thread and logs any exception instead of passing it back.
 * The judge-image handler also replies, sending its result to every registered client from a new
 * thread.
 */
using System;
using System.Reflection;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// メインフォーム：運用クライアントの通知を、同じ意味の既存の ImageAreaUC 操作へ渡す
    /// </summary>
    public partial class LiveMainFormIP
    {
        /// <summary>
        /// WCF SvLiveStartNty：運用画面のエリア（全画面のエリア番号）で1カメラのライブを開始する
        /// </summary>
        public void SvLiveStartNtyEvent(SvLiveStartNtyData.LiveType type, SvLiveStartNtyData data)
        {
            // The ImageInfo is built fresh from the notification alone; unlike the multi-area
            // start, names, type and icon are looked up even when equipmentID is not positive.
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                ImageAreaUC.ImageInfo info = new ImageAreaUC.ImageInfo();
                info.equipmentID = data.equipmentID;
                info.equipmentName = GetEquipmentName(data.equipmentID);
                info.equipmentType = GetEquipmentType(data.equipmentID);
                info.cameraID = data.cameraID;
                info.cameraCH = GetCameraCh(data.cameraID);
                info.cameraName = GetCameraName(data.cameraID);
                info.type = COMMAND_TYPE_LIVE;
                info.iconType = EquipmentManager.Instance.GetInfo(data.equipmentID, "IconType", null);
                info.additionImageInfo.alarmMessage = data.alarmMessage;
                APLog.Print("WCF   ←", APLog.LogLevel.INFO, "SvLiveStartNtyEvent " + type + " area=" + areaNo + " camera=" + data.cameraID);
                uiaImageArea.StartLiveSingularImage(info, areaNo);
            });
        }

        /// <summary>
        /// 明るさ通知
        /// </summary>
        public void SvCamLumiNtyEvent(SvCamLumiNtyData.LumiType type, SvCamLumiNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // Luminosity types other than UP, DOWN and STOP fall through, and nothing is done.
                switch (type)
                {
                    case SvCamLumiNtyData.LumiType.UP: uiaImageArea.OperatesCameraLuminosityUp(areaNo); break;
                    case SvCamLumiNtyData.LumiType.DOWN: uiaImageArea.OperatesCameraLuminosityDown(areaNo); break;
                    case SvCamLumiNtyData.LumiType.STOP: uiaImageArea.OperatesCameraLuminosityEnd(areaNo); break;
                }
            });
        }

        /// <summary>
        /// オート通知（フォーカス・明るさの標準、オート動作 dir 0～7 と終了）
        /// </summary>
        public void SvCamAutoMoveNtyEvent(SvCamAutoMoveNtyData.MoveType type, SvCamAutoMoveNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                switch (type)
                {
                    // IRIS calls the luminosity-normal operation, so this auto-move notification
                    // also carries the brightness reset.
                    case SvCamAutoMoveNtyData.MoveType.FOCUS: uiaImageArea.OperatesCameraFocusAuto(areaNo); break;
                    case SvCamAutoMoveNtyData.MoveType.IRIS: uiaImageArea.OperatesCameraLuminosityNormal(areaNo); break;
                    case SvCamAutoMoveNtyData.MoveType.AUTO_TRACE: uiaImageArea.OperatesCameraAutoAutoTrack(areaNo); break;
                    case SvCamAutoMoveNtyData.MoveType.AUTO_PAN: uiaImageArea.OperatesCameraAutoStart(areaNo); break;
                    case SvCamAutoMoveNtyData.MoveType.PRESET_SEQUENCE: uiaImageArea.OperatesCameraAutoPresetSequence(areaNo); break;
                    case SvCamAutoMoveNtyData.MoveType.AUTO_SORT: uiaImageArea.OperatesCameraAutoSort(areaNo); break;
                    case SvCamAutoMoveNtyData.MoveType.AUTO_END: uiaImageArea.OperatesCameraAutoEnd(areaNo); break;
                    case SvCamAutoMoveNtyData.MoveType.AUTO_PATROL1:
                    case SvCamAutoMoveNtyData.MoveType.AUTO_PATROL2:
                    case SvCamAutoMoveNtyData.MoveType.AUTO_PATROL3:
                    case SvCamAutoMoveNtyData.MoveType.AUTO_PATROL4:
                        // The patrol number is the offset of type from AUTO_PATROL1 in the enum's
                        // underlying values, so AUTO_PATROL1 itself gives 0 and each later member
                        // gives its distance from it.
                        uiaImageArea.OperatesCameraAutoPatrolExtend(areaNo, type - SvCamAutoMoveNtyData.MoveType.AUTO_PATROL1); break;
                }
            });
        }

        /// <summary>
        /// ワイパー通知
        /// </summary>
        public void SvWiperNtyEvent(SvWiperNtyData.Type type, SvWiperNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // Only START reads wiperType; every other type stops the wiper.
                if (type == SvWiperNtyData.Type.START) uiaImageArea.OperatesCameraWiperStart(areaNo, (WiperCtrlType)data.wiperType);
                else uiaImageArea.OperatesCameraWiperStop(areaNo);
            });
        }

        /// <summary>
        /// 白色LED通知
        /// </summary>
        public void SvWhiteLedNtyEvent(SvWhiteLedNtyData.Type type, SvWhiteLedNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                switch (type)
                {
                    case SvWhiteLedNtyData.Type.START: uiaImageArea.OperatesCameraWhiteLedOn(areaNo); break;
                    case SvWhiteLedNtyData.Type.END: uiaImageArea.OperatesCameraWhiteLedOff(areaNo); break;
                    // whiteLedType is read only for SYNC, and any type other than the three listed
                    // does nothing.
                    case SvWhiteLedNtyData.Type.SYNC: uiaImageArea.OperatesCameraWhiteLedSync(areaNo, (WhiteLedCtrlType)data.whiteLedType); break;
                }
            });
        }

        /// <summary>
        /// ガラスヒーター通知
        /// </summary>
        public void SvGlassHeaterNtyEvent(SvGlassHeaterNtyData.Type type, SvGlassHeaterNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // minutes is used only with START; any other type turns the heater off.
                if (type == SvGlassHeaterNtyData.Type.START) uiaImageArea.OperatesCameraGlassHeaterOn(areaNo, data.minutes);
                else uiaImageArea.OperatesCameraGlassHeaterOff(areaNo);
            });
        }

        /// <summary>
        /// レーダー送信通知
        /// </summary>
        public void SvRadarTransmitNtyEvent(SvRadarTransmitNtyData.Type type, SvRadarTransmitNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // Any type other than START switches transmission off.
                if (type == SvRadarTransmitNtyData.Type.START) uiaImageArea.OperatesCameraRadarTransmitOn(areaNo);
                else uiaImageArea.OperatesCameraRadarTransmitOff(areaNo);
            });
        }

        /// <summary>
        /// 警報枠通知（mode と area は運用画面の分割と全画面のエリア番号）
        /// </summary>
        public void SvAlarmFrameNtyEvent(SvAlarmFrameNtyData data)
        {
            // This data names its split and area fields mode and area, where the other
            // notifications use areaMode and selectArea.
            OperateSelectedArea(data.mode, data.area, areaNo => uiaImageArea.SetAlarmFrame(areaNo, data.color, data.effect));
        }

        /// <summary>
        /// 警報枠クリア通知（mode・area が -1 なら全エリア）
        /// </summary>
        public void SvClearFrameNtyEvent(SvClearFrameNtyData data)
        {
            // Only area is tested. Area -1 clears the frames of every area through the
            // parameterless overload, whatever mode holds. Any other value, such as 3, clears just
            // that one area.
            if (data.area == -1)
            {
                OnFormThread(() => uiaImageArea.ClearAlarmFrame());
                return;
            }
            OperateSelectedArea(data.mode, data.area, areaNo => uiaImageArea.ClearAlarmFrame(areaNo));
        }

        /// <summary>
        /// 魚眼制御通知（スムーズ移動の開始・終了、解像度変更）
        /// </summary>
        public void SvFisheyeCtlNtyEvent(SvFisheyeCtlNtyData.FisheyeCtlDataType type, SvFisheyeCtlNtyData data)
        {
            // Fisheye control is keyed by cameraID rather than by an area, so it skips the area
            // lookup and runs directly on the UI thread.
            OnFormThread(() =>
            {
                switch (type)
                {
                    case SvFisheyeCtlNtyData.FisheyeCtlDataType.SmoothMoveStart: uiaImageArea.ChangeFishEyeSmoothMoving(data.cameraID, true); break;
                    case SvFisheyeCtlNtyData.FisheyeCtlDataType.SmoothMoveEnd: uiaImageArea.ChangeFishEyeSmoothMoving(data.cameraID, false); break;
                    case SvFisheyeCtlNtyData.FisheyeCtlDataType.ResolutionChg: uiaImageArea.ChangeFishEyeReceiveMode(data.cameraID); break;
                }
            });
        }

        /// <summary>
        /// 機器のヘルスチェック結果通知（NG で映像を止め、OK で再開する）
        /// </summary>
        public void SvHealthCheckNtyEvent(SvHealthCheckNtyData.HealthCheckSetType type, SvHealthCheckNtyData data)
        {
            // Any result other than HealthCheckOk is treated as NG.
            OnFormThread(() => uiaImageArea.HealthCheckStatusSet(data.equipmentID,
                type == SvHealthCheckNtyData.HealthCheckSetType.HealthCheckOk ? HealthCheckStatus.OK : HealthCheckStatus.NG));
        }

        /// <summary>
        /// 映像エリア全削除通知（運用画面の表示IDの変更時）
        /// </summary>
        public void SvImageAreaClearNtyEvent()
        {
            // Clears every area in one call, with no mode or area needed.
            OnFormThread(() => uiaImageArea.Clear());
        }

        /// <summary>
        /// 終了通知（運用クライアントの生存確認の失敗時）
        /// </summary>
        public void SvCloseNtyEvent()
        {
            // Close is passed as a method group, so the form closes on the UI thread like the
            // other operations.
            OnFormThread(Close);
        }

        /// <summary>
        /// ストリーム表示設定通知
        /// </summary>
        public void SvSetImageInfoDisplayNtyEvent(SvSetImageInfoDisplayNtyData data)
        {
            OnFormThread(() => uiaImageArea.SetImageInfoDisplay(data));
        }

        /// <summary>
        /// APログレベル通知
        /// </summary>
        public void SvApLogLevelNtyEvent(SvApLogLevelNtyData data)
        {
            OnFormThread(() => uiaImageArea.SetApLogLevel(data.aploglevel));
        }

        /// <summary>
        /// カメラ操作の映像判定通知（SvJudgeImaegReq と同じ判定を、判定タイプと cu を添えて ClCamCtlJudgeImaegNty で返す）
        /// </summary>
        public void SvCamCtlJudgeImaegNtyEvent(ClCamCtlJudgeImaegNtyData.MethodType type, SvCamCtlJudgeImaegNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // The judgment is taken inside the lambda, before the new thread starts, so the
                // thread only delivers it. cu is copied from the notification into the reply
                // unchanged.
                ClCamCtlJudgeImaegNtyData resData = new ClCamCtlJudgeImaegNtyData { cu = data.cu, judgeImage = uiaImageArea.JudgeAcquireImage(areaNo) };
                // Sending on a separate thread keeps the client calls from blocking the lambda,
                // which returns as soon as the thread is started.
                new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClCamCtlJudgeImaegNty");
                    // Each registered client gets the same type and resData, one after another in
                    // enumeration order.
                    foreach (IClient client in ServerImpl.Clients)
                    {
                        client.ClCamCtlJudgeImaegNty(type, resData);
                    }
                }).Start();
            });
        }

        /// <summary>
        /// UI スレッドで操作する
        /// </summary>
        private void OnFormThread(Action operate)
        {
            APLog.RnoteOverLIVEIP();
            // BeginInvoke queues operate on the UI thread and returns at once, so callers never
            // wait, and exceptions from operate are caught here rather than reaching them.
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    operate();
                }
                catch (Exception err)
                {
                    // Only the exception message is logged, at DETAIL level, and later queued
                    // operations still run.
                    APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] " + MethodBase.GetCurrentMethod().Name + " " + err.Message);
                }
            }));
        }
    }
}
