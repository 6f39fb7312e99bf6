using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSelectFrameModeChangeNtyData）
    /// </summary>
    [DataContract]
    public class SvSelectFrameModeChangeNtyData
    {
        [DataMember]
        public int areaMode;

        [DataMember]
        public bool isClickEvent;

        [DataMember]
        public bool move;

        [DataMember]
        public int selectArea;
    }
}
