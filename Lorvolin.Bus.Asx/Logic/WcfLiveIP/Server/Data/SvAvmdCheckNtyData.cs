/*
 * Carries one integer, val, beside a nested AvmdType that is not itself a member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAvmdCheckNtyData）
    /// </summary>
    [DataContract]
    public class SvAvmdCheckNtyData
    {
        public enum AvmdType
        {
            ASM_SRV_AVMD_FREM_TYPE,
            AvmdFrame,
            /// <summary>
            /// FRAME, frame, TRACELINE, TraceLine and traceline are separate members with different
            /// values, so a match needs the exact spelling.
            /// </summary>
            FRAME,
            LINE_AVMD_FRAME_TYPE,
            TRACELINE,
            TraceLine,
            frame,
            traceline,
        }

        [DataMember]
        public int val;
    }
}
