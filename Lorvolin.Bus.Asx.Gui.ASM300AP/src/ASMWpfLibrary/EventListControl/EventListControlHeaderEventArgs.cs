using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl
{
    /// <summary>
    /// 一覧のヘッダ選択(並べ替え)イベント引数
    /// </summary>
    public class EventListControlHeaderEventArgs : EventArgs
    {
        /// <summary>
        /// 並べ替え対象の表示データ
        /// </summary>
        public List<EventListControl.EventListData> EventListData { get; private set; }

        /// <summary>
        /// 列番号(0～11)
        /// </summary>
        public int Column { get; private set; }

        /// <summary>
        /// 昇順指定
        /// </summary>
        public bool IsAscending { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EventListControlHeaderEventArgs(List<EventListControl.EventListData> eventListData, int column, bool isAscending)
        {
            this.EventListData = eventListData;
            this.Column = column;
            this.IsAscending = isAscending;
        }
    }
}
