/*
 * Declares the operations the server side invokes on the client, each taking one payload class
 * from this namespace, sometimes with a nested enum beside it, or no argument at all. No operation
 * sets IsOneWay, so every call is request-reply and the caller waits until the client's handler
 * returns; ClCheckExclusionControlNty also brings back a bool. Operation names default to the
 * method names, so a rename or a change of parameters must be made on both ends.
 */
using System.ServiceModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client
{
    /// <summary>
    /// IServerのコールバック契約（ライブ専用モニタ → 運用クライアントへの通知）
    /// </summary>
    public interface IClient
    {
        [OperationContract]
        void ClAVMDFrameVisibleNty(ClAVMDFrameVisibleNtyData data);

        [OperationContract]
        void ClAlarmResetNty();

        [OperationContract]
        void ClVideoOffNty();

        [OperationContract]
        void ClLiveCloseNty();

        [OperationContract]
        void ClFullScreenNty(ClFullScreenNtyData data);

        [OperationContract]
        void ClGroupChangeNty(ClGroupChangeNtyData data);

        /// <summary>
        /// Enum arguments such as type are serialized by member name, so both ends need identical
        /// enum members.
        /// </summary>
        [OperationContract]
        void ClSequenceNty(ClSequenceNtyData data, ClSequenceNtyData.SequenceType type);

        [OperationContract]
        void ClMoniVisibleNty(ClMoniVisibleNtyData data, ClMoniVisibleNtyData.VisibleType type);

        [OperationContract]
        void ClNetworkErrorNty(ClNetworkErrorNtyData data, ClNetworkErrorNtyData.NetworkErrorType type);

        [OperationContract]
        void ClHardwareErrorNty(ClHardwareErrorNtyData data, ClHardwareErrorNtyData.HardwareErrorType type);

        [OperationContract]
        void ClForcusCamExistChkNty(ClForcusCamExistChkNtyData data);

        [OperationContract]
        void ClFlgDownloadNty();

        [OperationContract]
        void ClJudgeContinueNty(ClJudgeContinueNtyData data);

        [OperationContract]
        void ClPopupNty(ClPopupNtyData data);

        [OperationContract]
        void ClFormEnableSetNty(ClFormEnableSetNtyData data);

        [OperationContract]
        void ClFaceTrackStartNty();

        [OperationContract]
        void ClMainExitNty();

        [OperationContract]
        void ClCroppingAreaClickNty();

        [OperationContract]
        void ClJudgeCroppingModeNty(ClJudgeCroppingModeNtyData data);

        [OperationContract]
        void ClPcMorModeNty(ClPcMorModeNtyData data);

        [OperationContract]
        void ClDistortionCorrectionNty(ClDistortionCorrectionNtyData data);

        [OperationContract]
        void ClMorRectEditPrevAreaModeNty();

        [OperationContract]
        void ClStateChangeNty(ClStateChangeNtyData data);

        [OperationContract]
        void ClDownloadNty(ClDownloadNtyData data);

        [OperationContract]
        void ClAreaSelectNty(ClAreaSelectNtyData data);

        [OperationContract]
        void ClAreaClearNty();

        [OperationContract]
        void ClSdStreamErrorNty(ClSdStreamErrorNtyData data, ClSdStreamErrorNtyData.SdStreamErrType type);

        [OperationContract]
        void ClSequenceCloseNty();

        [OperationContract]
        void ClChangeRaiseNumberOfAreaNty(ClChangeRaiseNumberOfAreaData data);

        [OperationContract]
        void ClGetEnhancementNty(ClGetEnhancementNtyData data);

        /// <summary>
        /// Here the enum comes first and the data second, the reverse of the other paired
        /// callbacks.
        /// </summary>
        [OperationContract]
        void ClCamCtlJudgeImaegNty(ClCamCtlJudgeImaegNtyData.MethodType type, ClCamCtlJudgeImaegNtyData data);

        [OperationContract]
        void ClGetStatusNty(ClGetStatusNtyData res);

        [OperationContract]
        void ClPresetSuccessNty(ClPresetSuccessNtyData res);

        [OperationContract]
        void ClCamTextReqEvent(ClCamTextReqNtyData res);

        /// <summary>
        /// Takes a bare tab ID instead of a payload class.
        /// </summary>
        [OperationContract]
        void ClSetSequenceTimerNty(int tabId);

        [OperationContract]
        void ClEndExclusionCtlEventNty();

        [OperationContract]
        void ClEndExclusionCtlGuiNty();

        [OperationContract]
        void ClEndExclusionCtlExternalNty();

        /// <summary>
        /// A fault or timeout on the client side reaches the caller as an exception, not as a false
        /// result.
        /// </summary>
        [OperationContract]
        bool ClCheckExclusionControlNty(ClCheckExclusionControlNtyData data);

        [OperationContract]
        void ClRegIndividualGroupNty(ClRegIndividualGroupNtyData data);

        [OperationContract]
        void ClVideoDisplaySwitchingNty(ClVideoDisplaySwitchingNtyData data);
    }
}
