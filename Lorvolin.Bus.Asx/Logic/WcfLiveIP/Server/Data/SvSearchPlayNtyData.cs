/*
 * Identifies a camera by equipmentID, cameraID and cameraCH, and carries searchTime with separate
 * TimeZone and summertime integers plus two sd-prefixed integers. The nested SearchPlayType
 * numbers six names from 0 to 5 and adds two aliases.
 */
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
            /// <summary>
            /// GoToPlay is 1 and Normal is 2. The aliases below share these numbers, so a switch
            /// cannot list GoToPlay and GO_TO, or Normal and OneStroke, as separate cases.
            /// </summary>
            GoToPlay,
            Normal,
            PLAY_TIME,
            SEARCH_GODATE,
            SdSearchPlayDivision,
            /// <summary>運用クライアント(007)の呼び名: 画面全体の指定時刻再生(ライブ専用モニタの GoToPlay)</summary>
            GO_TO = GoToPlay,
            /// <summary>運用クライアント(007)の呼び名: 1カメラの再生(ライブ専用モニタの Normal)</summary>
            OneStroke = Normal,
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
