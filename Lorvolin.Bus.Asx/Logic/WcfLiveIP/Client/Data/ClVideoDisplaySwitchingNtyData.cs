using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClVideoDisplaySwitchingNtyData）
    /// </summary>
    [DataContract]
    public class ClVideoDisplaySwitchingNtyData
    {
        [DataMember]
        public int CameraID;

        [DataMember]
        public int EquipmentID;
    }
}
