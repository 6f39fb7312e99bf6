/*
 * Serializable placement of one camera icon on a map: camera and equipment IDs, icon choice and
 * image bytes, pan-tilt type, display order and X/Y position.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// マップ設定内のカメラアイコン配置のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MapCameraArrangeModel
    {
        public int CameraArrangeSeq { get; set; }
        public int CameraDisplayOrder { get; set; }
        public int CameraIcon { get; set; }
        public int CameraId { get; set; }
        public int EquipmentId { get; set; }
        public byte[] IconImage { get; set; }
        public int PanTiltType { get; set; }
        /// <summary>
        /// Positions are doubles; this class fixes neither their unit nor their origin.
        /// </summary>
        public double XPosition { get; set; }
        public double YPosition { get; set; }
    }
}
