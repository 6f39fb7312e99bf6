/*
 * Serializable user account settings. It covers identity and admin/classification codes, three
 * password fields, permissions over groups, maps and sequences, start-monitor choices, operate
 * level, PC info, a maximum-monitor setting, and creation and password-change times.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ユーザー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class UserSettingDataModel
    {
        public int AdminFlag { get; set; }
        public bool AllGroupEnabledFlag { get; set; }
        public bool AllMapEnabledFlag { get; set; }
        public bool AllSequenceEnabledFlag { get; set; }
        /// <summary>
        /// GroupPartInfo, MapPartInfo and SequencePartInfo start as empty collections of integer
        /// IDs, so none of them is null on a new object.
        /// </summary>
        public Collection<int> GroupPartInfo { get; set; } = new Collection<int>();
        public Collection<int> MapPartInfo { get; set; } = new Collection<int>();
        /// <summary>
        /// Current, old and new passwords sit side by side as plain strings; this class neither
        /// compares nor transforms them.
        /// </summary>
        public string NewPassword { get; set; }
        public string OldPassword { get; set; }
        public string Password { get; set; }
        public Collection<int> SequencePartInfo { get; set; } = new Collection<int>();
        public int StartMonitorGroup { get; set; }
        public int StartMonitorSequence { get; set; }
        public int StartMonitorStatus { get; set; }
        /// <summary>
        /// Both DateTime fields read DateTime.MinValue until they are set.
        /// </summary>
        public DateTime UpdatePassDateTime { get; set; }
        public int UserClassification { get; set; }
        public string UserId { get; set; }
        public int UserSeq { get; set; }
        public DateTime InsDateTime { get; set; }
        /// <summary>
        /// Has no initialiser, so it is null on a new object, unlike the collections above.
        /// </summary>
        public MaxMonitorSettingModel MaxMonitorInfo { get; set; }
        public int OperateLevel { get; set; }
        public string PcInfo { get; set; }
    }
}
