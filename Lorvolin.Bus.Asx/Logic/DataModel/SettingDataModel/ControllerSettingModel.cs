using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ControllerSettingModel
    /// </summary>
    [Serializable]
    public class ControllerSettingModel
    {
    }
}
