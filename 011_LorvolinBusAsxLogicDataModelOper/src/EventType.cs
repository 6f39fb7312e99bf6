using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// EventType
    /// </summary>
    [Serializable]
    public enum EventType
    {

    }
}
