using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// HDDGetInfoSettingModel
    /// </summary>
    [Serializable]
    public class HDDGetInfoSettingModel
    {
        public int HDDGetInfo { get; set; }
        public int HDDRetentionPeriod { get; set; }
    }
}
