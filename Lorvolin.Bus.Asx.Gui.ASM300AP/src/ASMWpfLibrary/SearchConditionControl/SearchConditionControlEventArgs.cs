using System;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl
{
    /// <summary>
    /// 検索対象の選択肢取得イベント引数
    /// </summary>
    public class SearchConditionControlEventArgs : EventArgs
    {
        /// <summary>
        /// 検索対象(表示文言)
        /// </summary>
        public string MainItem { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainItem">検索対象</param>
        public SearchConditionControlEventArgs(string mainItem)
        {
            this.MainItem = mainItem;
        }
    }
}
