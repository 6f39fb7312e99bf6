/*
 * Payload of ClDownloadNty: the equipment, camera ID and channel, a play state, a time with its
 * summertime flag and zone, and the download kind.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClDownloadNtyData）
    /// </summary>
    [DataContract]
    public class ClDownloadNtyData
    {
        public enum DownloadType
        {
            /// <summary>
            /// normal is 0, so an unset downloadType reads as normal; the alias ClDownloadNty below
            /// has the same value and compares equal to it.
            /// </summary>
            normal,
            quickly,
            // 運用クライアントの呼び名(通常ダウンロード)
            ClDownloadNty = normal,
        }

        [DataMember]
        public int cameraCH;

        [DataMember]
        public int cameraID;

        [DataMember]
        public ClDownloadNtyData.DownloadType downloadType;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public int playState;

        [DataMember]
        public DateTime selectAreaTime;

        [DataMember]
        public bool summertime;

        [DataMember]
        public int timeZone;
    }
}
