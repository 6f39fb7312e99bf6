/*
 * Carries a single boolean, statusIndication, which is false unless set.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSequenceStateNtyData）
    /// </summary>
    [DataContract]
    public class SvSequenceStateNtyData
    {
        [DataMember]
        public bool statusIndication;
    }
}
