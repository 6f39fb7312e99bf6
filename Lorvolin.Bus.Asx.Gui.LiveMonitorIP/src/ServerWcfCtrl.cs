/*
 * Hosts the notification service that other processes call over net.tcp, and passes each
 * notification on to the live form. The constructor creates one ServerImpl and subscribes a form
 * method to each of its events. Only then does it open a ServiceHost around that instance at the
 * given URL, so the service is listening by the time construction returns. Close shuts the host
 * down, can safely be called again, and does not remove the form's subscriptions from the
 * ServerImpl.
 */
using System;
using System.ServiceModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// WCFサーバ制御クラス
    /// 起動引数のUrl（net.tcp）でIServerを公開し、運用クライアントからの通知をフォームへ渡す
    /// </summary>
    public class ServerWcfCtrl
    {
        /// <summary> サービスホスト </summary>
        private ServiceHost _host;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="form">通知先のフォーム</param>
        /// <param name="url">公開するURL（net.tcp://...）</param>
        public ServerWcfCtrl(LiveMainFormIP form, string url)
        {
            // One instance serves every client call, because the ServiceHost constructor that
            // takes an object hosts that object instead of creating one per call. WCF accepts this
            // only when the service is marked for single-instance mode.
            ServerImpl server = new ServerImpl();

            // 各通知の呼び出し先を設定
            server.SvExtractionAudioNtyEvent += form.SvExtractionAudioNtyEvent;
            // Every event is wired before the host opens at the end of the constructor, so no
            // incoming call can reach an event that has no handler yet. Subscribing a form method
            // binds the form instance, so the ServerImpl keeps a reference to the form.
            server.SvCroppingNtyEvent += form.SvCroppingNtyEvent;
            server.SvVolumeNtyEvent += form.SvVolumeNtyEvent;
            server.SvPresetLinkageNtyEvent += form.SvPresetLinkageNtyEvent;
            server.SvChangeSelectAreaNtyEvent += form.SvChangeSelectAreaNtyEvent;
            server.SvSelectCamIdNtyEvent += form.SvSelectCamIdNtyEvent;
            server.SvMorPcNtyEvent += form.SvMorPcNtyEvent;
            server.SvResetSelNtyEvent += form.SvResetSelNtyEvent;
            server.SvJudgePcMorModeReqEvent += form.SvJudgePcMorModeReqEvent;
            server.SvDistortionCorrectionReqEvent += form.SvDistortionCorrectionReqEvent;
            server.SvJudgeImaegReqEvent += form.SvJudgeImaegReqEvent;
            server.SvAreaChangeNtyEvent += form.SvAreaChangeNtyEvent;
            server.SvAreaChange4PtzNtyEvent += form.SvAreaChange4PtzNtyEvent;
            server.SvGroupChangeNtyEvent += form.SvGroupChangeNtyEvent;
            server.SvSequenceNtyEvent += form.SvSequenceNtyEvent;
            server.SvMoniCheckNtyEvent += form.SvMoniCheckNtyEvent;
            server.SvCamDateChangeNtyEvent += form.SvCamDateChangeNtyEvent;
            server.SvFullScreenNtyEvent += form.SvFullScreenNtyEvent;
            server.SvVideoOffNtyEvent += form.SvVideoOffNtyEvent;
            server.SvCamLayoutNtyEvent += form.SvCamLayoutNtyEvent;
            server.SvAlarmAutoRetNtyEvent += form.SvAlarmAutoRetNtyEvent;
            server.SvStillPictureNtyEvent += form.SvStillPictureNtyEvent;
            server.SvVideoClearNtyEvent += form.SvVideoClearNtyEvent;
            server.SvHddCommandNtyEvent += form.SvHddCommandNtyEvent;
            server.SvCamTextReqEvent += form.SvCamTextReqEvent;
            server.SvFlgDownloadNtyEvent += form.SvFlgDownloadNtyEvent;
            server.SvSdBackupNtyEvent += form.SvSdBackupNtyEvent;
            server.SvSoundNtyEvent += form.SvSoundNtyEvent;
            server.SvDelAndRestartNtyEvent += form.SvDelAndRestartNtyEvent;
            server.SvDelAreaImageInfoNtyEvent += form.SvDelAreaImageInfoNtyEvent;
            server.SvRestartNogoodNtyEvent += form.SvRestartNogoodNtyEvent;
            server.SvMoniRestartNtyEvent += form.SvMoniRestartNtyEvent;
            server.SvAlarmLinkageNtyEvent += form.SvAlarmLinkageNtyEvent;
            server.SvAvmdCheckNtyEvent += form.SvAvmdCheckNtyEvent;
            server.SvFaceflameCheckNtyEvent += form.SvFaceflameCheckNtyEvent;
            server.SvSelectFrameModeChangeNtyEvent += form.SvSelectFrameModeChangeNtyEvent;
            server.SvEvmodeCheckNtyEvent += form.SvEvmodeCheckNtyEvent;
            server.SvRestartAllAreaNtyEvent += form.SvRestartAllAreaNtyEvent;
            server.SvSequenceStateNtyEvent += form.SvSequenceStateNtyEvent;
            server.SvLiveMonitorStateNtyEvent += form.SvLiveMonitorStateNtyEvent;
            server.SvASR500PantiltCloseNtyEvent += form.SvASR500PantiltCloseNtyEvent;
            server.SvCamPantiltNtyEvent += form.SvCamPantiltNtyEvent;
            server.SvCamZoomNtyEvent += form.SvCamZoomNtyEvent;
            server.SvCamFocusNtyEvent += form.SvCamFocusNtyEvent;
            server.SvCamAuxNtyEvent += form.SvCamAuxNtyEvent;
            server.SvLifeCheckReqEvent += form.SvLifeCheckReqEvent;
            server.SvAreaClearNtyEvent += form.SvAreaClearNtyEvent;
            server.SvAreaSelectNtyEvent += form.SvAreaSelectNtyEvent;
            server.SvCamSuperdynamicNtyEvent += form.SvCamSuperdynamicNtyEvent;
            server.SvCamAutoBackForcusNtyEvent += form.SvCamAutoBackForcusNtyEvent;
            server.SvCamActiveClearSightNtyEvent += form.SvCamActiveClearSightNtyEvent;
            server.SvCamCompensationNtyEvent += form.SvCamCompensationNtyEvent;
            server.SvPlayContinueNtyEvent += form.SvPlayContinueNtyEvent;
            server.SvPlayContinueStartNtyEvent += form.SvPlayContinueStartNtyEvent;
            server.SvPlayContinueEndNtyEvent += form.SvPlayContinueEndNtyEvent;
            server.SvCamPrivacyModeNtyEvent += form.SvCamPrivacyModeNtyEvent;
            server.SvEdgeRecordingNtyEvent += form.SvEdgeRecordingNtyEvent;
            server.SvEdgeRecordingCtlNtyEvent += form.SvEdgeRecordingCtlNtyEvent;
            server.SvSdRecordingCtlNtyEvent += form.SvSdRecordingCtlNtyEvent;
            server.SvVisibleEnhancementNtyEvent += form.SvVisibleEnhancementNtyEvent;
            server.SvImageSendNtyEvent += form.SvImageSendNtyEvent;
            server.SvLiveAlarmExecNtyEvent += form.SvLiveAlarmExecNtyEvent;
            // The form's handler for this event is named without the Nty part. The pairing is made
            // by this line, not by matching names.
            server.SvChangeRaiseNumberOfAreaNtyEvent += form.SvChangeRaiseNumberOfAreaEvent;
            server.SvCamTextNtyEvent += form.SvCamTextNtyEvent;
            server.SvSearchPlayNtyEvent += form.SvSearchPlayNtyEvent;
            server.SvPlayTimeNtyEvent += form.SvPlayTimeNtyEvent;
            server.SvPlayMultiNtyEvent += form.SvPlayMultiNtyEvent;
            server.SvStopAreaNtyEvent += form.SvStopAreaNtyEvent;
            server.SvImageInfoNtyEvent += form.SvImageInfoNtyEvent;
            server.SvStopAllAreaNtyEvent += form.SvStopAllAreaNtyEvent;
            server.SvCtrlerPantiltNtyEvent += form.SvCtrlerPantiltNtyEvent;
            server.SvCamPresetReqEvent += form.SvCamPresetReqEvent;
            server.SvDirectFirstPlayNtyEvent += form.SvDirectFirstPlayNtyEvent;
            server.SvSetContextMenuNtyEvent += form.SvSetContextMenuNtyEvent;
            server.SvLiveStartNtyEvent += form.SvLiveStartNtyEvent;
            server.SvCamLumiNtyEvent += form.SvCamLumiNtyEvent;
            server.SvCamAutoMoveNtyEvent += form.SvCamAutoMoveNtyEvent;
            server.SvWiperNtyEvent += form.SvWiperNtyEvent;
            server.SvWhiteLedNtyEvent += form.SvWhiteLedNtyEvent;
            server.SvGlassHeaterNtyEvent += form.SvGlassHeaterNtyEvent;
            server.SvRadarTransmitNtyEvent += form.SvRadarTransmitNtyEvent;
            server.SvAlarmFrameNtyEvent += form.SvAlarmFrameNtyEvent;
            server.SvClearFrameNtyEvent += form.SvClearFrameNtyEvent;
            server.SvFisheyeCtlNtyEvent += form.SvFisheyeCtlNtyEvent;
            server.SvSetImageInfoDisplayNtyEvent += form.SvSetImageInfoDisplayNtyEvent;
            server.SvApLogLevelNtyEvent += form.SvApLogLevelNtyEvent;
            server.SvHealthCheckNtyEvent += form.SvHealthCheckNtyEvent;
            server.SvImageAreaClearNtyEvent += form.SvImageAreaClearNtyEvent;
            server.SvCloseNtyEvent += form.SvCloseNtyEvent;
            // This is the last subscription. Any new event must be wired above the host creation
            // so that it is in place before Open.
            server.SvCamCtlJudgeImaegNtyEvent += form.SvCamCtlJudgeImaegNtyEvent;

            // The host takes the instance that is already wired. Constructing the host does not
            // yet accept connections.
            _host = new ServiceHost(server);
            // The endpoint exposes the IServer contract with a default NetTcpBinding, so url must
            // use the net.tcp scheme to match the binding.
            _host.AddServiceEndpoint(typeof(IServer), new NetTcpBinding(), url);
            // If Open throws, for example because the address is already in use, the exception
            // leaves the constructor and the caller gets no ServerWcfCtrl. The debug line is
            // written only after a successful open.
            _host.Open();
            APLog.Print("WCF", APLog.LogLevel.DEBUG, "ServerWcfCtrl Open " + url);
        }

        /// <summary>
        /// クローズ
        /// </summary>
        public void Close()
        {
            // If the host was never set or was already released by an earlier Close, this call
            // does nothing.
            if (_host == null)
            {
                return;
            }
            try
            {
                // Close lets the host shut down gracefully, and it can throw, for example when the
                // host has faulted or the close times out.
                _host.Close();
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.ERROR, "ServerWcfCtrl Close " + ex.Message);
                // After a failed close, the host is aborted so that its listener and channels are
                // released at once rather than left half-open.
                _host.Abort();
            }
            // Clearing the field is what makes a later Close return early.
            _host = null;
        }
    }
}
