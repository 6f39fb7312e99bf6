/*
 * Identifies a camera by equipment id, camera id and channel, and adds the sd-prefixed integers
 * and a searchTime. Time zone and summertime are separate integer members. An unset searchTime is
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvEdgeRecordingNtyData）
    /// </summary>
    [DataContract]
    public class SvEdgeRecordingNtyData
    {
        [DataMember]
        public int TimeZone;

        [DataMember]
        public int cameraCH;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public int sdDstType;

        [DataMember]
        public int sdSearchStatus;

        [DataMember]
        public int sdStream;

        [DataMember]
        public DateTime searchTime;

        [DataMember]
        public int summertime;
    }
}
