using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSetStartGroupNtyData）
    /// </summary>
    [DataContract]
    public class SvSetStartGroupNtyData
    {
        [DataMember]
        public int groupId;
    }
}
