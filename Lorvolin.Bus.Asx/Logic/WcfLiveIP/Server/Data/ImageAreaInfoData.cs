/*
 * Describes one image area: the equipment and camera it shows, its position and size, names, a
 * type and icon type, an alarm message and an error flag.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（ImageAreaInfoData）
    /// </summary>
    [DataContract]
    public class ImageAreaInfoData
    {
        [DataMember]
        public string alarmMessage;

        [DataMember]
        public int cameraCH;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public int getTarget;

        /// <summary>
        /// height, width, locationX and locationY are plain integers with no range check here, so
        /// zero or negative values pass through unchanged.
        /// </summary>
        [DataMember]
        public int height;

        [DataMember]
        public int locationX;

        [DataMember]
        public int locationY;

        [DataMember]
        public string type;

        [DataMember]
        public int width;

        /// <summary>
        /// The string members stay null when the sender leaves them unset.
        /// </summary>
        [DataMember]
        public string equipmentName;

        [DataMember]
        public int equipmentType;

        [DataMember]
        public string cameraName;

        [DataMember]
        public string iconType;

        /// <summary>運用クライアントが異常中とした装置のエリアか</summary>
        [DataMember]
        public bool IsError;
    }
}
