/*
 * Holds one serializable search condition: an integer ID, a title, and a list of item models, each
 * exposed as a plain get/set property over its own field.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// POS検索条件情報
    /// </summary>
    [Serializable]
    public class POSSearchConditionModel
    {
        private int _internalSearchConditionID;
        public int InternalSearchConditionID
        {
            get { return _internalSearchConditionID; }
            set { _internalSearchConditionID = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Starts as an empty list, so a new instance never returns null from Items until the
        /// setter assigns one.
        /// </summary>
        private List<POSSearchConditionItemModel> _items = new List<POSSearchConditionItemModel>();
        public List<POSSearchConditionItemModel> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
