using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// MapSettingModel
    /// </summary>
    [Serializable]
    public class MapSettingModel
    {
    }
}
