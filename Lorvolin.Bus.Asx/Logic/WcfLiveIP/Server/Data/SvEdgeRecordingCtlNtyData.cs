/*
 * Carries playback control values as integers plus one DateTime, playTime. TimeZone and summertime
 * travel as separate integers beside the DateTime rather than inside it.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvEdgeRecordingCtlNtyData）
    /// </summary>
    [DataContract]
    public class SvEdgeRecordingCtlNtyData
    {
        [DataMember]
        public int TimeZone;

        [DataMember]
        public int addSeconds;

        [DataMember]
        public int areaNo;

        [DataMember]
        public int ctrlType;

        [DataMember]
        public int directStep;

        [DataMember]
        public DateTime playTime;

        [DataMember]
        public int summertime;
    }
}
