using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// AutoPlaySwitchType
    /// </summary>
    [Serializable]
    public enum AutoPlaySwitchType
    {
        None
    }
}
