using System;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// UserDataModel
    /// </summary>
    [Serializable]
    public class UserDataModel
    {
        public int AdminFlag { get; set; }
        public int AdminFlagDirect { get; set; }
        public int IndividualGroupSetting { get; set; }
        public MaxMonitorSettingModel MaxMonitorInfo { get; set; }
        public string NewPassword { get; set; }
        public string Password { get; set; }
        public bool StartMonitorGroup { get; set; }
        public bool StartMonitorSequence { get; set; }
        public bool StartMonitorStatus { get; set; }
        public string UserId { get; set; }
        public int UserSeq { get; set; }
        public enum EnumUserAdminFlagType { Normal }
    }
}
