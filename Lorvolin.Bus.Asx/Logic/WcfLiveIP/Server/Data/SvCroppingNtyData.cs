/*
 * Describes a cropping notification on top of BaseData. It carries camera and equipment
 * identifiers, a channel, position and size integers, a list of ImageAreaInfoData entries and
 * several strings, including type as a plain string rather than as the nested enum.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCroppingNtyData）
    /// </summary>
    [DataContract]
    public class SvCroppingNtyData : BaseData
    {
        public enum CroppingAreaType
        {
            ALL,
            AREA_TYPE_IS_ONLY,
            ASM_SRV_CROPPING_AREA_TYPE_ALL,
            /// <summary>
            /// All is a separate member from ALL: ALL is 0 and All is 3. Comparing either with the
            /// other gives false, even though the names differ only in case.
            /// </summary>
            All,
            CHANGE_DISP_SCREEN,
            CROPPING_DELETE,
            ClearCropping,
            CroppingSetting,
            CroppingSortName,
            CroppingStateAtR,
            DIGITAL_CHECK,
            Default,
            DoCropping,
            DoPtzCrop,
            Encorder,
            GROUP,
            ImageTypeAll,
            LastReception,
            LiveIp,
            LiveIpAndMtoB,
            MODE_CHANGE,
            PERSPECTIVE,
            PIP_BIG,
            Primary,
            ROI_FREE_CLIP_AREA,
            Set,
            Single,
            Unknown,
            WholeImage,
            cancel1,
            cancel2,
        }

        [DataMember]
        public string alarmMessage;

        /// <summary>
        /// The list is null on a newly constructed instance, so code that fills it must create it
        /// first.
        /// </summary>
        [DataMember]
        public List<ImageAreaInfoData> area;

        [DataMember]
        public int cameraCH;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public int getTarget;

        [DataMember]
        public int height;

        [DataMember]
        public int locationX;

        [DataMember]
        public int locationY;

        [DataMember]
        public string msgdata;

        [DataMember]
        public string type;

        [DataMember]
        public int width;
    }
}
