using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// LiveUCInfoModel
    /// </summary>
    [Serializable]
    public class LiveUCInfoModel
    {
    }
}
