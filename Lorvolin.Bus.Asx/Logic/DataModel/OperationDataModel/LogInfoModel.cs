/*
 * Holds one log entry with its camera and equipment IDs, message ID and text, occurrence and
 * search times, and the display names for camera and equipment.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// ログ情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class LogInfoModel
    {
        public int CameraId { get; set; }
        public int CategoryDiv { get; set; }
        public int EquipmentId { get; set; }
        public string LogContents { get; set; }
        public int MessageId { get; set; }
        public DateTime OutbreakTime { get; set; }
        public bool RepFlag { get; set; }
        public DateTime SearchDateTime { get; set; }
        /// <summary>
        /// SummerTimeFlag and TimeZone are stored per entry alongside OutbreakTime and are not
        /// applied to it here.
        /// </summary>
        public bool SummerTimeFlag { get; set; }
        public int TimeZone { get; set; }
        public string DispCameraName { get; set; }
        public string DispEquipmentName { get; set; }
        public int LogSeq { get; set; }
    }
}
