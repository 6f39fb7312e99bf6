/*
 * Receives WCF callbacks and re-raises each one as the event whose name extends the callback's,
 * passing the arguments through untouched. A notice with no subscriber is dropped, and the one
 * callback that returns a value answers false in that case. With ConcurrencyMode.Multiple and no
 * synchronization context, callbacks can arrive at once on WCF worker threads, so subscribers that
 * touch UI must marshal to it themselves and must tolerate concurrent calls.
 */
using System;
using System.ServiceModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client
{
    /// <summary>
    /// IClientの実装
    /// 受信した通知を同名のイベント（～Event）で通知先へ渡す
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class ClientImpl : IClient
    {
        /// <summary>
        /// Each event is raised only from the callback whose name it extends, on that callback's
        /// thread.
        /// </summary>
        public event Action<ClAVMDFrameVisibleNtyData> ClAVMDFrameVisibleNtyEvent;
        public event Action ClAlarmResetNtyEvent;
        /// <summary>
        /// Events typed as plain Action carry no payload.
        /// </summary>
        public event Action ClVideoOffNtyEvent;
        public event Action ClLiveCloseNtyEvent;
        public event Action<ClFullScreenNtyData> ClFullScreenNtyEvent;
        public event Action<ClGroupChangeNtyData> ClGroupChangeNtyEvent;
        /// <summary>
        /// Two-argument notices pass the payload and a kind from the payload's nested enum, in that
        /// order.
        /// </summary>
        public event Action<ClSequenceNtyData, ClSequenceNtyData.SequenceType> ClSequenceNtyEvent;
        public event Action<ClMoniVisibleNtyData, ClMoniVisibleNtyData.VisibleType> ClMoniVisibleNtyEvent;
        public event Action<ClNetworkErrorNtyData, ClNetworkErrorNtyData.NetworkErrorType> ClNetworkErrorNtyEvent;
        public event Action<ClHardwareErrorNtyData, ClHardwareErrorNtyData.HardwareErrorType> ClHardwareErrorNtyEvent;
        public event Action<ClForcusCamExistChkNtyData> ClForcusCamExistChkNtyEvent;
        public event Action ClFlgDownloadNtyEvent;
        public event Action<ClJudgeContinueNtyData> ClJudgeContinueNtyEvent;
        public event Action<ClPopupNtyData> ClPopupNtyEvent;
        public event Action<ClFormEnableSetNtyData> ClFormEnableSetNtyEvent;
        public event Action ClFaceTrackStartNtyEvent;
        public event Action ClMainExitNtyEvent;
        public event Action ClCroppingAreaClickNtyEvent;
        public event Action<ClJudgeCroppingModeNtyData> ClJudgeCroppingModeNtyEvent;
        public event Action<ClPcMorModeNtyData> ClPcMorModeNtyEvent;
        public event Action<ClDistortionCorrectionNtyData> ClDistortionCorrectionNtyEvent;
        public event Action ClMorRectEditPrevAreaModeNtyEvent;
        public event Action<ClStateChangeNtyData> ClStateChangeNtyEvent;
        public event Action<ClDownloadNtyData> ClDownloadNtyEvent;
        public event Action<ClAreaSelectNtyData> ClAreaSelectNtyEvent;
        public event Action ClAreaClearNtyEvent;
        public event Action<ClSdStreamErrorNtyData, ClSdStreamErrorNtyData.SdStreamErrType> ClSdStreamErrorNtyEvent;
        public event Action ClSequenceCloseNtyEvent;
        public event Action<ClChangeRaiseNumberOfAreaData> ClChangeRaiseNumberOfAreaNtyEvent;
        public event Action<ClGetEnhancementNtyData> ClGetEnhancementNtyEvent;
        /// <summary>
        /// Here the order is reversed: the method kind comes before the payload.
        /// </summary>
        public event Action<ClCamCtlJudgeImaegNtyData.MethodType, ClCamCtlJudgeImaegNtyData> ClCamCtlJudgeImaegNtyEvent;
        public event Action<ClGetStatusNtyData> ClGetStatusNtyEvent;
        public event Action<ClPresetSuccessNtyData> ClPresetSuccessNtyEvent;
        public event Action<ClCamTextReqNtyData> ClCamTextReqNtyEvent;
        /// <summary>
        /// Carries only an int, which the callback names tabId.
        /// </summary>
        public event Action<int> ClSetSequenceTimerNtyEvent;
        public event Action ClEndExclusionCtlEventNtyEvent;
        public event Action ClEndExclusionCtlGuiNtyEvent;
        public event Action ClEndExclusionCtlExternalNtyEvent;
        /// <summary>
        /// The only event that returns a value; with several subscribers the caller receives the
        /// last one's result.
        /// </summary>
        public event Func<ClCheckExclusionControlNtyData, bool> ClCheckExclusionControlNtyEvent;
        /// <summary>
        /// Spelled with a lowercase i, unlike its callback ClRegIndividualGroupNty, so subscribers
        /// must use this exact name.
        /// </summary>
        public event Action<ClRegIndividualGroupNtyData> ClRegindividualGroupNtyEvent;
        public event Action<ClVideoDisplaySwitchingNtyData> ClVideoDisplaySwitchingNtyEvent;

        /// <summary>
        /// The null-conditional invoke reads the delegate once, so a handler removed on another
        /// thread between the check and the call cannot cause a NullReferenceException.
        /// </summary>
        public void ClAVMDFrameVisibleNty(ClAVMDFrameVisibleNtyData data)
        {
            ClAVMDFrameVisibleNtyEvent?.Invoke(data);
        }

        /// <summary>
        /// A notice without a payload: subscribers learn only that it happened.
        /// </summary>
        public void ClAlarmResetNty()
        {
            ClAlarmResetNtyEvent?.Invoke();
        }

        public void ClVideoOffNty()
        {
            ClVideoOffNtyEvent?.Invoke();
        }

        public void ClLiveCloseNty()
        {
            ClLiveCloseNtyEvent?.Invoke();
        }

        public void ClFullScreenNty(ClFullScreenNtyData data)
        {
            ClFullScreenNtyEvent?.Invoke(data);
        }

        public void ClGroupChangeNty(ClGroupChangeNtyData data)
        {
            ClGroupChangeNtyEvent?.Invoke(data);
        }

        /// <summary>
        /// The kind arrives as a separate argument rather than inside the payload and is handed on
        /// beside it.
        /// </summary>
        public void ClSequenceNty(ClSequenceNtyData data, ClSequenceNtyData.SequenceType type)
        {
            ClSequenceNtyEvent?.Invoke(data, type);
        }

        public void ClMoniVisibleNty(ClMoniVisibleNtyData data, ClMoniVisibleNtyData.VisibleType type)
        {
            ClMoniVisibleNtyEvent?.Invoke(data, type);
        }

        public void ClNetworkErrorNty(ClNetworkErrorNtyData data, ClNetworkErrorNtyData.NetworkErrorType type)
        {
            ClNetworkErrorNtyEvent?.Invoke(data, type);
        }

        public void ClHardwareErrorNty(ClHardwareErrorNtyData data, ClHardwareErrorNtyData.HardwareErrorType type)
        {
            ClHardwareErrorNtyEvent?.Invoke(data, type);
        }

        public void ClForcusCamExistChkNty(ClForcusCamExistChkNtyData data)
        {
            ClForcusCamExistChkNtyEvent?.Invoke(data);
        }

        public void ClFlgDownloadNty()
        {
            ClFlgDownloadNtyEvent?.Invoke();
        }

        public void ClJudgeContinueNty(ClJudgeContinueNtyData data)
        {
            ClJudgeContinueNtyEvent?.Invoke(data);
        }

        public void ClPopupNty(ClPopupNtyData data)
        {
            ClPopupNtyEvent?.Invoke(data);
        }

        public void ClFormEnableSetNty(ClFormEnableSetNtyData data)
        {
            ClFormEnableSetNtyEvent?.Invoke(data);
        }

        public void ClFaceTrackStartNty()
        {
            ClFaceTrackStartNtyEvent?.Invoke();
        }

        /// <summary>
        /// Forwarded like the others; this class does no shutdown work itself and leaves it to
        /// subscribers.
        /// </summary>
        public void ClMainExitNty()
        {
            ClMainExitNtyEvent?.Invoke();
        }

        public void ClCroppingAreaClickNty()
        {
            ClCroppingAreaClickNtyEvent?.Invoke();
        }

        public void ClJudgeCroppingModeNty(ClJudgeCroppingModeNtyData data)
        {
            ClJudgeCroppingModeNtyEvent?.Invoke(data);
        }

        public void ClPcMorModeNty(ClPcMorModeNtyData data)
        {
            ClPcMorModeNtyEvent?.Invoke(data);
        }

        public void ClDistortionCorrectionNty(ClDistortionCorrectionNtyData data)
        {
            ClDistortionCorrectionNtyEvent?.Invoke(data);
        }

        public void ClMorRectEditPrevAreaModeNty()
        {
            ClMorRectEditPrevAreaModeNtyEvent?.Invoke();
        }

        /// <summary>
        /// State changes are not compared with any earlier state, so a repeated state reaches
        /// subscribers again.
        /// </summary>
        public void ClStateChangeNty(ClStateChangeNtyData data)
        {
            ClStateChangeNtyEvent?.Invoke(data);
        }

        public void ClDownloadNty(ClDownloadNtyData data)
        {
            ClDownloadNtyEvent?.Invoke(data);
        }

        public void ClAreaSelectNty(ClAreaSelectNtyData data)
        {
            ClAreaSelectNtyEvent?.Invoke(data);
        }

        /// <summary>
        /// Payload-free counterpart to ClAreaSelectNty; nothing in this class links the two.
        /// </summary>
        public void ClAreaClearNty()
        {
            ClAreaClearNtyEvent?.Invoke();
        }

        public void ClSdStreamErrorNty(ClSdStreamErrorNtyData data, ClSdStreamErrorNtyData.SdStreamErrType type)
        {
            ClSdStreamErrorNtyEvent?.Invoke(data, type);
        }

        public void ClSequenceCloseNty()
        {
            ClSequenceCloseNtyEvent?.Invoke();
        }

        public void ClChangeRaiseNumberOfAreaNty(ClChangeRaiseNumberOfAreaData data)
        {
            ClChangeRaiseNumberOfAreaNtyEvent?.Invoke(data);
        }

        public void ClGetEnhancementNty(ClGetEnhancementNtyData data)
        {
            ClGetEnhancementNtyEvent?.Invoke(data);
        }

        /// <summary>
        /// Method kind first, then payload, matching the event's parameter order.
        /// </summary>
        public void ClCamCtlJudgeImaegNty(ClCamCtlJudgeImaegNtyData.MethodType type, ClCamCtlJudgeImaegNtyData data)
        {
            ClCamCtlJudgeImaegNtyEvent?.Invoke(type, data);
        }

        /// <summary>
        /// The parameter is named res but is forwarded as a notice payload like the others.
        /// </summary>
        public void ClGetStatusNty(ClGetStatusNtyData res)
        {
            ClGetStatusNtyEvent?.Invoke(res);
        }

        public void ClPresetSuccessNty(ClPresetSuccessNtyData res)
        {
            ClPresetSuccessNtyEvent?.Invoke(res);
        }

        /// <summary>
        /// Named ClCamTextReqEvent rather than ending in Nty, yet it raises ClCamTextReqNtyEvent.
        /// </summary>
        public void ClCamTextReqEvent(ClCamTextReqNtyData res)
        {
            ClCamTextReqNtyEvent?.Invoke(res);
        }

        /// <summary>
        /// The tab id is passed through as a plain int with no range check here.
        /// </summary>
        public void ClSetSequenceTimerNty(int tabId)
        {
            ClSetSequenceTimerNtyEvent?.Invoke(tabId);
        }

        public void ClEndExclusionCtlEventNty()
        {
            ClEndExclusionCtlEventNtyEvent?.Invoke();
        }

        public void ClEndExclusionCtlGuiNty()
        {
            ClEndExclusionCtlGuiNtyEvent?.Invoke();
        }

        public void ClEndExclusionCtlExternalNty()
        {
            ClEndExclusionCtlExternalNtyEvent?.Invoke();
        }

        public bool ClCheckExclusionControlNty(ClCheckExclusionControlNtyData data)
        {
            // Copied to a local so the null check and the call use the same delegate even if
            // another thread unsubscribes in between.
            var handler = ClCheckExclusionControlNtyEvent;
            // With no subscriber the answer is false; an exception thrown by a handler propagates
            // out of this callback.
            return handler != null ? handler(data) : default(bool);
        }

        /// <summary>
        /// An exception from any subscriber stops the later subscribers of that event and
        /// propagates out of the callback.
        /// </summary>
        public void ClRegIndividualGroupNty(ClRegIndividualGroupNtyData data)
        {
            ClRegindividualGroupNtyEvent?.Invoke(data);
        }

        /// <summary>
        /// No queuing is added here, so notices reach subscribers in the order and on the threads
        /// WCF delivers them.
        /// </summary>
        public void ClVideoDisplaySwitchingNty(ClVideoDisplaySwitchingNtyData data)
        {
            ClVideoDisplaySwitchingNtyEvent?.Invoke(data);
        }
    }
}
