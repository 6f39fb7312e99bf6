/*
 * Collects the constants and small enums that the other parts of ImageAreaUC compare against or
 * pass on. Fish-eye panorama limits are in radians, and the stream thresholds are ratios of
 * display area to cell area. Several groups feed one another: ReturnType, ReturnInfoFlagType and
 * CallbackKind supply values to CommonDefine, which also reads Constant.MessageType and
 * ReturnInfo.RetInformationKind, so renumbering one of those changes what CommonDefine publishes.
 * Several enums give only their first member a value, so inserting a member shifts every value
 * after it.
 */
using System;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像表示部UC：定数と区分値
    /// </summary>
    public partial class ImageAreaUC
    {
        /// <summary> 処理の目印のログレベル </summary>
        private const APLog.LogLevel POINT1 = APLog.LogLevel.Info;

        /// <summary> 度からラジアンへの係数 </summary>
        private const double DEGREE_TO_RAD = Math.PI / 180.0;

        /// <summary> パノラマの開始角度の範囲(ラジアン) </summary>
        private const double FISHEYE_PANORAMA_START_ANGLE_MIN = 0.0;
        /// <summary>
        /// The start angle covers one full turn: with DEGREE_TO_RAD, 360 degrees is 360 × π/180 =
        /// 2π, the upper end.
        /// </summary>
        private const double FISHEYE_PANORAMA_START_ANGLE_MAX = Math.PI * 2.0;

        /// <summary> ダブルパノラマの開始角度の上限(ラジアン) </summary>
        private const double FISHEYE_WPANORAMA_START_ANGLE_MAX = Math.PI;

        /// <summary> パノラマの上下位置の範囲(ラジアン) </summary>
        private const double FISHEYE_PANORAMA_UPDOWN_MIN = -Math.PI / 2.0;
        /// <summary>
        /// The up-down limit is ±π/2, which is ±90 degrees.
        /// </summary>
        private const double FISHEYE_PANORAMA_UPDOWN_MAX = Math.PI / 2.0;

        /// <summary> ダブルパノラマの上下位置の範囲(ラジアン) </summary>
        private const double FISHEYE_WPANORAMA_UPDOWN_MIN = -Math.PI / 2.0;
        /// <summary>
        /// The same ±π/2 range as the single panorama; the double panorama differs only in its
        /// start-angle limit of π.
        /// </summary>
        private const double FISHEYE_WPANORAMA_UPDOWN_MAX = Math.PI / 2.0;

        /// <summary> 4ストリームのカメラのストリーム選択のしきい値(画像表示部に対するエリアの広さの逆数) </summary>
        private const double AUTO_THRESHOLD_4STREAM_1 = 1.0;
        /// <summary>
        /// Each value is the display area divided by a cell area: a full-screen cell gives 1, a
        /// quarter of a 2×2 split 4, a 3×3 cell 9 and a 4×4 cell 16.
        /// </summary>
        private const double AUTO_THRESHOLD_4STREAM_2 = 4.0;
        private const double AUTO_THRESHOLD_4STREAM_3 = 9.0;
        private const double AUTO_THRESHOLD_4STREAM_4 = 16.0;

        /// <summary> 2ストリームのカメラのストリーム選択のしきい値 </summary>
        private const double AUTO_THRESHOLD_2STREAM_1 = 1.0;
        /// <summary>
        /// Two-stream cameras have only the first two steps, 1 and 4.
        /// </summary>
        private const double AUTO_THRESHOLD_2STREAM_2 = 4.0;

        /// <summary> モニタの種類(映像コントロールの Monitor) </summary>
        private enum MonitorType
        {
            ASR500_MONITOR = 0,
            /// <summary>
            /// Numbered on from 0, so ASR501 to ASR504 take 1 to 4.
            /// </summary>
            ASR501_MONITOR,
            ASR502_MONITOR,
            ASR503_MONITOR,
            ASR504_MONITOR,
        }

        /// <summary> スムージングビュー </summary>
        private enum SmoothViewType
        {
            OFF = 0,
            NORMAL = 1,
        }

        /// <summary> 検知枠の表示 </summary>
        private static class FrameValid
        {
            public const int None = 0;
        }

        /// <summary> 表書きの優先順位(表書きの識別番号) </summary>
        private enum TitlePriorityType
        {
            /// <summary>
            /// The identifiers are not consecutive; 1 and 10 are the values used.
            /// </summary>
            CameraTitle = 1,
            PcMor = 10,
        }

        /// <summary> PC-MOR初回学習のモード </summary>
        private enum MorLearnMode
        {
            Manual = 0,
            Auto = 1,
            Continue = 2,
        }

        /// <summary> PC-MORの学習状態 </summary>
        private enum PCMORLearningStatus
        {
            PROC_NONE = 0,
            /// <summary>
            /// Numbered on from 0: PROC_LEARNING is 1 and PROC_DETECTING 2.
            /// </summary>
            PROC_LEARNING,
            PROC_DETECTING,
        }

        /// <summary> SD録画の状態 </summary>
        private enum RecordingState
        {
            Stop = 0,
            /// <summary>
            /// Numbered on from 0: Pre 1, Rec 2, RecNomal 3, Stop2 4.
            /// </summary>
            Pre,
            Rec,
            RecNomal,
            Stop2,
        }

        /// <summary> 映像補正(VMR)の有効 </summary>
        private enum VmrEnableDef
        {
            Invalid = 0,
            Evmenu = 1,
            ZoomFocusAdjust = 2,
        }

        /// <summary> 運用クライアントへ返す結果の種類(ReturnInfo.Type) </summary>
        private enum ReturnType
        {
            StreamStateRtn = 20,
            /// <summary>
            /// Numbered on from 20: VoiceClarity 21, NoiseReduction 22, MicVolume 23,
            /// ExtractionAudio1 24, ExtractionAudio2 25; CommonDefine publishes these values, so
            /// inserting a member here changes them.
            /// </summary>
            VoiceClarity,
            NoiseReduction,
            MicVolume,
            ExtractionAudio1,
            ExtractionAudio2,
        }

        /// <summary> ドラッグ＆ドロップの結果(ReturnInfo.Type) </summary>
        private enum ReturnInfoFlagType
        {
            PositionSwapMove = 30,
            /// <summary>
            /// Takes 31 and is published as MODULE_DND_RET_STATUS_DROP.
            /// </summary>
            PositionSwapShallowCopy,
        }

        /// <summary> 表示データの更新(ReturnInfo.Type) </summary>
        private enum ReturnID
        {
            UpdateDisplayData = 40,
        }

        /// <summary> コネクションの状態 </summary>
        private enum State
        {
            Initialized = 0,
        }

        /// <summary> 再生の操作 </summary>
        private enum ControlType
        {
            STOP = 0,
            /// <summary>
            /// Numbered on from 0: PLAY 1 through BACKJUMP 7.
            /// </summary>
            PLAY,
            PAUSE,
            FORWARD,
            FRAME,
            CUSTOMFRAME,
            JUMP,
            BACKJUMP,
        }

        /// <summary> カメラの再生状態 </summary>
        private enum CameraPlayStatus
        {
            Stop = 0,
            Play,
        }

        /// <summary> カメラの再生速度 </summary>
        private enum CameraPlaySpeed
        {
            PlaySpeed1 = 1,
        }

        /// <summary> カメラの番号 </summary>
        private enum CameraNo
        {
            No0 = 0,
        }

        /// <summary> カメラIDの値 </summary>
        private enum CameraId
        {
            Zero = 0,
        }

        /// <summary> 機器の情報 </summary>
        private static class EquipData
        {
            /// <summary> 機器の種類 </summary>
            public enum EquipTypeEnum
            {
                /// <summary>
                /// -1 stands for no equipment type.
                /// </summary>
                EQUIPTYPE_NOTHING = -1,
            }
        }

        /// <summary> 製品(ConstantManager.Lineup と比べる値) </summary>
        private static class ASM
        {
            /// <summary>
            /// Typed constants, so they compare with ConstantManager.LineupValue without a cast.
            /// </summary>
            public const ConstantManager.LineupValue ASM300 = ConstantManager.LineupValue.ASM300;
            public const ConstantManager.LineupValue ASM290 = ConstantManager.LineupValue.ASM290;
        }

        /// <summary> 製品(ConstantManager.Lineup の値) </summary>
        private enum LINEUP
        {
            /// <summary>
            /// ASM20 carries the same underlying value as ASM290.
            /// </summary>
            ASM20 = ConstantManager.LineupValue.ASM290,
        }

        /// <summary> ASDB呼び出しの結果 </summary>
        private static class ASyncResult
        {
            /// <summary>
            /// The same 0 success value as ConstantCommon.Success and the == 0 checks on wrapper
            /// results.
            /// </summary>
            public const int SUCCESS = 0;
        }

        /// <summary> 共通の定義 </summary>
        public static class CommonDefine
        {
            /// <summary> 追加オプション </summary>
            public enum ADD_OPTION
            {
                OPTION_OFF = 0,
                OPTION_ON = 1,
            }

            /// <summary> 運用クライアントへ返す結果の種類(ReturnInfo.Type)の運用クライアントでの名前 </summary>
            public const int MODULE_ENHANCE_RET_STATUS_ENHANCE = Constant.MessageType.EV_VIDEO_NOT_ENOUGH_PERFORMANCE;
            /// <summary>
            /// Constant here resolves to the nested Constant class of ImageAreaUC, so the ENHANCE
            /// and MASK codes are 1 and 3.
            /// </summary>
            public const int MODULE_MASK_RET_STATUS_MASK = Constant.MessageType.MASK_VIDEO_NOT_ENOUGH_PERFORMANCE;
            public const int MODULE_EXTRACTIONAUDIO_RET_STATUS_LIVE = 2;
            public const int MODULE_CROPPING_RET_RECT_MODE = 8;
            public const int MODULE_ACTIVEXSTATE_RET_STATUS_PCMOR = 9;
            public const int MODULE_LBTNDOUBLECLICK_RET_POSITION = SD_REC_ON_STATE_FLAG;
            public const int MODULE_RELEASE_SELECTFRAMEMOVEMODE = 18;
            /// <summary>
            /// These five are ReturnType casts, giving 21 to 25.
            /// </summary>
            public const int MODULE_VOICECLEAR_RET_STATUS_VOICECLEAR = (int)ReturnType.VoiceClarity;
            public const int MODULE_NOISEREDUCTION_RET_STATUS_NOISEREDUCTION = (int)ReturnType.NoiseReduction;
            public const int MODULE_VOLUME_RET_VOLUME_VALUE = (int)ReturnType.MicVolume;
            public const int MODULE_2POINTEXTRACTIONAUDIO_RET_STATUS_LIVE_1 = (int)ReturnType.ExtractionAudio1;
            public const int MODULE_2POINTEXTRACTIONAUDIO_RET_STATUS_LIVE_2 = (int)ReturnType.ExtractionAudio2;
            /// <summary>
            /// These two are 30 and 31 from ReturnInfoFlagType.
            /// </summary>
            public const int MODULE_DND_RET_STATUS_SWAP = (int)ReturnInfoFlagType.PositionSwapMove;
            public const int MODULE_DND_RET_STATUS_DROP = (int)ReturnInfoFlagType.PositionSwapShallowCopy;
            /// <summary>
            /// This is 50, taken from CallbackKind.
            /// </summary>
            public const int MODULE_CROPPING_RET_STATUS_CROPPING = (int)CallbackKind.OPERATION_SETTING_SELECT_SINGLE_VIEW;
            /// <summary>
            /// Both follow the numbering of ReturnInfo.RetInformationKind, so they change whenever
            /// that enum does.
            /// </summary>
            public const int MODULE_CLEARAREA_RET_CLEARAREA_CHENGE = (int)Logic.Equipments.ReturnInfo.RetInformationKind.MainAP_ExecPCMOR_Run;
            public const int MODULE_ISIF_RET_FISHEYEMODE = (int)Logic.Equipments.ReturnInfo.RetInformationKind.MainAP_ExecFishEyeConfirm;

            /// <summary> 画像表示部から送らない種類 </summary>
            public const int MODULE_ERRTOUCHPANEL_RET_STATUS_TOUCHPANEL = 103;
            /// <summary>
            /// Together with 103 this sits above the other literal codes here.
            /// </summary>
            public const int MODULE_CROPPING_RET_CHANGE_CROPPING_TYPE = 104;
        }

        /// <summary> 運用クライアントの処理の種類 </summary>
        private enum CallbackKind
        {
            /// <summary>
            /// Supplies 50 to MODULE_CROPPING_RET_STATUS_CROPPING.
            /// </summary>
            OPERATION_SETTING_SELECT_SINGLE_VIEW = 50,
        }

        /// <summary> 画像の表示方法 </summary>
        private static class ImageDisplay
        {
            public enum MethodEnum
            {
                VideoImageFit = 0,
                VideoImageAspect = 1,
                VideoImageWhole = 2,
            }
        }

        /// <summary> 再生ストリームのモード </summary>
        private enum PlayStreamMode
        {
            /// <summary>
            /// Starts at 1, so 0 is not a member of this enum.
            /// </summary>
            Single = 1,
            Multi = 2,
        }

        /// <summary> 共通の定数 </summary>
        private static class Constant
        {
            /// <summary> 運用クライアントへ返す結果の種類(ReturnInfo.Type) </summary>
            public static class MessageType
            {
                /// <summary>
                /// These two feed CommonDefine's ENHANCE and MASK codes.
                /// </summary>
                public const int EV_VIDEO_NOT_ENOUGH_PERFORMANCE = 1;
                public const int MASK_VIDEO_NOT_ENOUGH_PERFORMANCE = 3;
            }

            /// <summary> 表書きの識別番号 </summary>
            public enum CameraTextType
            {
                CameraTextType_SomeText = 20,
            }

            /// <summary> 可視性向上の選択 </summary>
            public enum VEnhancementSelectMode
            {
                VEnhancementSelectMode_None = 0,
            }

            /// <summary> 映像補正(VMR)のモード </summary>
            public enum VMRenableMode
            {
                VMRenableMode_3DNR = 3,
            }
        }

        /// <summary> 共通の結果 </summary>
        private static class ConstantCommon
        {
            public const int Success = 0;
        }

        /// <summary> 顔枠の表示 </summary>
        private static class ConstantFaceFrame
        {
            public const int FaceFrameValidNotValid = 0;
        }

        /// <summary> 人物追跡の表示 </summary>
        private static class ConstantPersonTrack
        {
            public const int TapExpansionDisplay = 1;
        }

        /// <summary> 検知(AVMD)の表示とイベント </summary>
        private static class ConstantAVMD
        {
            /// <summary>
            /// Both display flags use 0 for not shown.
            /// </summary>
            public const int AvmdFrameValidNotValid = 0;
            public const int TraceLineValidNotValid = 0;
            /// <summary>
            /// Event codes run from 1 to 9 with no gaps or repeats, so each event kind has its own
            /// value.
            /// </summary>
            public const int AVMD_EVENT_AREA_SET = 1;
            public const int AVMD_EVENT_MASK_ARER = 2;
            public const int AVMD_EVENT_TRACE_LINE = 3;
            public const int AVMD_EVENT_AI_ALARM_HUMAN = 4;
            public const int AVMD_EVENT_AI_ALARM_VEHICLE = 5;
            public const int AVMD_EVENT_AI_ALARM_BICYCLE = 6;
            public const int AVMD_EVENT_AI_ALARM_NOT_DEFINED = 7;
            public const int AVMD_EVENT_AI_GHOST_DETECTION = 8;
            public const int AVMD_EVENT_AI_SAFETY_MONITORING = 9;
        }
    }
}
