using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// TimelineServerSettingModel
    /// </summary>
    [Serializable]
    public class TimelineServerSettingModel
    {
    }
}
