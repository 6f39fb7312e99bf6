/*
 * Holds one gap-pattern record for the timeline bar: the generation time, the owning equipment and
 * the start and end of the period. It is a plain container; nothing checks that PeriodStart comes
 * before PeriodEnd. Any DateTime left unset stays at DateTime.MinValue.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインバー歯抜けパターン情報
    /// </summary>
    public class TimeLineColErrorModel
    {
        #region プロパティ
        private DateTime _generateTime;
        private int _equipmentId;
        private DateTime _periodStart;
        private DateTime _periodEnd;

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
    }
}
