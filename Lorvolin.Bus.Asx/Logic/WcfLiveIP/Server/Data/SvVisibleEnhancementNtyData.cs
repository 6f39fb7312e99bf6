/*
 * Holds the settings for visible-enhancement notifications as data-contract fields, sent with an
 * EnhancementType that IServer.SvVisibleEnhancementNty receives as a separate argument. The class
 * derives from BaseData, so the serializer writes any base-class data members first and then these
 * fields in ordinal name order, which puts ImageInfo ahead of the lowercase names. Fields absent
 * from a received message keep their default of 0 or false.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvVisibleEnhancementNtyData）
    /// </summary>
    [DataContract]
    public class SvVisibleEnhancementNtyData : BaseData
    {
        /// <summary>
        /// The enum has no DataContract attribute, so WCF sends each value by its member name:
        /// renaming a member breaks the other side, and a value outside the twelve names cannot be
        /// serialized.
        /// </summary>
        public enum EnhancementType
        {
            CameraText,
            Text,
            VisibilityEnhancementText,
            VisibleEnhancement,
            VisibleEnhancementClear,
            VisibleEnhancementMask,
            VisibleEnhancementMaskClear,
            VisibleEnhancementText,
            maskArea,
            maskAreaClear,
            visibilityEnhancement,
            visibilityEnhancementClear,
        }

        [DataMember]
        public int ImageInfo;

        [DataMember]
        public int dtccBrightness;

        [DataMember]
        public int dtccColorLevel;

        [DataMember]
        public int dtccIsUse;

        [DataMember]
        public int dtccLevel;

        [DataMember]
        public int dtccMode;

        [DataMember]
        public int dtccSize;

        [DataMember]
        public int endRatioX;

        [DataMember]
        public int endRatioY;

        [DataMember]
        public int fontSize;

        [DataMember]
        public int frmsynDetectLevel;

        [DataMember]
        public int frmsynDetectMode;

        [DataMember]
        public int frmsynIsUse;

        [DataMember]
        public int frmsynNoiseLevel;

        [DataMember]
        public int frmsynPrecision;

        [DataMember]
        public int frmsynRange;

        [DataMember]
        public int frmsynType;

        [DataMember]
        public int pos;

        [DataMember]
        public bool setting;

        [DataMember]
        public bool settingMode;

        [DataMember]
        public int snowIsLevel;

        [DataMember]
        public int snowIsMode;

        [DataMember]
        public int snowIsUse;

        [DataMember]
        public int startRatioX;

        [DataMember]
        public int startRatioY;

        [DataMember]
        public bool textDisp;
    }
}
