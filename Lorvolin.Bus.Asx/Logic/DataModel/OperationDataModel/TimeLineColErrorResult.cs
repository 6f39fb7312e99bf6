/*
 * Receives one gap-pattern row from a lookup: generation time, equipment ID and the period's start
 * and end. Its four properties match TimeLineColErrorModel one for one. The two types are still
 * separate, so moving data between them means copying each property by hand.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインバー歯抜けパターン情報DBの問い合わせで得られた値
    /// </summary>
    public class TimeLineColErrorResult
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
