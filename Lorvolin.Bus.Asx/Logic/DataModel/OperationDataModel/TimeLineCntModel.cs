/*
 * Carries values gathered from a continuous-recording timeline file: start, finish and current
 * timestamps plus a saved-day count. It is a plain holder with no logic or validation. The
 * DateTime fields stay at DateTime.MinValue and the day count at 0 until a caller fills them.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムライン連続記録情報ファイルを解析したときに使用するデータモデル
    /// </summary>
    public class TimeLineCntModel
    {
        #region プロパティ
        private DateTime _start;
        private DateTime _fin;
        private DateTime _current;
        private int _lastsavedays;

        public DateTime Start
        {
            get { return _start; }
            set { _start = value; }
        }
        public DateTime Fin
        {
            get { return _fin; }
            set { _fin = value; }
        }
        public DateTime Current
        {
            get { return _current; }
            set { _current = value; }
        }
        public int LastSaveDays
        {
            get { return _lastsavedays; }
            set { _lastsavedays = value; }
        }
        #endregion
    }
}
