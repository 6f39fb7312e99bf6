/*
 * Holds logon settings: authentication mode and attempt count, auto-logon user, password policy,
 * and a day limit.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 基本設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class BasicSettingModel
    {
        public int AuthenticationFlag { get; set; }
        public bool AutoLogOnFlag { get; set; }
        public int AutoLogOnUserSeq { get; set; }
        public int LimitDays { get; set; }
        public int LogOnAuthenticationCount { get; set; }
        public bool LogOnAuthenticationFlag { get; set; }
        public int ManagementSeq { get; set; }
        public int PasswordPolicy { get; set; }
        /// <summary>
        /// LimitDays is stored separately from LimitDaysFlag, and this type does not link the two.
        /// </summary>
        public bool LimitDaysFlag { get; set; }
    }
}
