using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSetStartSequenceNtyData）
    /// </summary>
    [DataContract]
    public class SvSetStartSequenceNtyData
    {
        [DataMember]
        public int sequenceId;
    }
}
