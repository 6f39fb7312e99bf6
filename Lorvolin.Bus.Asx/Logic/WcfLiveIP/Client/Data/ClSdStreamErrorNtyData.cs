/*
 * Details of an SD stream error for ClSdStreamErrorNty; its fields mirror ClNetworkErrorNtyData,
 * and SdStreamErrType travels as a separate second argument.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClSdStreamErrorNtyData）
    /// </summary>
    [DataContract]
    public class ClSdStreamErrorNtyData
    {
        public enum SdStreamErrType
        {
            Ctrl,
            Normal,
            PlayerNo12,
            View,
        }

        [DataMember]
        public int appExeState;

        [DataMember]
        public int cameraId;

        /// <summary>
        /// Unlike the other error payloads this is long, so copying it into their int equipmentID
        /// needs an explicit cast.
        /// </summary>
        [DataMember]
        public long equipmentID;

        [DataMember]
        public string messageID;

        [DataMember]
        public int networkErrorInfo;

        [DataMember]
        public DateTime occurTime;

        [DataMember]
        public bool summertime;

        [DataMember]
        public int timeZone;
    }
}
