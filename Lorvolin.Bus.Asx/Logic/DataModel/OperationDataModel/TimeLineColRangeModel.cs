/*
 * Mirrors one row of the timeline bar colour table: equipment ID, record number and the period's
 * start and end. It is a plain container with no checks, so an empty or reversed period is stored
 * exactly as given. Unset DateTimes are DateTime.MinValue.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインバー色情報テーブルのデータモデル
    /// </summary>
    public class TimeLineColRangeModel
    {
        #region プロパティ
        private int _equipmentId;
        private int _recno;
        private DateTime _periodStart;
        private DateTime _periodEnd;

        public int EquipmentID
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }
        public int RecNo
        {
            get { return _recno; }
            set { _recno = value; }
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
    }
}
