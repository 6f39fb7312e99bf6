using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// OriginalAlarmSettingModel
    /// </summary>
    [Serializable]
    public class OriginalAlarmSettingModel
    {
        public bool OriginalAlarmReceptionFlag { get; set; }
        public int OriginalPortNo { get; set; }
        public int ManagementSeq { get; set; }
    }
}
