using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// MinuteIndex
    /// </summary>
    [Serializable]
    public enum MinuteIndex
    {

    }
}
