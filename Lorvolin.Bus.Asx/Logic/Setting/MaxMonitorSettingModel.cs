/*
 * Holds the five monitor maximums that MaxMonitorSetting reads from and writes to the
 * T_MSYSTEM_SETTING row. All five default to 0.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 最大モニター数設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MaxMonitorSettingModel
    {
        public int Live1MonitorMax { get; set; }
        public int Live2MonitorMax { get; set; }
        public int Live3MonitorMax { get; set; }
        public int LiveMonitorMax { get; set; }
        public int OpeMonitorMax { get; set; }
    }
}
