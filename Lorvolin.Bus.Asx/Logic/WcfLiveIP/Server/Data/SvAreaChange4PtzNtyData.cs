using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAreaChange4PtzNtyData）
    /// </summary>
    [DataContract]
    public class SvAreaChange4PtzNtyData
    {
        [DataMember]
        public int areaMode;

        [DataMember]
        public int ptzNumber;

        [DataMember]
        public int selectArea;
    }
}
