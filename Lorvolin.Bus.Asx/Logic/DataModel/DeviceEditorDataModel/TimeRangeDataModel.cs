using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// TimeRangeDataModel
    /// </summary>
    [Serializable]
    public class TimeRangeDataModel
    {
    }
}
