/*
 * Extends BaseData with an alarmMessage string, cameraID and equipmentID. It nests LiveType, whose
 * six members run from AlarmLive at 0 to liveStart at 5.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvLiveStartNtyData）
    /// </summary>
    [DataContract]
    public class SvLiveStartNtyData : BaseData
    {
        public enum LiveType
        {
            AlarmLive,
            CHANGE,
            COMMON,
            NORMAL,
            SELECT,
            liveStart,
        }

        [DataMember]
        public string alarmMessage;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;
    }
}
