/*
 * Hosts IServer as one shared service instance and turns each incoming call into a .NET event of
 * matching name, so the application handles WCF traffic by subscribing to events. Calls run
 * concurrently on WCF threads and are not marshalled to a synchronization context, so handlers
 * must do their own thread switching and locking. Initialize records each caller's callback
 * channel in a static, locked list; the Clients property prunes channels that are not open and
 * returns a copy for sending callbacks. Request operations return the handler's result, or a
 * default when none is attached.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server
{
    /// <summary>
    /// IServerの実装
    /// 受信した通知を同名のイベント（～Event）で通知先へ渡す
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class ServerImpl : IServer
    {
        /// <summary> 接続中クライアントのコールバック </summary>
        private static readonly List<IClient> _clients = new List<IClient>();

        /// <summary>
        /// 接続中クライアントのコールバック一覧（取得時点の写し）
        /// </summary>
        public static List<IClient> Clients
        {
            // Pruning happens here rather than on disconnect, so a channel that closes or faults
            // stays in _clients until the next read. Example: with A Opened and B Faulted stored,
            // a read removes B and returns a new list that holds only A.
            get
            {
                // This is the same lock object Initialize uses, so a registration cannot
                // interleave with the pruning and the copy.
                lock (_clients)
                {
                    // Callback channel proxies implement ICommunicationObject, which is how their
                    // state is read here; any state other than Opened, including Closing, Faulted
                    // or Closed, causes removal.
                    _clients.RemoveAll(c => ((ICommunicationObject)c).State != CommunicationState.Opened);
                    // Returns a copy so callers can iterate and send callbacks outside the lock;
                    // adding to or removing from the returned list does not change _clients.
                    return new List<IClient>(_clients);
                }
            }
        }

        /// <summary>
        /// コールバック先の登録
        /// </summary>
        public void Initialize()
        {
            // Must be reached through a WCF call, because outside a running operation
            // OperationContext.Current is null.
            IClient client = OperationContext.Current.GetCallbackChannel<IClient>();
            lock (_clients)
            {
                // The duplicate check uses the channel object's equality, so a repeat Initialize
                // that yields the same channel object does not add a second entry.
                if (!_clients.Contains(client))
                {
                    _clients.Add(client);
                }
            }
        }

        /// <summary>
        /// Each event is raised on the thread WCF used for the call, and with
        /// ConcurrencyMode.Multiple the same event can fire on several threads at once. Because one
        /// instance serves every session, one subscription sees calls from all clients.
        /// </summary>
        public event Action EndExclusionCtlExternalNtyEvent;
        public event Action EndExclusionCtlGuiNtyEvent;
        public event Action EndExclusionCtlEventNtyEvent;
        public event Action SvCloseContextMenuEventNtyEvent;
        /// <summary>
        /// Typed notifications pass both the kind enum and the data object, so one handler receives
        /// every kind and must branch on the enum.
        /// </summary>
        public event Action<SvExtractionAudioNtyData.AudioType, SvExtractionAudioNtyData> SvExtractionAudioNtyEvent;
        public event Action<SvCroppingNtyData.CroppingAreaType, SvCroppingNtyData> SvCroppingNtyEvent;
        public event Action<SvVolumeNtyData.VolumeType, SvVolumeNtyData> SvVolumeNtyEvent;
        public event Action<SvPresetLinkageNtyData> SvPresetLinkageNtyEvent;
        public event Action<SvChangeSelectAreaNtyData> SvChangeSelectAreaNtyEvent;
        public event Action<SvClearFisheyeDecNtyData> SvClearFisheyeDecNtyEvent;
        public event Action<SvSelectCamIdNtyData> SvSelectCamIdNtyEvent;
        public event Action<SvMorPcNtyData.MorPcType, SvMorPcNtyData> SvMorPcNtyEvent;
        /// <summary>
        /// Primitive-argument events receive the value exactly as the client sent it.
        /// </summary>
        public event Action<int> SvSetSequenceTimerNtyEvent;
        public event Action<bool> SvAreaImageNtyEvent;
        public event Action<int, bool> SvStopAllAreaNtyEvent;
        public event Action<SvLiveStartNtyData.LiveType, SvLiveStartNtyData> SvLiveStartNtyEvent;
        public event Action<SvResetSelNtyData.ResetType, SvResetSelNtyData> SvResetSelNtyEvent;
        /// <summary>
        /// Func events serve as the reply source for request operations; with several handlers
        /// attached, only the last handler's return value reaches the client.
        /// </summary>
        public event Func<SvJudgePcMorModeReqDataRes> SvJudgePcMorModeReqEvent;
        public event Func<SvDistortionCorrectionReqData, SvDistortionCorrectionReqDataRes> SvDistortionCorrectionReqEvent;
        public event Action<SvAreaChangeNtyData> SvAreaChangeNtyEvent;
        public event Action<SvAreaChange4PtzNtyData> SvAreaChange4PtzNtyEvent;
        public event Action<SvGroupChangeNtyData> SvGroupChangeNtyEvent;
        /// <summary>
        /// The parameter order mirrors the operation: data first, then type.
        /// </summary>
        public event Action<SvSequenceNtyData, SvSequenceNtyData.SequenceType> SvSequenceNtyEvent;
        public event Action<SvMoniCheckNtyData.MoniCheckType, SvMoniCheckNtyData> SvMoniCheckNtyEvent;
        public event Action<SvCamDateChangeNtyData> SvCamDateChangeNtyEvent;
        public event Action<int> SvFullScreenNtyEvent;
        public event Action<SvVideoOffNtyData.VideoOffType, SvVideoOffNtyData> SvVideoOffNtyEvent;
        public event Action<int> SvCamLayoutNtyEvent;
        public event Action<SvAlarmAutoRetNtyData> SvAlarmAutoRetNtyEvent;
        public event Action<SvStillPictureNtyData.PicutureType, SvStillPictureNtyData> SvStillPictureNtyEvent;
        public event Action<SvWiperNtyData.Type, SvWiperNtyData> SvWiperNtyEvent;
        public event Action<SvWhiteLedNtyData.Type, SvWhiteLedNtyData> SvWhiteLedNtyEvent;
        public event Action<SvGlassHeaterNtyData.Type, SvGlassHeaterNtyData> SvGlassHeaterNtyEvent;
        public event Action<SvRadarTransmitNtyData.Type, SvRadarTransmitNtyData> SvRadarTransmitNtyEvent;
        public event Action<SvVideoClearNtyData> SvVideoClearNtyEvent;
        public event Action<bool> SvAreaRefleshNtyEvent;
        public event Action<SvHddCommandNtyData.CommandType, SvHddCommandNtyData> SvHddCommandNtyEvent;
        public event Action<SvCamTextReqData> SvCamTextReqEvent;
        public event Action<SvFlgDownloadNtyData> SvFlgDownloadNtyEvent;
        public event Action<SvCamDateTimeReqData> SvCamDateTimeReqEvent;
        public event Action<SvSdBackupNtyData> SvSdBackupNtyEvent;
        public event Action<SvSoundNtyData.SoundType, SvSoundNtyData> SvSoundNtyEvent;
        public event Action<SvDelAndRestartNtyData> SvDelAndRestartNtyEvent;
        /// <summary>
        /// Carries the same data type as SvDelAndRestartNtyEvent but is raised by a different
        /// operation, so subscribers learn the trigger from which event fires.
        /// </summary>
        public event Action<SvDelAndRestartNtyData> SvDelAreaImageInfoNtyEvent;
        public event Action<SvRestartNogoodNtyData> SvRestartNogoodNtyEvent;
        public event Action<SvMoniRestartNtyData.RestartType, SvMoniRestartNtyData> SvMoniRestartNtyEvent;
        public event Action<int> SvAlarmLinkageNtyEvent;
        public event Action<SvAvmdCheckNtyData.AvmdType, SvAvmdCheckNtyData> SvAvmdCheckNtyEvent;
        public event Action<SvFaceflameCheckNtyData> SvFaceflameCheckNtyEvent;
        public event Action<SvSelectFrameModeChangeNtyData> SvSelectFrameModeChangeNtyEvent;
        public event Action<SvEvmodeCheckNtyData.EvmodeCheckType, SvEvmodeCheckNtyData> SvEvmodeCheckNtyEvent;
        public event Action<SvRestartAllAreaNtyData> SvRestartAllAreaNtyEvent;
        public event Action<SvHealthCheckNtyData.HealthCheckSetType, SvHealthCheckNtyData> SvHealthCheckNtyEvent;
        public event Action SvEquipExclusionClearNtyEvent;
        public event Action SvImageAreaClearNtyEvent;
        public event Action<SvSequenceStateNtyData> SvSequenceStateNtyEvent;
        public event Action<SvLiveMonitorStateNtyData> SvLiveMonitorStateNtyEvent;
        public event Action<SvSetCipherKeyNtyData> SvSetCipherKeyNtyEvent;
        public event Action<SvSetImageInfoDisplayNtyData> SvSetImageInfoDisplayNtyEvent;
        public event Action<SvFisheyeCtlNtyData.FisheyeCtlDataType, SvFisheyeCtlNtyData> SvFisheyeCtlNtyEvent;
        public event Action SvASR500PantiltCloseNtyEvent;
        /// <summary>
        /// Supplies the int reply for SvLifeCheckReq; with no handler attached the client receives
        /// 0.
        /// </summary>
        public event Func<int> SvLifeCheckReqEvent;
        public event Action<SvAreaClearNtyData> SvAreaClearNtyEvent;
        public event Action<SvAreaSelectNtyData> SvAreaSelectNtyEvent;
        public event Action<SvCamSuperdynamicNtyData.SuperdynamicType, SvCamSuperdynamicNtyData> SvCamSuperdynamicNtyEvent;
        public event Action<SvCamAutoBackForcusNtyData> SvCamAutoBackForcusNtyEvent;
        public event Action<SvCamActiveClearSightNtyData> SvCamActiveClearSightNtyEvent;
        public event Action<SvCamCompensationNtyData.CompensationType, SvCamCompensationNtyData> SvCamCompensationNtyEvent;
        public event Action<SvPlayContinueNtyData> SvPlayContinueNtyEvent;
        public event Action SvPlayContinueStartNtyEvent;
        public event Action<SvPlayContinueEndNtyData> SvPlayContinueEndNtyEvent;
        public event Action<SvCamPrivacyModeNtyData.PrivacyModeType, SvCamPrivacyModeNtyData> SvCamPrivacyModeNtyEvent;
        public event Action<SvEdgeRecordingNtyData> SvEdgeRecordingNtyEvent;
        public event Action<SvEdgeRecordingCtlNtyData> SvEdgeRecordingCtlNtyEvent;
        public event Action<SvSdRecordingCtlNtyData.SdRecordingType, SvSdRecordingCtlNtyData> SvSdRecordingCtlNtyEvent;
        public event Action<SvVisibleEnhancementNtyData.EnhancementType, SvVisibleEnhancementNtyData> SvVisibleEnhancementNtyEvent;
        /// <summary>
        /// Carries only the enum, matching the contract operation that sends no data object.
        /// </summary>
        public event Action<SvImageSendNtyData.SendType> SvImageSendNtyEvent;
        public event Action SvCloseNtyEvent;
        public event Action<SvAreaClearSearchNtyData> SvAreaClearSearchNtyEvent;
        public event Action<SvLiveAlarmExecNtyData> SvLiveAlarmExecNtyEvent;
        public event Action<SvImageInfoNtyData> SvImageInfoNtyEvent;
        public event Action<SvCamZoomNtyData.ZoomType, SvCamZoomNtyData> SvCamZoomNtyEvent;
        public event Action<SvCamFocusNtyData.FocusType, SvCamFocusNtyData> SvCamFocusNtyEvent;
        public event Action<SvCamAutoMoveNtyData.MoveType, SvCamAutoMoveNtyData> SvCamAutoMoveNtyEvent;
        public event Action<SvCamLumiNtyData.LumiType, SvCamLumiNtyData> SvCamLumiNtyEvent;
        public event Action<SvCamPresetReqData.PresetType, SvCamPresetReqData> SvCamPresetReqEvent;
        public event Action<SvCamAuxNtyData.AuxType, SvCamAuxNtyData> SvCamAuxNtyEvent;
        public event Action<SvCamPantiltNtyData.PantiltPantiltType, SvCamPantiltNtyData> SvCamPantiltNtyEvent;
        /// <summary>
        /// Supplies the reply object for SvJudgeImaegReq, following the same last-handler-wins rule
        /// as the other Func events.
        /// </summary>
        public event Func<SvJudgeImaegReqData, SvJudgeImaegReqDataRes> SvJudgeImaegReqEvent;
        /// <summary>
        /// Typed with the client-namespace enum so it matches the contract signature exactly.
        /// </summary>
        public event Action<ClCamCtlJudgeImaegNtyData.MethodType, SvCamCtlJudgeImaegNtyData> SvCamCtlJudgeImaegNtyEvent;
        public event Action<SvChangeRaiseNumberOfAreaData> SvChangeRaiseNumberOfAreaNtyEvent;
        public event Action<string> SvCamTextNtyEvent;
        /// <summary>
        /// A three-argument Action, so a handler receives the kind, the data and the goToLast flag
        /// together.
        /// </summary>
        public event Action<SvSearchPlayNtyData.SearchPlayType, SvSearchPlayNtyData, bool> SvSearchPlayNtyEvent;
        public event Action<SvPlayTimeNtyData> SvPlayTimeNtyEvent;
        public event Action<SvPlayMultiNtyData> SvPlayMultiNtyEvent;
        public event Action<SvStopAreaNtyData> SvStopAreaNtyEvent;
        public event Action<SvCtrlerPantiltNtyData.PantiltType, SvCtrlerPantiltNtyData> SvCtrlerPantiltNtyEvent;
        public event Action<SvDirectFirstPlayNtyData> SvDirectFirstPlayNtyEvent;
        public event Action<SvForcusCamExistNtyData> SvForcusCamExistNtyEvent;
        public event Action<SvSetContextMenuNtyData.ContextMenuType> SvSetContextMenuNtyEvent;
        public event Action<SvGetStatusReqData> SvGetStatusNtyEvent;
        public event Action<SvAlarmFrameNtyData> SvAlarmFrameNtyEvent;
        public event Action<SvClearFrameNtyData> SvClearFrameNtyEvent;
        public event Action<int> SvSetSeqModeNtyEvent;
        public event Action<SvGetEnhancementNtyData> SvGetEnhancementNtyEvent;
        public event Action<double> SvSetDisplayScaleNtyEvent;
        public event Action<SvSetStartGroupNtyData> SvSetStartGroupNtyEvent;
        public event Action<SvSetStartSequenceNtyData> SvSetStartSequenceNtyEvent;
        public event Action<SvAudioStopNtyData.AudioStatus> SvAudioStopNtyEvent;
        public event Action<bool> SvMenuPanelNtyEvent;
        public event Action SvChangeIndividualGroupInfoNtyEvent;
        /// <summary>
        /// Subscribers attach to the hosted instance, because that instance alone receives the
        /// calls.
        /// </summary>
        public event Action<SvApLogLevelNtyData> SvApLogLevelNtyEvent;

        public void EndExclusionCtlExternalNty()
        {
            // The null-conditional call reads the delegate once, so an unsubscribe racing on
            // another thread cannot cause a null reference; with no subscriber the notification is
            // dropped and the call still returns normally.
            EndExclusionCtlExternalNtyEvent?.Invoke();
        }

        public void EndExclusionCtlGuiNty()
        {
            EndExclusionCtlGuiNtyEvent?.Invoke();
        }

        public void EndExclusionCtlEventNty()
        {
            EndExclusionCtlEventNtyEvent?.Invoke();
        }

        public void SvCloseContextMenuEventNty()
        {
            SvCloseContextMenuEventNtyEvent?.Invoke();
        }

        public void SvExtractionAudioNty(SvExtractionAudioNtyData.AudioType type, SvExtractionAudioNtyData data)
        {
            // Handlers run in subscription order on this thread; if one throws, the later ones do
            // not run and the exception goes back to the caller as a fault.
            SvExtractionAudioNtyEvent?.Invoke(type, data);
        }

        public void SvCroppingNty(SvCroppingNtyData.CroppingAreaType type, SvCroppingNtyData data)
        {
            SvCroppingNtyEvent?.Invoke(type, data);
        }

        public void SvVolumeNty(SvVolumeNtyData.VolumeType type, SvVolumeNtyData data)
        {
            // The enum and data are forwarded unchanged; this class keeps no copy of either.
            SvVolumeNtyEvent?.Invoke(type, data);
        }

        public void SvPresetLinkageNty(SvPresetLinkageNtyData data)
        {
            SvPresetLinkageNtyEvent?.Invoke(data);
        }

        public void SvChangeSelectAreaNty(SvChangeSelectAreaNtyData data)
        {
            SvChangeSelectAreaNtyEvent?.Invoke(data);
        }

        public void SvClearFisheyeDecNty(SvClearFisheyeDecNtyData data)
        {
            SvClearFisheyeDecNtyEvent?.Invoke(data);
        }

        public void SvSelectCamIdNty(SvSelectCamIdNtyData data)
        {
            SvSelectCamIdNtyEvent?.Invoke(data);
        }

        public void SvMorPcNty(SvMorPcNtyData.MorPcType type, SvMorPcNtyData data)
        {
            SvMorPcNtyEvent?.Invoke(type, data);
        }

        public void SvSetSequenceTimerNty(int tabId)
        {
            // The caller blocks until every handler for this event has returned, because the
            // operation is request-reply.
            SvSetSequenceTimerNtyEvent?.Invoke(tabId);
        }

        public void SvAreaImageNty(bool flg)
        {
            SvAreaImageNtyEvent?.Invoke(flg);
        }

        public void SvStopAllAreaNty(int value, bool isClose)
        {
            // Both values go to handlers unchanged; this class does not read isClose itself.
            SvStopAllAreaNtyEvent?.Invoke(value, isClose);
        }

        public void SvLiveStartNty(SvLiveStartNtyData.LiveType type, SvLiveStartNtyData data)
        {
            SvLiveStartNtyEvent?.Invoke(type, data);
        }

        public void SvResetSelNty(SvResetSelNtyData.ResetType type, SvResetSelNtyData data)
        {
            SvResetSelNtyEvent?.Invoke(type, data);
        }

        public SvJudgePcMorModeReqDataRes SvJudgePcMorModeReq()
        {
            // Copying the delegate to a local first makes the null test and the call see the same
            // value even if subscribers change concurrently.
            var handler = SvJudgePcMorModeReqEvent;
            // With no subscriber the reply is default(SvJudgePcMorModeReqDataRes), which is null
            // if that type is a class, so the client must cope with an empty reply.
            return handler != null ? handler() : default(SvJudgePcMorModeReqDataRes);
        }

        public SvDistortionCorrectionReqDataRes SvDistortionCorrectionReq(SvDistortionCorrectionReqData data)
        {
            var handler = SvDistortionCorrectionReqEvent;
            // Same pattern, with the request data handed to the handler unchanged.
            return handler != null ? handler(data) : default(SvDistortionCorrectionReqDataRes);
        }

        public void SvAreaChangeNty(SvAreaChangeNtyData data)
        {
            SvAreaChangeNtyEvent?.Invoke(data);
        }

        public void SvAreaChange4PtzNty(SvAreaChange4PtzNtyData data)
        {
            SvAreaChange4PtzNtyEvent?.Invoke(data);
        }

        public void SvGroupChangeNty(SvGroupChangeNtyData data)
        {
            SvGroupChangeNtyEvent?.Invoke(data);
        }

        public void SvSequenceNty(SvSequenceNtyData data, SvSequenceNtyData.SequenceType type)
        {
            // Arguments are forwarded in the contract's data-then-type order.
            SvSequenceNtyEvent?.Invoke(data, type);
        }

        public void SvMoniCheckNty(SvMoniCheckNtyData.MoniCheckType type, SvMoniCheckNtyData data)
        {
            SvMoniCheckNtyEvent?.Invoke(type, data);
        }

        public void SvCamDateChangeNty(SvCamDateChangeNtyData data)
        {
            SvCamDateChangeNtyEvent?.Invoke(data);
        }

        public void SvFullScreenNty(int val)
        {
            // The int is not checked here; any range rule belongs to the handler.
            SvFullScreenNtyEvent?.Invoke(val);
        }

        public void SvVideoOffNty(SvVideoOffNtyData.VideoOffType type, SvVideoOffNtyData data)
        {
            SvVideoOffNtyEvent?.Invoke(type, data);
        }

        public void SvCamLayoutNty(int val)
        {
            SvCamLayoutNtyEvent?.Invoke(val);
        }

        public void SvAlarmAutoRetNty(SvAlarmAutoRetNtyData val)
        {
            SvAlarmAutoRetNtyEvent?.Invoke(val);
        }

        public void SvStillPictureNty(SvStillPictureNtyData.PicutureType type, SvStillPictureNtyData data)
        {
            SvStillPictureNtyEvent?.Invoke(type, data);
        }

        public void SvWiperNty(SvWiperNtyData.Type type, SvWiperNtyData data)
        {
            // Both the wiper Type and the data object reach handlers exactly as deserialized.
            SvWiperNtyEvent?.Invoke(type, data);
        }

        public void SvWhiteLedNty(SvWhiteLedNtyData.Type type, SvWhiteLedNtyData data)
        {
            SvWhiteLedNtyEvent?.Invoke(type, data);
        }

        public void SvGlassHeaterNty(SvGlassHeaterNtyData.Type type, SvGlassHeaterNtyData data)
        {
            SvGlassHeaterNtyEvent?.Invoke(type, data);
        }

        public void SvRadarTransmitNty(SvRadarTransmitNtyData.Type type, SvRadarTransmitNtyData data)
        {
            SvRadarTransmitNtyEvent?.Invoke(type, data);
        }

        public void SvVideoClearNty(SvVideoClearNtyData data)
        {
            SvVideoClearNtyEvent?.Invoke(data);
        }

        public void SvAreaRefleshNty(bool visible)
        {
            SvAreaRefleshNtyEvent?.Invoke(visible);
        }

        public void SvHddCommandNty(SvHddCommandNtyData.CommandType type, SvHddCommandNtyData data)
        {
            // A handler exception here travels back to the client as a fault, like every other
            // forwarding method in this class.
            SvHddCommandNtyEvent?.Invoke(type, data);
        }

        public void SvCamTextReq(SvCamTextReqData data)
        {
            SvCamTextReqEvent?.Invoke(data);
        }

        public void SvFlgDownloadNty(SvFlgDownloadNtyData data)
        {
            SvFlgDownloadNtyEvent?.Invoke(data);
        }

        public void SvCamDateTimeReq(SvCamDateTimeReqData data)
        {
            SvCamDateTimeReqEvent?.Invoke(data);
        }

        public void SvSdBackupNty(SvSdBackupNtyData data)
        {
            SvSdBackupNtyEvent?.Invoke(data);
        }

        public void SvSoundNty(SvSoundNtyData.SoundType type, SvSoundNtyData data)
        {
            SvSoundNtyEvent?.Invoke(type, data);
        }

        public void SvDelAndRestartNty(SvDelAndRestartNtyData data)
        {
            // This operation and SvDelAreaImageInfoNty share a data type but raise separate
            // events.
            SvDelAndRestartNtyEvent?.Invoke(data);
        }

        public void SvDelAreaImageInfoNty(SvDelAndRestartNtyData data)
        {
            // Raises SvDelAreaImageInfoNtyEvent rather than SvDelAndRestartNtyEvent, even though
            // the argument type is the same.
            SvDelAreaImageInfoNtyEvent?.Invoke(data);
        }

        public void SvRestartNogoodNty(SvRestartNogoodNtyData data)
        {
            SvRestartNogoodNtyEvent?.Invoke(data);
        }

        public void SvMoniRestartNty(SvMoniRestartNtyData.RestartType type, SvMoniRestartNtyData data)
        {
            // The restart kind and data are forwarded unchanged; nothing here acts on the restart
            // itself.
            SvMoniRestartNtyEvent?.Invoke(type, data);
        }

        public void SvAlarmLinkageNty(int val)
        {
            SvAlarmLinkageNtyEvent?.Invoke(val);
        }

        public void SvAvmdCheckNty(SvAvmdCheckNtyData.AvmdType type, SvAvmdCheckNtyData data)
        {
            SvAvmdCheckNtyEvent?.Invoke(type, data);
        }

        public void SvFaceflameCheckNty(SvFaceflameCheckNtyData data)
        {
            SvFaceflameCheckNtyEvent?.Invoke(data);
        }

        public void SvSelectFrameModeChangeNty(SvSelectFrameModeChangeNtyData data)
        {
            SvSelectFrameModeChangeNtyEvent?.Invoke(data);
        }

        public void SvEvmodeCheckNty(SvEvmodeCheckNtyData.EvmodeCheckType type, SvEvmodeCheckNtyData data)
        {
            SvEvmodeCheckNtyEvent?.Invoke(type, data);
        }

        public void SvRestartAllAreaNty(SvRestartAllAreaNtyData data)
        {
            SvRestartAllAreaNtyEvent?.Invoke(data);
        }

        public void SvHealthCheckNty(SvHealthCheckNtyData.HealthCheckSetType type, SvHealthCheckNtyData data)
        {
            SvHealthCheckNtyEvent?.Invoke(type, data);
        }

        public void SvEquipExclusionClearNty()
        {
            // Argument-less notifications forward nothing; the event firing is the whole message.
            SvEquipExclusionClearNtyEvent?.Invoke();
        }

        public void SvImageAreaClearNty()
        {
            SvImageAreaClearNtyEvent?.Invoke();
        }

        public void SvSequenceStateNty(SvSequenceStateNtyData data)
        {
            SvSequenceStateNtyEvent?.Invoke(data);
        }

        public void SvLiveMonitorStateNty(SvLiveMonitorStateNtyData data)
        {
            SvLiveMonitorStateNtyEvent?.Invoke(data);
        }

        public void SvSetCipherKeyNty(SvSetCipherKeyNtyData data)
        {
            // The data object is handed to subscribers as received; this class keeps no copy of
            // it.
            SvSetCipherKeyNtyEvent?.Invoke(data);
        }

        public void SvSetImageInfoDisplayNty(SvSetImageInfoDisplayNtyData data)
        {
            SvSetImageInfoDisplayNtyEvent?.Invoke(data);
        }

        public void SvFisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType type, SvFisheyeCtlNtyData data)
        {
            SvFisheyeCtlNtyEvent?.Invoke(type, data);
        }

        public void SvASR500PantiltCloseNty()
        {
            SvASR500PantiltCloseNtyEvent?.Invoke();
        }

        public int SvLifeCheckReq()
        {
            var handler = SvLifeCheckReqEvent;
            // Example: with no handler attached this returns 0; with two handlers returning 1 and
            // 2 it returns 2, from the last handler invoked.
            return handler != null ? handler() : default(int);
        }

        public void SvAreaClearNty(SvAreaClearNtyData data)
        {
            SvAreaClearNtyEvent?.Invoke(data);
        }

        public void SvAreaSelectNty(SvAreaSelectNtyData data)
        {
            SvAreaSelectNtyEvent?.Invoke(data);
        }

        public void SvCamSuperdynamicNty(SvCamSuperdynamicNtyData.SuperdynamicType type, SvCamSuperdynamicNtyData data)
        {
            // The kind and data are forwarded in the contract's type-then-data order.
            SvCamSuperdynamicNtyEvent?.Invoke(type, data);
        }

        public void SvCamAutoBackForcusNty(SvCamAutoBackForcusNtyData data)
        {
            SvCamAutoBackForcusNtyEvent?.Invoke(data);
        }

        public void SvCamActiveClearSightNty(SvCamActiveClearSightNtyData data)
        {
            SvCamActiveClearSightNtyEvent?.Invoke(data);
        }

        public void SvCamCompensationNty(SvCamCompensationNtyData.CompensationType type, SvCamCompensationNtyData data)
        {
            SvCamCompensationNtyEvent?.Invoke(type, data);
        }

        public void SvPlayContinueNty(SvPlayContinueNtyData data)
        {
            SvPlayContinueNtyEvent?.Invoke(data);
        }

        public void SvPlayContinueStartNty()
        {
            // No data accompanies this call, so handlers learn only that it happened.
            SvPlayContinueStartNtyEvent?.Invoke();
        }

        public void SvPlayContinueEndNty(SvPlayContinueEndNtyData data)
        {
            SvPlayContinueEndNtyEvent?.Invoke(data);
        }

        public void SvCamPrivacyModeNty(SvCamPrivacyModeNtyData.PrivacyModeType type, SvCamPrivacyModeNtyData data)
        {
            SvCamPrivacyModeNtyEvent?.Invoke(type, data);
        }

        public void SvEdgeRecordingNty(SvEdgeRecordingNtyData data)
        {
            SvEdgeRecordingNtyEvent?.Invoke(data);
        }

        public void SvEdgeRecordingCtlNty(SvEdgeRecordingCtlNtyData data)
        {
            SvEdgeRecordingCtlNtyEvent?.Invoke(data);
        }

        public void SvSdRecordingCtlNty(SvSdRecordingCtlNtyData.SdRecordingType type, SvSdRecordingCtlNtyData data)
        {
            SvSdRecordingCtlNtyEvent?.Invoke(type, data);
        }

        public void SvVisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType type, SvVisibleEnhancementNtyData data)
        {
            // The data object is the deserialized instance for this call and is passed on as is;
            // nothing here validates its fields.
            SvVisibleEnhancementNtyEvent?.Invoke(type, data);
        }

        public void SvImageSendNty(SvImageSendNtyData.SendType type)
        {
            SvImageSendNtyEvent?.Invoke(type);
        }

        public void SvCloseNty()
        {
            // Only raises the event; the closing client's callback entry is not removed here and
            // leaves _clients when Clients next finds its channel no longer Opened.
            SvCloseNtyEvent?.Invoke();
        }

        public void SvAreaClearSearchNty(SvAreaClearSearchNtyData data)
        {
            SvAreaClearSearchNtyEvent?.Invoke(data);
        }

        public void SvLiveAlarmExecNty(SvLiveAlarmExecNtyData data)
        {
            SvLiveAlarmExecNtyEvent?.Invoke(data);
        }

        public void SvImageInfoNty(SvImageInfoNtyData data)
        {
            SvImageInfoNtyEvent?.Invoke(data);
        }

        public void SvCamZoomNty(SvCamZoomNtyData.ZoomType type, SvCamZoomNtyData data)
        {
            // The zoom kind and data reach handlers unchanged.
            SvCamZoomNtyEvent?.Invoke(type, data);
        }

        public void SvCamFocusNty(SvCamFocusNtyData.FocusType type, SvCamFocusNtyData data)
        {
            SvCamFocusNtyEvent?.Invoke(type, data);
        }

        public void SvCamAutoMoveNty(SvCamAutoMoveNtyData.MoveType type, SvCamAutoMoveNtyData data)
        {
            SvCamAutoMoveNtyEvent?.Invoke(type, data);
        }

        public void SvCamLumiNty(SvCamLumiNtyData.LumiType type, SvCamLumiNtyData data)
        {
            SvCamLumiNtyEvent?.Invoke(type, data);
        }

        public void SvCamPresetReq(SvCamPresetReqData.PresetType type, SvCamPresetReqData data)
        {
            // Although named as a request, this operation and its event return nothing, so
            // handlers cannot send a reply through it.
            SvCamPresetReqEvent?.Invoke(type, data);
        }

        public void SvCamAuxNty(SvCamAuxNtyData.AuxType type, SvCamAuxNtyData data)
        {
            SvCamAuxNtyEvent?.Invoke(type, data);
        }

        public void SvCamPantiltNty(SvCamPantiltNtyData.PantiltPantiltType type, SvCamPantiltNtyData data)
        {
            SvCamPantiltNtyEvent?.Invoke(type, data);
        }

        public SvJudgeImaegReqDataRes SvJudgeImaegReq(SvJudgeImaegReqData data)
        {
            var handler = SvJudgeImaegReqEvent;
            // Returns the handler's result object directly as the reply, or the type's default
            // when no handler is attached.
            return handler != null ? handler(data) : default(SvJudgeImaegReqDataRes);
        }

        public void SvCamCtlJudgeImaegNty(ClCamCtlJudgeImaegNtyData.MethodType type, SvCamCtlJudgeImaegNtyData data)
        {
            // The enum type comes from the client data namespace and is forwarded without
            // conversion.
            SvCamCtlJudgeImaegNtyEvent?.Invoke(type, data);
        }

        public void SvChangeRaiseNumberOfAreaNty(SvChangeRaiseNumberOfAreaData data)
        {
            SvChangeRaiseNumberOfAreaNtyEvent?.Invoke(data);
        }

        public void SvCamTextNty(string data)
        {
            // The string is forwarded without a null check, so handlers receive null if the client
            // sent null.
            SvCamTextNtyEvent?.Invoke(data);
        }

        public void SvSearchPlayNty(SvSearchPlayNtyData.SearchPlayType type, SvSearchPlayNtyData data, bool goToLast)
        {
            // The goToLast flag is forwarded as the third event argument.
            SvSearchPlayNtyEvent?.Invoke(type, data, goToLast);
        }

        public void SvPlayTimeNty(SvPlayTimeNtyData data)
        {
            SvPlayTimeNtyEvent?.Invoke(data);
        }

        public void SvPlayMultiNty(SvPlayMultiNtyData data)
        {
            SvPlayMultiNtyEvent?.Invoke(data);
        }

        public void SvStopAreaNty(SvStopAreaNtyData data)
        {
            // Handlers receive the stop-area data with its fields at 0 or false wherever the
            // message omitted them.
            SvStopAreaNtyEvent?.Invoke(data);
        }

        public void SvCtrlerPantiltNty(SvCtrlerPantiltNtyData.PantiltType type, SvCtrlerPantiltNtyData data)
        {
            // The controller pan-tilt kind and data reach handlers unchanged.
            SvCtrlerPantiltNtyEvent?.Invoke(type, data);
        }

        public void SvDirectFirstPlayNty(SvDirectFirstPlayNtyData data)
        {
            SvDirectFirstPlayNtyEvent?.Invoke(data);
        }

        public void SvForcusCamExistNty(SvForcusCamExistNtyData data)
        {
            SvForcusCamExistNtyEvent?.Invoke(data);
        }

        public void SvSetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType type)
        {
            SvSetContextMenuNtyEvent?.Invoke(type);
        }

        public void SvGetStatusNty(SvGetStatusReqData data)
        {
            // A notification, though its data type is named as a request, so no reply is built.
            SvGetStatusNtyEvent?.Invoke(data);
        }

        public void SvAlarmFrameNty(SvAlarmFrameNtyData data)
        {
            SvAlarmFrameNtyEvent?.Invoke(data);
        }

        public void SvClearFrameNty(SvClearFrameNtyData data)
        {
            SvClearFrameNtyEvent?.Invoke(data);
        }

        public void SvSetSeqModeNty(int screenMode)
        {
            // The screen mode is forwarded as a plain int without validation.
            SvSetSeqModeNtyEvent?.Invoke(screenMode);
        }

        public void SvGetEnhancementNty(SvGetEnhancementNtyData data)
        {
            SvGetEnhancementNtyEvent?.Invoke(data);
        }

        public void SvSetDisplayScaleNty(double scale)
        {
            // The scale passes through unchecked; any range rule belongs to the handler.
            SvSetDisplayScaleNtyEvent?.Invoke(scale);
        }

        public void SvSetStartGroupNty(SvSetStartGroupNtyData data)
        {
            SvSetStartGroupNtyEvent?.Invoke(data);
        }

        public void SvSetStartSequenceNty(SvSetStartSequenceNtyData data)
        {
            SvSetStartSequenceNtyEvent?.Invoke(data);
        }

        public void SvAudioStopNty(SvAudioStopNtyData.AudioStatus status)
        {
            // Only the status enum is forwarded, matching the contract.
            SvAudioStopNtyEvent?.Invoke(status);
        }

        public void SvMenuPanelNty(bool open)
        {
            SvMenuPanelNtyEvent?.Invoke(open);
        }

        public void SvChangeIndividualGroupInfoNty()
        {
            // Fires with no arguments; handlers must fetch whatever state they need themselves.
            SvChangeIndividualGroupInfoNtyEvent?.Invoke();
        }

        public void SvApLogLevelNty(SvApLogLevelNtyData data)
        {
            // As with every notification here, the work happens in the subscribed handler and this
            // method only forwards.
            SvApLogLevelNtyEvent?.Invoke(data);
        }
    }
}
