/*
 * Adds no members to BaseData and nests SdRecordingType. RecordingStart (0) and SD_Recording_Start
 * (2) are distinct values, as are RecordingStop (1) and SD_Recording_Stop (3).
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSdRecordingCtlNtyData）
    /// </summary>
    [DataContract]
    public class SvSdRecordingCtlNtyData : BaseData
    {
        public enum SdRecordingType
        {
            RecordingStart,
            RecordingStop,
            SD_Recording_Start,
            SD_Recording_Stop,
        }

    }
}
