/*
 * Sends one integer, groupSeq, as its only member, without a BaseData base.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvGroupChangeNtyData）
    /// </summary>
    [DataContract]
    public class SvGroupChangeNtyData
    {
        [DataMember]
        public int groupSeq;
    }
}
