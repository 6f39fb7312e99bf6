using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// AdvancedSettingsDataModel
    /// </summary>
    [Serializable]
    public class AdvancedSettingsDataModel
    {
    }
}
