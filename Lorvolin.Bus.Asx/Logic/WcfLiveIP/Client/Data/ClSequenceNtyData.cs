/*
 * Argument of ClSequenceNty: a sequence number and a CallControls value, which the callback pairs
 * with a SequenceType.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClSequenceNtyData）
    /// </summary>
    [DataContract]
    public class ClSequenceNtyData
    {
        public enum SequenceType
        {
            /// <summary>
            /// START (0) and Start (2) are different members and are serialized by name, so the
            /// exact spelling matters.
            /// </summary>
            START,
            STOP,
            Start,
            StartStop,
        }

        [DataMember]
        public int SequenceSeq;

        [DataMember]
        public ConstantManager.CallControls callControl;
    }
}
