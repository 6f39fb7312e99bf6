/*
 * Carries a native-sized IParam, a cameraId, a boolean pcMorFlag and the txt-prefixed integers
 * txtPosition and txtType. The nested MorPcType lists twelve names from Default at 0 to
 * TextDisplay at 11; MorPc (3) and PcMor (6) are separate values.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvMorPcNtyData）
    /// </summary>
    [DataContract]
    public class SvMorPcNtyData
    {
        public enum MorPcType
        {
            Default,
            FiSheyePron,
            FishEyeAutoDetection,
            MorPc,
            MorPcInfo,
            PCMORLearnInitialization,
            PcMor,
            PcMorPtzStop,
            ResetParameter,
            SetTouchPanelId,
            StudyText,
            TextDisplay,
        }

        [DataMember]
        public IntPtr IParam;

        [DataMember]
        public int cameraId;

        [DataMember]
        public bool pcMorFlag;

        [DataMember]
        public int txtPosition;

        [DataMember]
        public int txtType;
    }
}
