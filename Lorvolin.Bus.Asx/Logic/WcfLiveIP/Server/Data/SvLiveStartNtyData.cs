using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvLiveStartNtyData）
    /// </summary>
    [DataContract]
    public class SvLiveStartNtyData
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
        public int areaMode;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public int selectArea;
    }
}
