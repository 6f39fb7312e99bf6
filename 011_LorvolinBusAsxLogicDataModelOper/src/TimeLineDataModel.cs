using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// TimeLineDataModel
    /// </summary>
    [Serializable]
    public class TimeLineDataModel
    {
    }
}
