/*
 * Carries a native-sized integer, IParam, and nests CommandType. CommandType has twenty-one
 * distinct values, HDDFastPlay at 0 through SmoothingStop at 20, followed by alias names that
 * reuse those values and add none. No field has the CommandType type.
 */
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
            RetentionStblStop,
            SdPlayModeNormalControl,
            SendCommandMode,
            SmoothingStop,
            // 運用クライアントの呼び名(同じ操作の HDD* と同じ値)
            Play = HDDPlayStart,
            /// <summary>
            /// Stop, CMD_ASI_INPUT_STOP and LIVE_START all equal HDDPlayStop (13), so code given
            /// the number 13 cannot tell which name was meant. A switch also cannot list any two of
            /// them as separate cases.
            /// </summary>
            Stop = HDDPlayStop,
            CMD_ASI_INPUT_STOP = HDDPlayStop,
            LIVE_START = HDDPlayStop,
            TemporaryStop = HDDPause,
            Skip = HDDPlaySkip,
            ReverseSkip = HDDSkipReverse,
            ReversePlay = HDDPlayReverse,
            Jump = HDDJumpInterval,
            ReverseJump = HDDJumpReverseInterval,
            SceneSending = HDDFramePlay,
            ReverseSceneSending = HDDFrameReverse,
            SpeedUp = HDDPlayIntervalPlus,
            SpeedDown = HDDPlayIntervalMinus,
            HighSpeedPlay = HDDFastPlay,
            ReverseHighSpeedPlay = HDDFastReverse,
            LastVideo = HDDGoToLast,
            StartRecording = HDDRecordingStart,
            RecordingStart = HDDRecordingStart,
            EndRecording = HDDRecordingStop,
            RecordingStop = HDDRecordingStop,
        }

        [DataMember]
        public IntPtr IParam;
    }
}
