/*
 * Holds one camera's auxiliary-info record (camera ID, aux ID and a name) and can duplicate
 * itself. Clone goes through the copy constructor, which copies all three fields. The
 * serialization constructor and GetObjectData each handle a single string entry only, so the two
 * IDs do not travel by that path.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 映像付加情報管理マスタのデータモデルクラス
    /// </summary>
    /// <remarks>
    /// .NET標準のICloneableインターフェースを実装しています。
    /// </remarks>
    [Serializable]
    public class AuxInfoModel :
        System.ICloneable
    {
        #region プロパティ
        /// <summary>
        /// Both IDs start at 0 and the name at null until set. No setter checks the value it
        /// receives.
        /// </summary>
        private int _cameraId;
        private int _auxId;
        private string _auxName;

        public int CameraID
        {
            get { return this._cameraId; }
            set { this._cameraId = value; }
        }
        public int AuxID
        {
            get { return this._auxId; }
            set { this._auxId = value; }
        }
        public string AuxName
        {
            get { return this._auxName; }
            set { this._auxName = value; }
        }

        #endregion
        #region パブリック関数
        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public AuxInfoModel()
            : base()
        {
        }
        /// <summary>
        /// コピーコンストラクタです
        /// </summary>
        public AuxInfoModel(AuxInfoModel source)
            : this()
        {
            // A null source is rejected before any field is read. Clone always passes this, so
            // only direct callers of the copy constructor can reach the throw.
            if (source == null)
                throw (new System.ArgumentNullException("source"));

            // The fields are two ints and an immutable string, so a field-by-field copy gives an
            // object that later edits to either instance do not affect.
            this._cameraId = source._cameraId;
            this._auxId = source._auxId;
            this._auxName = source._auxName;
        }
        /// <summary>
        /// デシリアライズに使用するコンストラクタです
        /// </summary>
        private AuxInfoModel(SerializationInfo info, StreamingContext context)
            : this()
        {
            if (info == null)
                throw (new System.ArgumentNullException("info"));

            // Only the name field is restored here; CameraID and AuxID keep the 0 left by the
            // default constructor.
            this._auxName = (string)info.GetValue("auxId", typeof(string));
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

            // Writes the name alone; neither ID is added to the SerializationInfo.
            info.AddValue("auxName", this._auxName);
        }
        #endregion
        #region ICloneableの実装
        /// <summary>
        /// ディープクローンを返します
        /// </summary>
        public object Clone()
        {
            // The result is typed as object, so callers must cast it back to AuxInfoModel.
            return new AuxInfoModel(this);
        }
        #endregion
        #endregion
    }
}
