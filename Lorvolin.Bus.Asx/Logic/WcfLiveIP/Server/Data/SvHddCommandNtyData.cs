using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvHddCommandNtyData）
    /// </summary>
    [DataContract]
    public class SvHddCommandNtyData
    {
        public enum CommandType
        {
            CMD_ASI_INPUT_STOP,
            EndRecording,
            HDDFastPlay,
            HDDFastReverse,
            HDDFramePlay,
            HDDFrameReverse,
            HDDGoToLast,
            HDDJumpInterval,
            HDDJumpReverseInterval,
            HDDPause,
            HDDPlayIntervalMinus,
            HDDPlayIntervalPlus,
            HDDPlayReverse,
            HDDPlaySkip,
            HDDPlayStart,
            HDDPlayStop,
            HDDRecordingStart,
            HDDRecordingStop,
            HDDSkipReverse,
            HighSpeedPlay,
            Jump,
            LIVE_START,
            LastVideo,
            Play,
            RecordingStart,
            RecordingStop,
            RetentionStblStop,
            ReverseHighSpeedPlay,
            ReverseJump,
            ReversePlay,
            ReverseSceneSending,
            ReverseSkip,
            SceneSending,
            SdPlayModeNormalControl,
            SendCommandMode,
            Skip,
            SmoothingStop,
            SpeedDown,
            SpeedUp,
            StartRecording,
            Stop,
            TemporaryStop,
        }

        [DataMember]
        public IntPtr IParam;
    }
}
