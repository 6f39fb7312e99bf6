/*
 * Holds one user's account data: IDs, admin flags, passwords, start-monitor choices and a
 * monitor-limit setting. The settings-side AdminUserSettingModel builds on this type.
 */
using System;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// ユーザー情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class UserDataModel
    {
        /// <summary>
        /// OrgaUserDataModel.AdminValues.Admin is 1 and LoginAuthority.OperationAuthority is 0 for
        /// this int; no other values are defined for it.
        /// </summary>
        public int AdminFlag { get; set; }
        public int AdminFlagDirect { get; set; }
        public int IndividualGroupSetting { get; set; }
        /// <summary>
        /// MaxMonitorInfo has no initializer, so it is null until assigned.
        /// </summary>
        public MaxMonitorSettingModel MaxMonitorInfo { get; set; }
        public string NewPassword { get; set; }
        public string Password { get; set; }
        public int StartMonitorGroup { get; set; }
        public int StartMonitorSequence { get; set; }
        public int StartMonitorStatus { get; set; }
        public int UserClassification { get; set; }
        public string UserId { get; set; }
        public int UserSeq { get; set; }
        /// <summary>
        /// Normal is the only member, so its value is 0.
        /// </summary>
        public enum EnumUserAdminFlagType { Normal }
    }
}
