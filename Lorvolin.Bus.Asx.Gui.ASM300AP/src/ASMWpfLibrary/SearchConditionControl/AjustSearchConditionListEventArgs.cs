/*
 * Carries the full target list and the other rows' current targets to the adjust handler, which
 * returns the targets one row may choose.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl
{
    /// <summary>
    /// 検索対象の一覧調整イベント引数
    /// </summary>
    public class AjustSearchConditionListEventArgs : EventArgs
    {
        /// <summary>
        /// 検索対象の全一覧
        /// </summary>
        public List<string> SearchConditionList { get; private set; }

        /// <summary>
        /// 他の行で選択中の検索対象(未選択の行は空文字)
        /// </summary>
        public List<string> OtherUsageList { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AjustSearchConditionListEventArgs(List<string> searchConditionList, List<string> otherUsageList)
        {
            // Both lists are stored as passed; the control builds new lists for each call.
            this.SearchConditionList = searchConditionList;
            this.OtherUsageList = otherUsageList;
        }
    }
}
