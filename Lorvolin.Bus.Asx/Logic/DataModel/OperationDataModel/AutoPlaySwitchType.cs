/*
 * None is the only member and, being 0, also the default.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 自動再生切替種別
    /// </summary>
    [Serializable]
    public enum AutoPlaySwitchType
    {
        None
    }
}
