/*
 * Holds the log auto-delete switch and the number of days logs are kept, under a ManagementSeq.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 自動削除設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class AutoDeleteSettingModel
    {
        public bool LogAutoDelFlag { get; set; }
        public int LogSaveDays { get; set; }
        public int ManagementSeq { get; set; }
    }
}
