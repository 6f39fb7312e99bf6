using System;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl
{
    /// <summary>
    /// 一覧の絞込みイベント引数
    /// </summary>
    public class EventListControlFilterEventArgs : EventArgs
    {
        /// <summary>
        /// 絞込みを変えた列番号
        /// </summary>
        public int FilterColumn { get; private set; }

        /// <summary>
        /// 絞込み値(解除時は空文字)
        /// </summary>
        public string FilterName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EventListControlFilterEventArgs(int filterColumn, string filterName)
        {
            this.FilterColumn = filterColumn;
            this.FilterName = filterName;
        }
    }
}
