using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// SearchType
    /// </summary>
    [Serializable]
    public enum SearchType
    {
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
