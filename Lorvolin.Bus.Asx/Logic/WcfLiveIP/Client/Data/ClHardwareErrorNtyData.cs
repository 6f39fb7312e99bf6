/*
 * Details of a hardware error for ClHardwareErrorNty: equipment and camera IDs, a camera
 * connection state, a message ID, and the time it occurred with summertime and zone data.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClHardwareErrorNtyData）
    /// </summary>
    [DataContract]
    public class ClHardwareErrorNtyData
    {
        /// <summary>
        /// Not a member of the contract; ClHardwareErrorNty passes it as a separate second
        /// argument, and its members match NetworkErrorType.
        /// </summary>
        public enum HardwareErrorType
        {
            AskBroad,
            AskLicense,
        }

        [DataMember]
        public int CameraConState;

        [DataMember]
        public int cameraId;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public string messageID;

        [DataMember]
        public DateTime occurTime;

        [DataMember]
        public bool summertime;

        [DataMember]
        public int timeZone;
    }
}
