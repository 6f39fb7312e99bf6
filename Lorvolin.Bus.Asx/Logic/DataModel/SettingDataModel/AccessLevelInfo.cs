using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// AccessLevelInfo
    /// </summary>
    [Serializable]
    public class AccessLevelInfo
    {
    }
}
