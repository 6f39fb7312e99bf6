using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// DewarpControlInfoModel
    /// </summary>
    [Serializable]
    public class DewarpControlInfoModel
    {
    }
}
