/*
 * Serializable pair of the automatic time-sync flag and the primary sync address.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 時刻同期設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class TimeSyncSettingDataModel
    {
        public bool AutoTimeSyncFlag { get; set; }
        public string PrimarySyncAddress { get; set; }
    }
}
