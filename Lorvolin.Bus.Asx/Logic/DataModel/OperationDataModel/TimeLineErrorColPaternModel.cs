/*
 * Combines a gap-pattern index with the full gap record (generation time, equipment ID, period
 * start and end), so one object carries both the slot position and the data behind it. All five
 * values come in through the only constructor, which stores them unchanged. The setters still
 * allow later edits.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインバー歯抜けパターン(エラー)情報
    /// </summary>
    public class TimeLineErrorColPaternModel
    {
        #region プロパティ
        private int _idx;
        private DateTime _generateTime;
        private int _equipmentId;
        private DateTime _periodStart;
        private DateTime _periodEnd;

        /// <summary>
        /// index
        /// </summary>
        public int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        public DateTime GenerateTime
        {
            get { return _generateTime; }
            set { _generateTime = value; }
        }
        public int EquipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }
        public DateTime PeriodStart
        {
            get { return _periodStart; }
            set { _periodStart = value; }
        }
        public DateTime PeriodEnd
        {
            get { return _periodEnd; }
            set { _periodEnd = value; }
        }
        #endregion

        /// <summary>
        ///  コンストラクタ。
        /// </summary>
        public TimeLineErrorColPaternModel(int idx, DateTime generateTime, int equipmentId, DateTime periodStart, DateTime periodEnd)
        {
            // No checks are made here. A negative index or a period whose end precedes its start
            // is kept exactly as passed.
            _idx = idx;
            _generateTime = generateTime;
            _equipmentId = equipmentId;
            _periodStart = periodStart;
            _periodEnd = periodEnd;
        }
    }
}
