/*
 * Bundles what a handler needs when a remote search starts: the search condition, information
 * about the target equipment and the largest number of results the search may return. All three
 * values are set once in the constructor and exposed through read-only properties, so every
 * handler sees the same values for the life of the event.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ASR500独自映像解析 リモート動体検索 検索開始イベント
    /// </summary>
    public class ASR500StartSearchEventArgs : EventArgs
    {
        /// <summary>検索対象機器</summary>
        private SearchCondition _searchCondition;
        /// <summary>検索対象機器情報</summary>
        private SearchTargetEquipmentInfo _searchTargetEquipmentInfo;
        /// <summary>検索可能な最大の結果件数</summary>
        private int _maxSearchNum;

        /// <summary>
        /// リモート動体検索 検索開始イベントを初期化
        /// </summary>
        /// <param name="searchCondition">検索対象機器</param>
        /// <param name="searchTargetEquipmentInfo">検索対象機器情報</param>
        /// <param name="maxSearchNum">検索可能な最大の結果件数</param>
        public ASR500StartSearchEventArgs(SearchCondition searchCondition, SearchTargetEquipmentInfo searchTargetEquipmentInfo, int maxSearchNum)
        {
            // Arguments are stored exactly as passed, null included, and the result limit is not
            // range-checked, so a zero or negative limit reaches handlers unchanged.
            _searchCondition = searchCondition;
            _searchTargetEquipmentInfo = searchTargetEquipmentInfo;
            _maxSearchNum = maxSearchNum;
        }

        /// <summary>検索対象機器</summary>
        public SearchCondition SearchCondition
        {
            get { return _searchCondition; }
        }
        /// <summary>検索対象機器情報</summary>
        public SearchTargetEquipmentInfo SearchTargetEquipmentInfo
        {
            get { return _searchTargetEquipmentInfo; }
        }
        /// <summary>検索可能な最大の結果件数</summary>
        public int MaxSearchNum
        {
            // Returned as given to the constructor; nothing here clamps it to the number of
            // results actually found.
            get { return _maxSearchNum; }
        }
    }
}
