/*
 * Carries one integer, val, and nests MoniCheckType, seventeen names numbered 0 to 16 in
 * declaration order.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvMoniCheckNtyData）
    /// </summary>
    [DataContract]
    public class SvMoniCheckNtyData
    {
        public enum MoniCheckType
        {
            ASM_SRV_ANALYSIS_AVMDFRAME_TYPE,
            ASM_SRV_ANALYSIS_AVMDTRACER_TYPE,
            ASM_SRV_ANALYSIS_CAMERAINFO_TYPE,
            ASM_SRV_ANALYSIS_FRAME_TYPE,
            ASM_SRV_ANALYSIS_GROUPINFO_TYPE,
            /// <summary>
            /// AVMDFRAME (5) and AvmdFrame (8) are different values despite the matching letters,
            /// as are AVMDTRACELINE (6), AvmdTrace (9) and Trace (16).
            /// </summary>
            AVMDFRAME,
            AVMDTRACELINE,
            Avmd,
            AvmdFrame,
            AvmdTrace,
            Camera,
            CameraInformationBar,
            Face,
            FaceFrame,
            Group,
            GroupInformationBar,
            Trace,
        }

        [DataMember]
        public int val;
    }
}
