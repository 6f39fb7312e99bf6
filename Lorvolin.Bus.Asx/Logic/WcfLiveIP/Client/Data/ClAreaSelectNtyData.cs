/*
 * Payload of the ClAreaSelectNty callback, holding a selected position, a monitor index, the
 * fish-eye crop, receive and decode values, and two flags.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClAreaSelectNtyData）
    /// </summary>
    [DataContract]
    public class ClAreaSelectNtyData
    {
        [DataMember]
        public int fishEyeCropNumber;

        [DataMember]
        public int fishEyeReceiveType;

        [DataMember]
        public int fishEyedDecodeType;

        [DataMember]
        public bool isForcedClickFunc;

        [DataMember]
        public int liveMonitorIPIdx;

        [DataMember]
        public bool selectMoveProcessing;

        /// <summary>
        /// The wire name is the field name as written, so renaming selectPositon here or in
        /// ClGetStatusNtyData breaks the peer.
        /// </summary>
        [DataMember]
        public int selectPositon;
    }
}
