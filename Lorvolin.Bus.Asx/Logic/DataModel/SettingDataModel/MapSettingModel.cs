/*
 * Serializable map definition: name, detail text, image bytes, order, key, the camera icon scale,
 * and the icons placed on the map.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// マップ設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MapSettingModel
    {
        /// <summary>
        /// Begins as an empty collection, so placements can be added without a null check.
        /// </summary>
        public Collection<MapCameraArrangeModel> CameraArrangeList { get; set; } = new Collection<MapCameraArrangeModel>();
        public double CameraScale { get; set; }
        public string MapDetail { get; set; }
        public byte[] MapImage { get; set; }
        public string MapName { get; set; }
        public int MapOrder { get; set; }
        public int MapSeq { get; set; }
    }
}
