using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// TimeSyncSettingDataModel
    /// </summary>
    [Serializable]
    public class TimeSyncSettingDataModel
    {
    }
}
