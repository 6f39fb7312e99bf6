using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// HourIndex
    /// </summary>
    [Serializable]
    public enum HourIndex
    {

    }
}
