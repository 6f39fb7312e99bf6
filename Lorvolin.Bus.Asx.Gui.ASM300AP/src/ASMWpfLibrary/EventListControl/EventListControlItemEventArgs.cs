using System;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl
{
    /// <summary>
    /// 一覧の行選択イベント引数
    /// </summary>
    public class EventListControlItemEventArgs : EventArgs
    {
        /// <summary>
        /// 選択された行(選択解除時はnull)
        /// </summary>
        public EventListControl.EventListData EventListData { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eventListData">選択された行</param>
        public EventListControlItemEventArgs(EventListControl.EventListData eventListData)
        {
            this.EventListData = eventListData;
        }
    }
}
