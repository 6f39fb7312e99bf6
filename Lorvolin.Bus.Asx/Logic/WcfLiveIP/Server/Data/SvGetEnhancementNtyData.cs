using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvGetEnhancementNtyData）
    /// </summary>
    [DataContract]
    public class SvGetEnhancementNtyData
    {
        [DataMember]
        public int areaMode;

        [DataMember]
        public bool enable;

        [DataMember]
        public int selectArea;
    }
}
