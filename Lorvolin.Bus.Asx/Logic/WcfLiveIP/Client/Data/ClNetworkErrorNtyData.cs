/*
 * Details of a network error for ClNetworkErrorNty, with the same ID, message and time fields as
 * the hardware error payload but appExeState and networkErrorInfo in place of the camera
 * connection state.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClNetworkErrorNtyData）
    /// </summary>
    [DataContract]
    public class ClNetworkErrorNtyData
    {
        /// <summary>
        /// Passed as the separate second argument of ClNetworkErrorNty, not as a member.
        /// </summary>
        public enum NetworkErrorType
        {
            AskBroad,
            AskLicense,
        }

        [DataMember]
        public int appExeState;

        [DataMember]
        public int cameraId;

        [DataMember]
        public int equipmentID;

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
