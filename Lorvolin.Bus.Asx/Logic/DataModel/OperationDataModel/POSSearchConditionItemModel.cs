/*
 * Describes one POS search condition as three settable values: a main item name, a SearchType sub
 * item and a value of any type. It has no logic. Because Value is stored as object, callers must
 * know which type to cast it back to.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// POS管理項目データモデルクラス
    /// </summary>
    [Serializable]
    public class POSSearchConditionItemModel
    {
        #region プロパティ

        private string _main;
        private SearchType _sub;
        /// <summary>
        /// Value may hold a boxed value type or a reference. Nothing here copies it, so a mutable
        /// reference stays shared with whoever set it.
        /// </summary>
        private object _value;

        /// <summary>
        /// POS管理項目.メイン項目プロパティ
        /// </summary>
        public string MainItem
        {
            get { return this._main; }
            set { this._main = value; }
        }

        /// <summary>
        /// POS管理項目.サブ項目プロパティ
        /// </summary>
        public SearchType SubItem
        {
            get { return this._sub; }
            set { this._sub = value; }
        }

        /// <summary>
        /// POS管理項目.値プロパティ
        /// </summary>
        public object Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        #endregion
    }
}
