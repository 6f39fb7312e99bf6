/*
 * Holds one camera's connection, stream, audio, privacy and login settings as settable values. The
 * copy constructor assigns every property from a source, and Clone returns such a copy, so callers
 * can edit a clone without touching the original. A property added to the class must also be
 * assigned in the copy constructor, or clones will carry its default value instead.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 映像(カメラ)情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CameraModel : ICloneable
    {
        public int AIPrivacyGuard { get; set; }
        public int AIPrivacyGuardCh { get; set; }
        public int AllocID { get; set; }
        public int AudioBitrate { get; set; }
        public int AudionInterval { get; set; }
        /// <summary>
        /// The type of Authentication comes from the HTTP connection layer in FW.CgiLib, and the
        /// copy constructor assigns it directly.
        /// </summary>
        public Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType Authentication { get; set; }
        public int AutoTracking { get; set; }
        public string BaseCatalogName { get; set; }
        public int CameraId { get; set; }
        public string CameraLogId { get; set; }
        public string CameraLogPass { get; set; }
        public string CameraName { get; set; }
        public string CameraNameGetInfo { get; set; }
        public string CatalogName { get; set; }
        public int ChannelId { get; set; }
        public int Cipher { get; set; }
        public int CompressType { get; set; }
        public string DispCatalogName { get; set; }
        public int EncChannelId { get; set; }
        public int EquipmentId { get; set; }
        public string FourStreamChName { get; set; }
        public int FourStreamMode { get; set; }
        /// <summary>
        /// FrameRate is a float, so non-integer rates such as 7.5 are kept.
        /// </summary>
        public float FrameRate { get; set; }
        public int FtpPortNo { get; set; }
        public int GetTarget { get; set; }
        public int HttpPortNo { get; set; }
        public string IPAddress { get; set; }
        public int InternetModeType { get; set; }
        public bool IsSavedDB { get; set; }
        public bool PCMOREnableFlag { get; set; }
        public int PCMORInitialLearn { get; set; }
        public int PCMORNormalLearn { get; set; }
        public int PanTiltType { get; set; }
        public int ResolutionType { get; set; }
        /// <summary>
        /// Ssl is a plain int rather than the SSL enum, so any int can be stored.
        /// </summary>
        public int Ssl { get; set; }
        public int StreamType { get; set; }
        public int TimeZone { get; set; }
        public string VersionNo { get; set; }
        public int Zentelix { get; set; }
        /// <summary>
        /// The nested enums start at 0: AiPrivcyGuardType.Use is 0,
        /// CameraFeatureTypes.NotUseFeature is 0 and PrivacyGuardVideo is 1.
        /// </summary>
        public enum AiPrivcyGuardType { Use }
        public enum CameraFeatureTypes { NotUseFeature, PrivacyGuardVideo }
        public string CipherKey { get; set; }

        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public CameraModel()
        {
        }

        /// <summary>
        /// コピーコンストラクタです
        /// </summary>
        public CameraModel(CameraModel source)
        {
            // A null source throws ArgumentNullException naming "source" before any property is
            // set.
            if (source == null)
                throw (new System.ArgumentNullException("source"));

            // Assignments follow declaration order; ints, floats and bools become independent
            // copies, while strings are shared but cannot be changed in place.
            this.AIPrivacyGuard = source.AIPrivacyGuard;
            this.AIPrivacyGuardCh = source.AIPrivacyGuardCh;
            this.AllocID = source.AllocID;
            this.AudioBitrate = source.AudioBitrate;
            this.AudionInterval = source.AudionInterval;
            this.Authentication = source.Authentication;
            this.AutoTracking = source.AutoTracking;
            this.BaseCatalogName = source.BaseCatalogName;
            this.CameraId = source.CameraId;
            this.CameraLogId = source.CameraLogId;
            // CameraLogPass and CipherKey are copied as the very same string instances as in the
            // source.
            this.CameraLogPass = source.CameraLogPass;
            this.CameraName = source.CameraName;
            this.CameraNameGetInfo = source.CameraNameGetInfo;
            this.CatalogName = source.CatalogName;
            this.ChannelId = source.ChannelId;
            this.Cipher = source.Cipher;
            this.CompressType = source.CompressType;
            this.DispCatalogName = source.DispCatalogName;
            this.EncChannelId = source.EncChannelId;
            this.EquipmentId = source.EquipmentId;
            this.FourStreamChName = source.FourStreamChName;
            this.FourStreamMode = source.FourStreamMode;
            this.FrameRate = source.FrameRate;
            this.FtpPortNo = source.FtpPortNo;
            this.GetTarget = source.GetTarget;
            this.HttpPortNo = source.HttpPortNo;
            this.IPAddress = source.IPAddress;
            this.InternetModeType = source.InternetModeType;
            this.IsSavedDB = source.IsSavedDB;
            this.PCMOREnableFlag = source.PCMOREnableFlag;
            this.PCMORInitialLearn = source.PCMORInitialLearn;
            this.PCMORNormalLearn = source.PCMORNormalLearn;
            this.PanTiltType = source.PanTiltType;
            this.ResolutionType = source.ResolutionType;
            this.Ssl = source.Ssl;
            this.StreamType = source.StreamType;
            this.TimeZone = source.TimeZone;
            this.VersionNo = source.VersionNo;
            this.Zentelix = source.Zentelix;
            // CipherKey is declared after the nested enums and so comes last here; it must still
            // be copied like the other properties.
            this.CipherKey = source.CipherKey;
        }

        /// <summary>
        /// ディープクローンを返します
        /// </summary>
        public object Clone()
        {
            // Returns object to satisfy ICloneable, so callers cast the result back to
            // CameraModel; its values match what the copy constructor gives.
            return new CameraModel(this);
        }
    }
}
