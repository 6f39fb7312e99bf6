/*
 * Sends one integer, SequenceSeq, and nests SequenceType, in which SEQUENCE (2) and Sequence (3)
 * are separate members whose names differ only in case.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSequenceNtyData）
    /// </summary>
    [DataContract]
    public class SvSequenceNtyData
    {
        public enum SequenceType
        {
            Invoke,
            Restart,
            SEQUENCE,
            Sequence,
            Start,
            Stop,
        }

        [DataMember]
        public int SequenceSeq;
    }
}
