/*
 * Stores fisheye crop settings for one camera: one crop position for the single view, four for the
 * quad view, and three panorama values. Each position is an X/Y/Z triple of doubles held in a
 * FishEyeCropPos. The default constructor builds both position arrays and the other constructors
 * chain to it, so an instance built through any constructor has arrays of length 1 and 4 filled
 * with positions at 0,0,0. The copy constructor, which Clone uses, copies coordinate values into
 * those fresh positions instead of sharing them. The serialization pair flattens the arrays into
 * named scalar entries. CameraID is copied but is not among the serialized entries.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 魚眼クロップ情報管理マスタのデータモデルクラス
    /// </summary>
    /// <remarks>
    /// .NET標準のICloneableインターフェースを実装しています。
    /// </remarks>
    [Serializable]
    public class FishEyeCropInfoModel :
        System.ICloneable
    {
        #region プロパティ
        private int _cameraId;
        /// <summary>
        /// The array properties have getters only, so the arrays cannot be replaced from outside.
        /// The getters do return the live arrays, though, so callers can change their elements in
        /// place.
        /// </summary>
        private FishEyeCropPos[] _crop1Ptz;
        private FishEyeCropPos[] _crop4Ptz;
        private int _panoramaStartAngle;
        /// <summary>
        /// This is stored as an int, not a bool, so any int can be kept; nothing here limits it to
        /// 0 or 1.
        /// </summary>
        private int _wpanoramaUpsideDown;
        private double _wpanoramaStartAngle;

        public int CameraID
        {
            get { return this._cameraId; }
            set { this._cameraId = value; }
        }
        public FishEyeCropPos[] Crop1PtzPos
        {
            get { return this._crop1Ptz; }
        }
        public FishEyeCropPos[] Crop4PtzPos
        {
            get { return this._crop4Ptz; }
        }
        public int PanoramaStartAngle
        {
            get { return this._panoramaStartAngle; }
            set { this._panoramaStartAngle = value; }
        }
        public int WPanoramaUpsideDown
        {
            get { return this._wpanoramaUpsideDown; }
            set { this._wpanoramaUpsideDown = value; }
        }
        public double WPanoramaStartAngle
        {
            get { return this._wpanoramaStartAngle; }
            set { this._wpanoramaStartAngle = value; }
        }

        #endregion
        #region パブリック関数
        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public FishEyeCropInfoModel()
            : base()
        {
            // Each slot gets its own FishEyeCropPos. Because FishEyeCropPos is a class, putting
            // one shared instance in several slots would make those slots change together.
            this._crop1Ptz = new FishEyeCropPos[1] {
                    new FishEyeCropPos()
                    ,
                };
            this._crop4Ptz = new FishEyeCropPos[4] {
                    new FishEyeCropPos()
                    ,new FishEyeCropPos()
                    ,new FishEyeCropPos()
                    ,new FishEyeCropPos()
                    ,
                };
        }
        /// <summary>
        /// コピーコンストラクタです
        /// </summary>
        public FishEyeCropInfoModel(FishEyeCropInfoModel source)
            : this()
        {
            if (source == null)
                throw (new System.ArgumentNullException("source"));

            this._cameraId = source._cameraId;
            // The length check skips the copy when the source array is too short (fewer than 1 or
            // 4 entries). In that case this instance keeps its zeroed positions instead of failing
            // with an index error.
            if (1 <= source._crop1Ptz.Length) {
                this._crop1Ptz[0].PosX = source._crop1Ptz[0].PosX;
                this._crop1Ptz[0].PosY = source._crop1Ptz[0].PosY;
                this._crop1Ptz[0].PosZ = source._crop1Ptz[0].PosZ;
            }
            if (4 <= source._crop4Ptz.Length) {
                // X, Y and Z are copied value by value into this object's own positions, so the
                // clone shares no FishEyeCropPos with the source. For example, editing
                // clone.Crop4PtzPos[2].PosX leaves the source unchanged.
                for (int i = 0; i < 4; i++) {
                    this._crop4Ptz[i].PosX = source._crop4Ptz[i].PosX;
                    this._crop4Ptz[i].PosY = source._crop4Ptz[i].PosY;
                    this._crop4Ptz[i].PosZ = source._crop4Ptz[i].PosZ;
                }
            }
            this._panoramaStartAngle = source._panoramaStartAngle;
            this._wpanoramaUpsideDown = source._wpanoramaUpsideDown;
            this._wpanoramaStartAngle = source._wpanoramaStartAngle;
        }
        /// <summary>
        /// デシリアライズに使用するコンストラクタです
        /// </summary>
        private FishEyeCropInfoModel(SerializationInfo info, StreamingContext context)
            : this()
        {
            if (info == null)
                throw (new System.ArgumentNullException("info"));

            // Entry names use 1-based suffixes while the arrays are 0-based: slot [0] reads
            // crop1Ptz1X/Y/Z, and quad slot [2] reads crop4Ptz3X/Y/Z. Each name must match the one
            // written in GetObjectData, and GetValue throws SerializationException if an entry is
            // missing.
            this._crop1Ptz[0].PosX = (double)info.GetValue("crop1Ptz1X", typeof(double));
            this._crop1Ptz[0].PosY = (double)info.GetValue("crop1Ptz1Y", typeof(double));
            this._crop1Ptz[0].PosZ = (double)info.GetValue("crop1Ptz1Z", typeof(double));

            this._crop4Ptz[0].PosX = (double)info.GetValue("crop4Ptz1X", typeof(double));
            this._crop4Ptz[0].PosY = (double)info.GetValue("crop4Ptz1Y", typeof(double));
            this._crop4Ptz[0].PosZ = (double)info.GetValue("crop4Ptz1Z", typeof(double));
            this._crop4Ptz[1].PosX = (double)info.GetValue("crop4Ptz2X", typeof(double));
            this._crop4Ptz[1].PosY = (double)info.GetValue("crop4Ptz2Y", typeof(double));
            this._crop4Ptz[1].PosZ = (double)info.GetValue("crop4Ptz2Z", typeof(double));
            this._crop4Ptz[2].PosX = (double)info.GetValue("crop4Ptz3X", typeof(double));
            this._crop4Ptz[2].PosY = (double)info.GetValue("crop4Ptz3Y", typeof(double));
            this._crop4Ptz[2].PosZ = (double)info.GetValue("crop4Ptz3Z", typeof(double));
            this._crop4Ptz[3].PosX = (double)info.GetValue("crop4Ptz4X", typeof(double));
            this._crop4Ptz[3].PosY = (double)info.GetValue("crop4Ptz4Y", typeof(double));
            this._crop4Ptz[3].PosZ = (double)info.GetValue("crop4Ptz4Z", typeof(double));

            // The three panorama values are read back with the same types GetObjectData wrote them
            // with: int, int and double.
            this._panoramaStartAngle = (int)info.GetValue("panoramaStartAngle", typeof(int));
            this._wpanoramaUpsideDown = (int)info.GetValue("wpanoramaUpsideDown", typeof(int));
            this._wpanoramaStartAngle = (double)info.GetValue("wpanoramaStartAngle", typeof(double));
        }
        #endregion
        #region シリアライズ
        /// <summary>
        /// シリアライズにコールされるメソッドです
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw (new System.ArgumentNullException("info"));

            // Writes the same 18 entries the deserialization constructor reads, one scalar per
            // coordinate. Renaming or dropping an entry here needs the same change there, or
            // reading it back fails.
            info.AddValue("crop1Ptz1X", this._crop1Ptz[0].PosX);
            info.AddValue("crop1Ptz1Y", this._crop1Ptz[0].PosY);
            info.AddValue("crop1Ptz1Z", this._crop1Ptz[0].PosZ);

            info.AddValue("crop4Ptz1X", this._crop4Ptz[0].PosX);
            info.AddValue("crop4Ptz1Y", this._crop4Ptz[0].PosY);
            info.AddValue("crop4Ptz1Z", this._crop4Ptz[0].PosZ);
            info.AddValue("crop4Ptz2X", this._crop4Ptz[1].PosX);
            info.AddValue("crop4Ptz2Y", this._crop4Ptz[1].PosY);
            info.AddValue("crop4Ptz2Z", this._crop4Ptz[1].PosZ);
            info.AddValue("crop4Ptz3X", this._crop4Ptz[2].PosX);
            info.AddValue("crop4Ptz3Y", this._crop4Ptz[2].PosY);
            info.AddValue("crop4Ptz3Z", this._crop4Ptz[2].PosZ);
            info.AddValue("crop4Ptz4X", this._crop4Ptz[3].PosX);
            info.AddValue("crop4Ptz4Y", this._crop4Ptz[3].PosY);
            info.AddValue("crop4Ptz4Z", this._crop4Ptz[3].PosZ);

            info.AddValue("panoramaStartAngle", this._panoramaStartAngle);
            info.AddValue("wpanoramaUpsideDown", this._wpanoramaUpsideDown);
            info.AddValue("wpanoramaStartAngle", this._wpanoramaStartAngle);
        }
        #endregion
        #region ICloneableの実装
        /// <summary>
        /// ディープクローンを返します
        /// </summary>
        public object Clone()
        {
            // Because this goes through the copy constructor, the returned object's position
            // arrays and their elements are new objects.
            return new FishEyeCropInfoModel(this);
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// 魚眼の座標情報クラス
    /// </summary>
    [Serializable]
    public class FishEyeCropPos
    {
        #region プロパティ
        /// <summary>
        /// A plain mutable X/Y/Z holder; a new instance sits at 0,0,0. It is a reference type,
        /// which is why the copy constructor above copies each coordinate rather than the array
        /// elements.
        /// </summary>
        private double _posX;
        private double _posY;
        private double _posZ;

        public double PosX
        {
            get { return this._posX; }
            set { this._posX = value; }
        }
        public double PosY
        {
            get { return this._posY; }
            set { this._posY = value; }
        }
        public double PosZ
        {
            get { return this._posZ; }
            set { this._posZ = value; }
        }

        #endregion
        #region パブリック関数
        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public FishEyeCropPos()
            : base()
        {
        }
        #endregion
        #endregion
    }
}
