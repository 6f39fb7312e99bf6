/*
 * Holds alarm settings: display and clear flags, masking period, sound output status, auto-map
 * switch and the auto-live switching values.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// アラーム設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class AlarmSettingModel
    {
        public bool AlarmDispFlag { get; set; }
        public int AlarmLinkMaskingPeriod { get; set; }
        public int AlarmSoundOutStatus { get; set; }
        public bool AlarmStateClear { get; set; }
        public int AutoLivePlaySwitchType { get; set; }
        public int AutoLiveScreenCount { get; set; }
        public int AutoLiveSwitchType { get; set; }
        public bool AutoMapSwitchFlag { get; set; }
        public int AutoRetTime { get; set; }
        /// <summary>
        /// ManagementSeq also appears in the auto-delete and basic setting models.
        /// </summary>
        public int ManagementSeq { get; set; }
    }
}
