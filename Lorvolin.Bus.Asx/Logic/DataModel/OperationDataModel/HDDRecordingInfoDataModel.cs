/*
 * Carries one HDD recording-info result for an equipment ID. Disk size and remaining capacity are
 * kept as strings and are not parsed here.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// HDD記録情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HDDRecordingInfoDataModel
    {
        public string DiskSize { get; set; }
        public int EquipmentID { get; set; }
        public int GetInfoResult { get; set; }
        /// <summary>
        /// Any DateTime property left unset stays DateTime.MinValue, and that is the only way to
        /// tell an unset time from a real one.
        /// </summary>
        public DateTime GetInfoTime { get; set; }
        public string HDDRemainingCapacity { get; set; }
        public DateTime ActualRecordingEndTime { get; set; }
        public DateTime ActualRecordingStartTime { get; set; }
        public string HDDSlotName { get; set; }
        public DateTime RecordingEndTime { get; set; }
        public DateTime RecordingStartTime { get; set; }
    }
}
