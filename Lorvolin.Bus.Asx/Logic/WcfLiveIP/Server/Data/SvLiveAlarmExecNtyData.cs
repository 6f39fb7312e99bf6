/*
 * Carries a message string with four integers: areaMode, cameraID, dispScrNo and equipmentID. It
 * does not derive from BaseData, so nothing else is sent.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvLiveAlarmExecNtyData）
    /// </summary>
    [DataContract]
    public class SvLiveAlarmExecNtyData
    {
        [DataMember]
        public int areaMode;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int dispScrNo;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public string message;
    }
}
