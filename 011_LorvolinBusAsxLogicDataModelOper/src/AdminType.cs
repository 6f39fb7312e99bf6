using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// AdminType
    /// </summary>
    [Serializable]
    public enum AdminType
    {
        NON_ADMIN,
        NotPermitted,
        Operation,
        User,
        Normal
    }
}
