/*
 * Lists the comparison operators a POS search can use.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// POS検索の比較種別
    /// </summary>
    [Serializable]
    public enum SearchType
    {
        /// <summary>
        /// No values are given, so EQ is 0 and each member counts up to notEquals at 16, which
        /// means reordering changes every stored number.
        /// </summary>
        EQ,
        EQL,
        GE,
        GT,
        GTH,
        GreaterThan,
        GreaterThanOrEqual,
        LE,
        LT,
        LTH,
        LessThan,
        LessThanOrEqual,
        NE,
        NO,
        NON,
        equals,
        notEquals
    }
}
