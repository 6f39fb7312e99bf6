/*
 * Holds a single integer, val, the class's only serialized member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvPlayContinueEndNtyData）
    /// </summary>
    [DataContract]
    public class SvPlayContinueEndNtyData
    {
        [DataMember]
        public int val;
    }
}
