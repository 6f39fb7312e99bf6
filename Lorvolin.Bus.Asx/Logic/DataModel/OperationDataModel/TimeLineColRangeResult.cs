/*
 * Carries one start/end pair from a colour-range query. It has no equipment ID or record number,
 * so callers must keep track of which query produced it.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインバー色分け情報DBの問い合わせで得られた値
    /// </summary>
    public class TimeLineColRangeResult
    {
        #region プロパティ

        private DateTime _periodStart;
        private DateTime _periodEnd;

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
