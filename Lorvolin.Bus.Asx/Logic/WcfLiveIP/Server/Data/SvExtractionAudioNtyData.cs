/*
 * Sends only the string settingMode. The nested AudioType enum is declared here, but no field of
 * this class has that type, so this class never serializes it.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvExtractionAudioNtyData）
    /// </summary>
    [DataContract]
    public class SvExtractionAudioNtyData
    {
        public enum AudioType
        {
            ASM_SRV_AUDIO_TYPE_EXTRACTION_AMOUNT,
            ASM_SRV_AUDIO_TYPE_EXTRACTION_CAMERA_CH,
            ASM_SRV_AUDIO_TYPE_EXTRACTION_END,
            ASM_SRV_AUDIO_TYPE_EX_MAIN,
            AUDIO_CLEAR,
            AUDIO_NONE,
            AUDIO_SEQUENCE,
            AUDIO_STOP,
            AllOff,
            AudioOff,
            AudioTypeNa,
            CAMERA,
            CHECK_AND_STOP_AUDIO,
            CIRCLE,
            CamToneStartStop,
            FULLSCREEN,
            FinishRecKeepAudioOut,
            GROUP,
            GroupID,
            InitializeStatus,
            LastReception,
            ListUp,
            ListUpForProtocol,
            Live,
            LiveIP,
            MicOnOff,
            MuteAll,
            MuteLR_L,
            MuteLR_R,
            /// <summary>
            /// NR (29) and NoiceReduction (30) are distinct values, as are Stop (42) and AUDIO_STOP
            /// (7), so a check against one name never matches the other.
            /// </summary>
            NR,
            NoiceReduction,
            OFF,
            OPERATION_SEQUENCE,
            PERSPECTIVE,
            Primary,
            SearchPlay,
            SelectAllow,
            SetExtendedFunction,
            Single,
            SpVolume,
            Speed,
            StateGet,
            Stop,
            TranStartStop,
            audio_no,
            mic,
            sound,
            /// <summary>
            /// EquipmentMonitorStatus is last, with value 47, after 47 members numbered 0 to 46.
            /// Inserting a member anywhere above it shifts its number along with every member below
            /// the insertion point.
            /// </summary>
            EquipmentMonitorStatus,
        }

        [DataMember]
        public string settingMode;
    }
}
