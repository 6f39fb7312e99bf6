/*
 * Describes one camera placed on a map. It holds its IDs, name, icon and pan-tilt type as ints, an
 * X/Y position as doubles, and a display order.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// マップモニター上の映像のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MapMonitorInfoCameraModel
    {
        public int CameraArrangeSeq { get; set; }
        public int CameraIcon { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public int EquipmentId { get; set; }
        public int PanTiltType { get; set; }
        /// <summary>
        /// Positions are doubles, so fractional map coordinates are kept.
        /// </summary>
        public double XPosition { get; set; }
        public double YPosition { get; set; }
        public int CameraDisplayOrder { get; set; }
    }
}
