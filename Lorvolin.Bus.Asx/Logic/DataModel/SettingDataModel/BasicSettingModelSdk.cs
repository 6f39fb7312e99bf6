using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// BasicSettingModelSdk
    /// </summary>
    [Serializable]
    public class BasicSettingModelSdk
    {
    }
}
