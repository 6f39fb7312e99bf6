using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// AdminUserSettingModel
    /// </summary>
    [Serializable]
    public class AdminUserSettingModel
    {
        public int AdminFlag { get; set; }
        public int IndividualGroupSetting { get; set; }
        public string Password { get; set; }
        public int StartMonitorGroup { get; set; }
        public int StartMonitorSequence { get; set; }
        public int StartMonitorStatus { get; set; }
        public string UserId { get; set; }
        public int UserSeq { get; set; }
        public string NewPassword { get; set; }
    }
}
