/*
 * Carries one camera's settings as twelve private fields behind plain get/set properties, and
 * takes charge of its own serialization so it can cross the remoting boundary. GetObjectData
 * writes each field under a fixed string key, and the private constructor reads the same twelve
 * keys back, so the two lists must stay in step. The public copy constructor copies every field
 * and backs Clone. ToString returns the camera name, or "--" when the name is null or empty.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ASM300PluginSDK
{
    /// <summary> Camera information. Memberwise Initialization. </summary>
    [Serializable]
    public sealed class PluginSDKCameraModel : ICloneable, ISerializable
    {
        #region Member State

        /// <summary> _cameraId </summary>
        private int _cameraId;
        /// <summary> _cameraName </summary>
        private string _cameraName;
        /// <summary> _channelId </summary>
        private int _channelId;
        /// <summary> _equipmentId </summary>
        private int _equipmentId;
        /// <summary> _dispCatalogName </summary>
        private string _dispCatalogName;
        /// <summary> _encChannelId </summary>
        private int _encChannelId;
        /// <summary> _ipAddress </summary>
        private string _ipAddress;
        /// <summary> _httpPortNo </summary>
        private int _httpPortNo;
        /// <summary> _ftpPortNo </summary>
        private int _ftpPortNo;
        /// <summary> _getTarget </summary>
        private int _getTarget;
        /// <summary> _timeZone </summary>
        private int _timeZone;
        /// <summary> _aiPrivacyGuard </summary>
        public int _aiPrivacyGuard;
        #endregion

        #region Function

        #region Constructor/Destructor

        /// <summary> Constructor </summary>
        public PluginSDKCameraModel()
        {
        }

        /// <summary> Constructor </summary>
        /// <param name="source">Original data</param>
        public PluginSDKCameraModel(PluginSDKCameraModel source)
        {
            // A null source throws ArgumentNullException instead of leaving an all-default object.
            if (source != null)
            {
                _cameraId = source.CameraId;
                _cameraName = source.CameraName;
                _channelId = source.ChannelId;
                _equipmentId = source.EquipmentId;
                _dispCatalogName = source.DispCatalogName;
                _encChannelId = source.EncChannelId;
                _ipAddress = source.IPAddress;
                _httpPortNo = source.HttpPortNo;
                _ftpPortNo = source.FtpPortNo;
                _getTarget = source.GetTarget;
                _timeZone = source.TimeZone;
                // Strings are copied by reference; since strings are immutable, changing a name on
                // either object later does not affect the other.
                _aiPrivacyGuard = source.AIPrivacyGuard;
            }
            else
            {

                throw new ArgumentNullException("source");
            }
        }

        #endregion

        #region Method
        #region Serializable
        /// <summary>
        /// Constructor for Remoting call
        /// </summary>
        private PluginSDKCameraModel(SerializationInfo info, StreamingContext context)
        {
            // The formatter calls this private constructor through reflection when deserializing;
            // a null info throws straight away.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Every key must match one written in GetObjectData, since SerializationInfo.GetValue
            // throws SerializationException when a name is missing. For example, renaming
            // "cameraId" in only one of the two methods breaks deserialization.
            this._cameraId = (int)info.GetValue("cameraId", typeof(int));
            this._cameraName = (string)info.GetValue("cameraName", typeof(string));
            this._channelId = (int)info.GetValue("channelId", typeof(int));
            this._equipmentId = (int)info.GetValue("equipmentId", typeof(int));
            this._dispCatalogName = (string)info.GetValue("dispCatalogName", typeof(string));
            this._encChannelId = (int)info.GetValue("encChannelId", typeof(int));
            this._ipAddress = (string)info.GetValue("ipAddress", typeof(string));
            this._httpPortNo = (int)info.GetValue("httpPortNo", typeof(int));
            this._ftpPortNo = (int)info.GetValue("ftpPortNo", typeof(int));
            this._getTarget = (int)info.GetValue("getTarget", typeof(int));
            this._timeZone = (int)info.GetValue("timeZone", typeof(int));
            this._aiPrivacyGuard = (int)info.GetValue("aiPrivacyGuard", typeof(int));
        }
        /// <summary> Serialize </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The SecurityPermission attribute makes callers show formatter permission before
            // serialization runs; a null info throws.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Writes the twelve values in the same order and under the same keys that the private
            // constructor reads.
            info.AddValue("cameraId", this._cameraId);
            info.AddValue("cameraName", this._cameraName);
            info.AddValue("channelId", this._channelId);
            info.AddValue("equipmentId", this._equipmentId);
            info.AddValue("dispCatalogName", this._dispCatalogName);
            info.AddValue("encChannelId", this._encChannelId);
            info.AddValue("ipAddress", this._ipAddress);
            info.AddValue("httpPortNo", this._httpPortNo);
            info.AddValue("ftpPortNo", this._ftpPortNo);
            info.AddValue("getTarget", this._getTarget);
            info.AddValue("timeZone", this._timeZone);
            info.AddValue("aiPrivacyGuard", this._aiPrivacyGuard);
        }
        #endregion

        #endregion

        /// <summary> Camera ID</summary>
        public int CameraId
        {
            get { return this._cameraId; }
            set { this._cameraId = value; }
        }

        /// <summary> Camera Name</summary>
        public string CameraName
        {
            get { return this._cameraName; }
            set { this._cameraName = value; }
        }

        /// <summary> Channel Id</summary>
        public int ChannelId
        {
            get { return this._channelId; }
            set { this._channelId = value; }
        }

        /// <summary> Equipment Id</summary>
        public int EquipmentId
        {
            get { return this._equipmentId; }
            set { this._equipmentId = value; }
        }

        /// <summary> Display Catalog Name</summary>
        public string DispCatalogName
        {
            get { return this._dispCatalogName; }
            set { this._dispCatalogName = value; }
        }

        /// <summary> Encoder Channel Id</summary>
        public int EncChannelId
        {
            get { return this._encChannelId; }
            set { this._encChannelId = value; }
        }

        /// <summary> ipAddress</summary>
        public string IPAddress
        {
            get { return this._ipAddress; }
            set { this._ipAddress = value; }
        }

        /// <summary> httpPortNo</summary>
        public int HttpPortNo
        {
            get { return this._httpPortNo; }
            set { this._httpPortNo = value; }
        }

        /// <summary> ftpPortNo</summary>
        public int FtpPortNo
        {
            get { return this._ftpPortNo; }
            set { this._ftpPortNo = value; }
        }

        /// <summary> getTarget </summary>
        public int GetTarget
        {
            // Despite the name, GetTarget is a plain int property over _getTarget, serialized
            // under the key "getTarget".
            get { return this._getTarget; }
            set { this._getTarget = value; }
        }

        /// <summary> Time Zone</summary>
        public int TimeZone
        {
            get { return this._timeZone; }
            set { this._timeZone = value; }
        }

        /// <summary> AI Privacy Guard</summary>
        public int AIPrivacyGuard
        {
            get { return this._aiPrivacyGuard; }
            set { this._aiPrivacyGuard = value; }
        }

        /// <summary> 文字列に変換 </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            // カメラ名
            if (this._cameraName == null || this._cameraName.Length <= 0)
            {
                // Both null and "" give "--". For example, a camera named "Gate" prints "Gate",
                // and one with an empty name prints "--".
                return "--";
            }
            return this._cameraName;
        }
        #endregion

        #region Method
        #region ICloneable Member

        /// <summary> Clone </summary>
        /// <returns>Reference of the cloned instance</returns>
        public object Clone()
        {
            // Builds the copy through the copy constructor, so Clone never throws for the null
            // case; the result is a separate PluginSDKCameraModel that shares only its immutable
            // strings.
            return new PluginSDKCameraModel(this);
        }
        #endregion
        #endregion
    }
}
