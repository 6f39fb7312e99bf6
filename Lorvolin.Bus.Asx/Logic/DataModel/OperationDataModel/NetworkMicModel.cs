/*
 * Holds one network microphone registration: the mic ID, the linked camera ID and an audio/video
 * timing flag. It can duplicate itself through the copy constructor that Clone calls. All three
 * values are value types, so the copy is fully independent of the source.
 */
using System;
using System.Security.Permissions;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 外部機器登録情報管理マスタのデータモデルクラス
    /// </summary>
    /// <remarks>
    /// .NET標準のICloneableインターフェースを実装しています。
    /// </remarks>
    [Serializable]
    public class NetworkMicModel :
        System.ICloneable
    {
        #region パブリック関数
        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public NetworkMicModel()
            : base()
        {
        }
        /// <summary>
        /// コピーコンストラクタです
        /// </summary>
        public NetworkMicModel(NetworkMicModel source)
            : this()
        {
            // Null is rejected before any property is read. Clone always passes this, so only
            // direct callers can reach the throw.
            if (source == null)
                throw (new System.ArgumentNullException("source"));

            // The values are read through the source's public getters, which return the backing
            // fields unchanged, so the result equals a field-by-field copy.
            this._networkMicId = source.NetworkMicId;
            this._linkageCameraId = source.LinkageCameraId;
            this._AVTimingRevision = source.AVTimingRevision;
        }
        #endregion
        #region ICloneableの実装
        /// <summary>
        /// ディープクローンを返します
        /// </summary>
        public object Clone()
        {
            return new NetworkMicModel(this);
        }
        #endregion
        #endregion

        #region プロパティ
        /// <summary>
        /// These fields are declared after the methods that use them, which C# allows. They default
        /// to 0, 0 and false until set.
        /// </summary>
        private int _networkMicId;
        private int _linkageCameraId;
        private bool _AVTimingRevision;

        public int NetworkMicId
        {
            get { return _networkMicId; }
            set { _networkMicId = value; }
        }
        public int LinkageCameraId
        {
            get { return _linkageCameraId; }
            set { _linkageCameraId = value; }
        }
        public bool AVTimingRevision
        {
            get { return _AVTimingRevision; }
            set { _AVTimingRevision = value; }
        }
        #endregion
    }
}
