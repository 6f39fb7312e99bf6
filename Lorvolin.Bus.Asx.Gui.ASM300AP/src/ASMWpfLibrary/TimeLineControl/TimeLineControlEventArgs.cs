using System;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.TimeLineControl
{
    /// <summary>
    /// タイムラインの操作イベント引数
    /// </summary>
    public class TimeLineControlEventArgs : EventArgs
    {
        /// <summary>
        /// 操作した行(行の無い操作はnull)
        /// </summary>
        public TimeLineDataModel TimeLineData { get; set; }

        /// <summary>
        /// 指定日時(再生位置はGMT、日付変更は表示日)
        /// </summary>
        public DateTime RequestTime { get; set; }

        /// <summary>
        /// タイムゾーン(GMTからの分)
        /// </summary>
        public int TimeZone { get; set; }

        /// <summary>
        /// サマータイム中
        /// </summary>
        public bool SummerTime { get; set; }

        /// <summary>
        /// 表示先頭行
        /// </summary>
        public int TopLine { get; set; }
    }
}
