using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClGroupChangeNtyData）
    /// </summary>
    [DataContract]
    public class ClGroupChangeNtyData
    {
        [DataMember]
        public int GroupNo;
    }
}
