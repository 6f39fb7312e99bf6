using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSearchPlayNtyData）
    /// </summary>
    [DataContract]
    public class SvSearchPlayNtyData
    {
        public enum SearchPlayType
        {
            AppointmentReception,
            GO_TO,
            GoToPlay,
            Normal,
            OneStroke,
            PLAY_TIME,
            SEARCH_GODATE,
            SdSearchPlayDivision,
        }

        [DataMember]
        public int TimeZone;

        [DataMember]
        public int cameraCH;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public int sdSearchStatus;

        [DataMember]
        public int sdSteramType;

        [DataMember]
        public DateTime searchTime;

        [DataMember]
        public int summertime;
    }
}
