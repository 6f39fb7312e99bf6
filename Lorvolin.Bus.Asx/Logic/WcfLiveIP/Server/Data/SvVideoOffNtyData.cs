/*
 * Pairs an int payload, val, with VideoOffType, which IServer.SvVideoOffNty takes as a separate
 * first argument rather than as a member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvVideoOffNtyData）
    /// </summary>
    [DataContract]
    public class SvVideoOffNtyData
    {
        public enum VideoOffType
        {
            All,
            Area,
            VideoOffAll,
            VideoOffSingle,
        }

        [DataMember]
        public int val;
    }
}
