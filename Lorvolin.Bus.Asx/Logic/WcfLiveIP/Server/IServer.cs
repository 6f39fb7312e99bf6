/*
 * Defines the duplex WCF contract that clients call on the live monitor, with IClient as the
 * callback contract, so the host needs a binding that supports callbacks. Most operations are
 * notifications that return void; SvJudgePcMorModeReq, SvDistortionCorrectionReq, SvLifeCheckReq
 * and SvJudgeImaegReq return a result. Many notifications take a kind enum nested in their data
 * class together with the data object itself. A client must call Initialize for its callback
 * channel to appear in ServerImpl.Clients.
 */
using System.ServiceModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server
{
    /// <summary>
    /// ライブ専用モニタ（asm300liveIP）が提供するWCFサービス契約
    /// 運用クライアント（ClientWcfCtrl）から呼び出され、通知はIClientへコールバックする
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IClient))]
    public interface IServer
    {
        /// <summary>
        /// コールバック先の登録
        /// </summary>
        [OperationContract]
        void Initialize();

        /// <summary>
        /// None of these operations sets IsOneWay, so each is request-reply: the caller waits until
        /// the service method and its handlers return, and an exception thrown on the service side
        /// comes back as a fault. WCF names each operation after its method, so two methods here
        /// cannot share a name without an explicit Name.
        /// </summary>
        [OperationContract]
        void EndExclusionCtlExternalNty();

        [OperationContract]
        void EndExclusionCtlGuiNty();

        [OperationContract]
        void EndExclusionCtlEventNty();

        [OperationContract]
        void SvCloseContextMenuEventNty();

        /// <summary>
        /// The kind enum comes first and the data object second. SvSequenceNty is the one operation
        /// in this contract that reverses this order.
        /// </summary>
        [OperationContract]
        void SvExtractionAudioNty(SvExtractionAudioNtyData.AudioType type, SvExtractionAudioNtyData data);

        [OperationContract]
        void SvCroppingNty(SvCroppingNtyData.CroppingAreaType type, SvCroppingNtyData data);

        [OperationContract]
        void SvVolumeNty(SvVolumeNtyData.VolumeType type, SvVolumeNtyData data);

        [OperationContract]
        void SvPresetLinkageNty(SvPresetLinkageNtyData data);

        [OperationContract]
        void SvChangeSelectAreaNty(SvChangeSelectAreaNtyData data);

        [OperationContract]
        void SvClearFisheyeDecNty(SvClearFisheyeDecNtyData data);

        [OperationContract]
        void SvSelectCamIdNty(SvSelectCamIdNtyData data);

        [OperationContract]
        void SvMorPcNty(SvMorPcNtyData.MorPcType type, SvMorPcNtyData data);

        /// <summary>
        /// Primitive parameters such as this int are sent under their parameter name, so renaming
        /// tabId changes the message the client must produce.
        /// </summary>
        [OperationContract]
        void SvSetSequenceTimerNty(int tabId);

        [OperationContract]
        void SvAreaImageNty(bool flg);

        /// <summary>
        /// Takes two plain values rather than an SvStopAllAreaNtyData object, so neither of that
        /// class's enums appears in this signature.
        /// </summary>
        [OperationContract]
        void SvStopAllAreaNty(int value, bool isClose);

        [OperationContract]
        void SvLiveStartNty(SvLiveStartNtyData.LiveType type, SvLiveStartNtyData data);

        [OperationContract]
        void SvResetSelNty(SvResetSelNtyData.ResetType type, SvResetSelNtyData data);

        /// <summary>
        /// A request with no input: the reply is whatever the service's subscribed handler returns,
        /// or the type's default when no handler is attached.
        /// </summary>
        [OperationContract]
        SvJudgePcMorModeReqDataRes SvJudgePcMorModeReq();

        /// <summary>
        /// Request-reply with both an input object and a result object.
        /// </summary>
        [OperationContract]
        SvDistortionCorrectionReqDataRes SvDistortionCorrectionReq(SvDistortionCorrectionReqData data);

        [OperationContract]
        void SvAreaChangeNty(SvAreaChangeNtyData data);

        [OperationContract]
        void SvAreaChange4PtzNty(SvAreaChange4PtzNtyData data);

        [OperationContract]
        void SvGroupChangeNty(SvGroupChangeNtyData data);

        /// <summary>
        /// Parameter order is data first and then type, the opposite of the other typed
        /// notifications, so a caller must pass them in this order.
        /// </summary>
        [OperationContract]
        void SvSequenceNty(SvSequenceNtyData data, SvSequenceNtyData.SequenceType type);

        [OperationContract]
        void SvMoniCheckNty(SvMoniCheckNtyData.MoniCheckType type, SvMoniCheckNtyData data);

        [OperationContract]
        void SvCamDateChangeNty(SvCamDateChangeNtyData data);

        /// <summary>
        /// The int is passed through unchanged; the contract places no range on it.
        /// </summary>
        [OperationContract]
        void SvFullScreenNty(int val);

        [OperationContract]
        void SvVideoOffNty(SvVideoOffNtyData.VideoOffType type, SvVideoOffNtyData data);

        [OperationContract]
        void SvCamLayoutNty(int val);

        /// <summary>
        /// The parameter is named val but is a data object, not an int.
        /// </summary>
        [OperationContract]
        void SvAlarmAutoRetNty(SvAlarmAutoRetNtyData val);

        [OperationContract]
        void SvStillPictureNty(SvStillPictureNtyData.PicutureType type, SvStillPictureNtyData data);

        [OperationContract]
        void SvWiperNty(SvWiperNtyData.Type type, SvWiperNtyData data);

        [OperationContract]
        void SvWhiteLedNty(SvWhiteLedNtyData.Type type, SvWhiteLedNtyData data);

        [OperationContract]
        void SvGlassHeaterNty(SvGlassHeaterNtyData.Type type, SvGlassHeaterNtyData data);

        [OperationContract]
        void SvRadarTransmitNty(SvRadarTransmitNtyData.Type type, SvRadarTransmitNtyData data);

        [OperationContract]
        void SvVideoClearNty(SvVideoClearNtyData data);

        /// <summary>
        /// A single bool is the whole payload of this notification.
        /// </summary>
        [OperationContract]
        void SvAreaRefleshNty(bool visible);

        [OperationContract]
        void SvHddCommandNty(SvHddCommandNtyData.CommandType type, SvHddCommandNtyData data);

        /// <summary>
        /// Despite the Req suffix this operation returns void, so the caller gets no data back from
        /// it.
        /// </summary>
        [OperationContract]
        void SvCamTextReq(SvCamTextReqData data);

        [OperationContract]
        void SvFlgDownloadNty(SvFlgDownloadNtyData data);

        /// <summary>
        /// Also returns void, so any answer has to arrive by another route.
        /// </summary>
        [OperationContract]
        void SvCamDateTimeReq(SvCamDateTimeReqData data);

        [OperationContract]
        void SvSdBackupNty(SvSdBackupNtyData data);

        [OperationContract]
        void SvSoundNty(SvSoundNtyData.SoundType type, SvSoundNtyData data);

        [OperationContract]
        void SvDelAndRestartNty(SvDelAndRestartNtyData data);

        /// <summary>
        /// Reuses SvDelAndRestartNtyData, the same data type as SvDelAndRestartNty, so only the
        /// operation name tells the two apart.
        /// </summary>
        [OperationContract]
        void SvDelAreaImageInfoNty(SvDelAndRestartNtyData data);

        [OperationContract]
        void SvRestartNogoodNty(SvRestartNogoodNtyData data);

        [OperationContract]
        void SvMoniRestartNty(SvMoniRestartNtyData.RestartType type, SvMoniRestartNtyData data);

        [OperationContract]
        void SvAlarmLinkageNty(int val);

        [OperationContract]
        void SvAvmdCheckNty(SvAvmdCheckNtyData.AvmdType type, SvAvmdCheckNtyData data);

        [OperationContract]
        void SvFaceflameCheckNty(SvFaceflameCheckNtyData data);

        [OperationContract]
        void SvSelectFrameModeChangeNty(SvSelectFrameModeChangeNtyData data);

        [OperationContract]
        void SvEvmodeCheckNty(SvEvmodeCheckNtyData.EvmodeCheckType type, SvEvmodeCheckNtyData data);

        [OperationContract]
        void SvRestartAllAreaNty(SvRestartAllAreaNtyData data);

        [OperationContract]
        void SvHealthCheckNty(SvHealthCheckNtyData.HealthCheckSetType type, SvHealthCheckNtyData data);

        /// <summary>
        /// Takes no arguments; the call itself is the whole notification.
        /// </summary>
        [OperationContract]
        void SvEquipExclusionClearNty();

        [OperationContract]
        void SvImageAreaClearNty();

        [OperationContract]
        void SvSequenceStateNty(SvSequenceStateNtyData data);

        [OperationContract]
        void SvLiveMonitorStateNty(SvLiveMonitorStateNtyData data);

        [OperationContract]
        void SvSetCipherKeyNty(SvSetCipherKeyNtyData data);

        [OperationContract]
        void SvSetImageInfoDisplayNty(SvSetImageInfoDisplayNtyData data);

        [OperationContract]
        void SvFisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType type, SvFisheyeCtlNtyData data);

        [OperationContract]
        void SvASR500PantiltCloseNty();

        /// <summary>
        /// Returns an int; when no handler is attached on the service side the reply is 0.
        /// </summary>
        [OperationContract]
        int SvLifeCheckReq();

        [OperationContract]
        void SvAreaClearNty(SvAreaClearNtyData data);

        [OperationContract]
        void SvAreaSelectNty(SvAreaSelectNtyData data);

        [OperationContract]
        void SvCamSuperdynamicNty(SvCamSuperdynamicNtyData.SuperdynamicType type, SvCamSuperdynamicNtyData data);

        [OperationContract]
        void SvCamAutoBackForcusNty(SvCamAutoBackForcusNtyData data);

        [OperationContract]
        void SvCamActiveClearSightNty(SvCamActiveClearSightNtyData data);

        [OperationContract]
        void SvCamCompensationNty(SvCamCompensationNtyData.CompensationType type, SvCamCompensationNtyData data);

        [OperationContract]
        void SvPlayContinueNty(SvPlayContinueNtyData data);

        /// <summary>
        /// Carries no data, unlike its neighbours SvPlayContinueNty and SvPlayContinueEndNty.
        /// </summary>
        [OperationContract]
        void SvPlayContinueStartNty();

        [OperationContract]
        void SvPlayContinueEndNty(SvPlayContinueEndNtyData data);

        [OperationContract]
        void SvCamPrivacyModeNty(SvCamPrivacyModeNtyData.PrivacyModeType type, SvCamPrivacyModeNtyData data);

        [OperationContract]
        void SvEdgeRecordingNty(SvEdgeRecordingNtyData data);

        [OperationContract]
        void SvEdgeRecordingCtlNty(SvEdgeRecordingCtlNtyData data);

        [OperationContract]
        void SvSdRecordingCtlNty(SvSdRecordingCtlNtyData.SdRecordingType type, SvSdRecordingCtlNtyData data);

        [OperationContract]
        void SvVisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType type, SvVisibleEnhancementNtyData data);

        /// <summary>
        /// Takes only the enum, so no data object travels with this notification.
        /// </summary>
        [OperationContract]
        void SvImageSendNty(SvImageSendNtyData.SendType type);

        /// <summary>
        /// Returns void and carries no arguments.
        /// </summary>
        [OperationContract]
        void SvCloseNty();

        [OperationContract]
        void SvAreaClearSearchNty(SvAreaClearSearchNtyData data);

        [OperationContract]
        void SvLiveAlarmExecNty(SvLiveAlarmExecNtyData data);

        [OperationContract]
        void SvImageInfoNty(SvImageInfoNtyData data);

        [OperationContract]
        void SvCamZoomNty(SvCamZoomNtyData.ZoomType type, SvCamZoomNtyData data);

        [OperationContract]
        void SvCamFocusNty(SvCamFocusNtyData.FocusType type, SvCamFocusNtyData data);

        [OperationContract]
        void SvCamAutoMoveNty(SvCamAutoMoveNtyData.MoveType type, SvCamAutoMoveNtyData data);

        [OperationContract]
        void SvCamLumiNty(SvCamLumiNtyData.LumiType type, SvCamLumiNtyData data);

        /// <summary>
        /// Named as a request but returns void, so no reply data reaches the caller.
        /// </summary>
        [OperationContract]
        void SvCamPresetReq(SvCamPresetReqData.PresetType type, SvCamPresetReqData data);

        [OperationContract]
        void SvCamAuxNty(SvCamAuxNtyData.AuxType type, SvCamAuxNtyData data);

        [OperationContract]
        void SvCamPantiltNty(SvCamPantiltNtyData.PantiltPantiltType type, SvCamPantiltNtyData data);

        /// <summary>
        /// Returns a result object produced by the service's subscribed handler.
        /// </summary>
        [OperationContract]
        SvJudgeImaegReqDataRes SvJudgeImaegReq(SvJudgeImaegReqData data);

        /// <summary>
        /// The kind enum comes from ClCamCtlJudgeImaegNtyData in the client data namespace, while
        /// the data object is the server-side type.
        /// </summary>
        [OperationContract]
        void SvCamCtlJudgeImaegNty(ClCamCtlJudgeImaegNtyData.MethodType type, SvCamCtlJudgeImaegNtyData data);

        [OperationContract]
        void SvChangeRaiseNumberOfAreaNty(SvChangeRaiseNumberOfAreaData data);

        /// <summary>
        /// Sends the camera text as a raw string, which may arrive as null.
        /// </summary>
        [OperationContract]
        void SvCamTextNty(string data);

        /// <summary>
        /// Carries a third flag, goToLast, after the kind and the data.
        /// </summary>
        [OperationContract]
        void SvSearchPlayNty(SvSearchPlayNtyData.SearchPlayType type, SvSearchPlayNtyData data, bool goToLast);

        [OperationContract]
        void SvPlayTimeNty(SvPlayTimeNtyData data);

        [OperationContract]
        void SvPlayMultiNty(SvPlayMultiNtyData data);

        /// <summary>
        /// Receives the SvStopAreaNtyData object whose four fields default to 0 or false when they
        /// are absent from the message.
        /// </summary>
        [OperationContract]
        void SvStopAreaNty(SvStopAreaNtyData data);

        [OperationContract]
        void SvCtrlerPantiltNty(SvCtrlerPantiltNtyData.PantiltType type, SvCtrlerPantiltNtyData data);

        [OperationContract]
        void SvDirectFirstPlayNty(SvDirectFirstPlayNtyData data);

        [OperationContract]
        void SvForcusCamExistNty(SvForcusCamExistNtyData data);

        /// <summary>
        /// Only the enum is sent; no data object goes with it.
        /// </summary>
        [OperationContract]
        void SvSetContextMenuNty(SvSetContextMenuNtyData.ContextMenuType type);

        /// <summary>
        /// Takes SvGetStatusReqData although the operation is a notification that returns void.
        /// </summary>
        [OperationContract]
        void SvGetStatusNty(SvGetStatusReqData data);

        [OperationContract]
        void SvAlarmFrameNty(SvAlarmFrameNtyData data);

        [OperationContract]
        void SvClearFrameNty(SvClearFrameNtyData data);

        /// <summary>
        /// The screen mode is a plain int, forwarded to the service as sent.
        /// </summary>
        [OperationContract]
        void SvSetSeqModeNty(int screenMode);

        [OperationContract]
        void SvGetEnhancementNty(SvGetEnhancementNtyData data);

        /// <summary>
        /// The double is passed as given; nothing at the contract level checks its range.
        /// </summary>
        [OperationContract]
        void SvSetDisplayScaleNty(double scale);

        [OperationContract]
        void SvSetStartGroupNty(SvSetStartGroupNtyData data);

        [OperationContract]
        void SvSetStartSequenceNty(SvSetStartSequenceNtyData data);

        /// <summary>
        /// Only the status enum travels with this notification.
        /// </summary>
        [OperationContract]
        void SvAudioStopNty(SvAudioStopNtyData.AudioStatus status);

        [OperationContract]
        void SvMenuPanelNty(bool open);

        /// <summary>
        /// Takes no arguments, like the other argument-less notifications above.
        /// </summary>
        [OperationContract]
        void SvChangeIndividualGroupInfoNty();

        /// <summary>
        /// Takes a single data object, forwarded to the service like the other notifications.
        /// </summary>
        [OperationContract]
        void SvApLogLevelNty(SvApLogLevelNtyData data);
    }
}
