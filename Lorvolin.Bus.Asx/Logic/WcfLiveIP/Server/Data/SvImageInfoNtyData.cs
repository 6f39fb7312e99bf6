/*
 * Describes image information on top of BaseData. It repeats every member of SvCroppingNtyData and
 * adds cameraName, equipmentName, equipmentType, iconType and speedUp. The members are camera and
 * equipment identifiers, position and size integers, a list of ImageAreaInfoData and several
 * strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvImageInfoNtyData）
    /// </summary>
    [DataContract]
    public class SvImageInfoNtyData : BaseData
    {
        [DataMember]
        public string alarmMessage;

        /// <summary>
        /// Null until assigned, like every reference-typed member of this class.
        /// </summary>
        [DataMember]
        public List<ImageAreaInfoData> area;

        [DataMember]
        public int cameraCH;

        [DataMember]
        public int cameraID;

        [DataMember]
        public string cameraName;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public string equipmentName;

        [DataMember]
        public int equipmentType;

        [DataMember]
        public int getTarget;

        [DataMember]
        public int height;

        [DataMember]
        public string iconType;

        [DataMember]
        public int locationX;

        [DataMember]
        public int locationY;

        [DataMember]
        public string msgdata;

        [DataMember]
        public int speedUp;

        [DataMember]
        public string type;

        [DataMember]
        public int width;
    }
}
