/*
 * Adds a cu flag to BaseData's area members; the nested MoveType is declared here but is not a
 * member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamAutoMoveNtyData）
    /// </summary>
    [DataContract]
    public class SvCamAutoMoveNtyData : BaseData
    {
        public enum MoveType
        {
            FOCUS,
            IRIS,
            NONE,
            // オート動作（CU950Control の dir 0～7 の順）と終了
            AUTO_TRACE,
            /// <summary>
            /// AUTO_TRACE is 3 and AUTO_PATROL4 is 10, so a member's place in that order is its
            /// value minus 3 (AUTO_PAN 4 gives 1); AUTO_END is 11.
            /// </summary>
            AUTO_PAN,
            PRESET_SEQUENCE,
            AUTO_SORT,
            AUTO_PATROL1,
            AUTO_PATROL2,
            AUTO_PATROL3,
            AUTO_PATROL4,
            AUTO_END,
        }

        [DataMember]
        public bool cu;
    }
}
