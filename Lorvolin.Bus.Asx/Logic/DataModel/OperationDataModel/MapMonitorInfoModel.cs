/*
 * Describes one map with its name, detail, order, sequence and ID, a camera scale, and the cameras
 * and icons placed on it.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// マップモニター情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MapMonitorInfoModel
    {
        public double CameraScale { get; set; }
        /// <summary>
        /// Both collections start empty so items can be added directly; a setter can still replace
        /// either one, including with null.
        /// </summary>
        public Collection<MapMonitorInfoCameraModel> MapCameraData { get; set; } = new Collection<MapMonitorInfoCameraModel>();
        public string MapDetail { get; set; }
        public Collection<MapIconDataModel> MapIconData { get; set; } = new Collection<MapIconDataModel>();
        public string MapName { get; set; }
        public int MapOrder { get; set; }
        public int MapSequence { get; set; }
        public int MapId { get; set; }
    }
}
