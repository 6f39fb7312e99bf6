/*
 * Describes failover state: status, mode, the index of the recorder to search on failover, and a
 * map from index to recorder IP address. Status starts as NoOperation and the map starts empty.
 * The map has no setter, so callers fill it through the dictionary the property returns.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// フェールオーバ情報
    /// </summary>
    public class FailOverInfoItem
    {
        /// <summary>
        /// フェールオーバステータス
        /// </summary>
        private FailOverStatus _failOverStatus;

        /// <summary>
        /// フェールオーバモード
        /// </summary>
        private FailOverMode _mode;

        /// <summary>
        /// フェールオーバ時の検索対象NVRのIndex値
        /// </summary>
        private int _nvrIndex;

        /// <summary>
        /// 機器情報 (key : Index値, value:機器IPアドレス)
        /// </summary>
        Dictionary<int, string> _nvrList;

        /// <summary>コンストラクタ</summary>
        public FailOverInfoItem()
        {
            // Created once and never replaced, so every reader shares this dictionary. Adding an
            // index that is already present with Add throws.
            this._nvrList = new Dictionary<int, string>();
            // Mode and NVRIndex are not set here, so they keep their defaults, the enum's zero
            // value and 0, until assigned.
            this._failOverStatus = FailOverStatus.NoOperation;

        }
        /// <summary>フェールオーバステータス</summary>
        public FailOverStatus FailOverStatus
        {
            get { return _failOverStatus; }
            set { _failOverStatus = value; }
        }

        /// <summary>フェールオーバモード</summary>
        public FailOverMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        
        /// <summary>フェールオーバ時の検索対象NVRのIndex値</summary>
        public int NVRIndex
        {
            get { return this._nvrIndex; }
            set { this._nvrIndex = value; }
        }
        /// <summary>機器情報 (key : Index値, value:機器IPアドレス)</summary>
        public Dictionary<int, string> NvrList
        {
            get { return this._nvrList; }
        }
    }
}
