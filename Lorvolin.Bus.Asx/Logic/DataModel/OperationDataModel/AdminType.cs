/*
 * Members take 0 to 4 in order, so NON_ADMIN is 0, the default.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 管理者種別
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
