/*
 * Serializable live-monitor start-up settings: whether the monitor is used, the sequence interval,
 * the start status, the start group and sequence keys, and a management key.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ライブモニター設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class LiveMonitorSettingModel
    {
        public bool MonitorUseFlag { get; set; }
        public int SequenceInterval { get; set; }
        public int StartGroupSeq { get; set; }
        /// <summary>
        /// Groups and sequences each have an unnumbered start key plus three numbered ones. All of
        /// them are independent ints that nothing here relates.
        /// </summary>
        public int StartGroupSeq1 { get; set; }
        public int StartGroupSeq2 { get; set; }
        public int StartGroupSeq3 { get; set; }
        public int StartMonitorStatus { get; set; }
        public int StartSequenceSeq { get; set; }
        public int StartSequenceSeq1 { get; set; }
        public int StartSequenceSeq2 { get; set; }
        public int StartSequenceSeq3 { get; set; }
        public int ManagementSeq { get; set; }
    }
}
