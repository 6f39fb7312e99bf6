using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ExDeviceSettingModel
    /// </summary>
    [Serializable]
    public class ExDeviceSettingModel
    {
    }
}
