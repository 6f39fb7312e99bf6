using System;
using System.Collections.ObjectModel;

namespace ASM300PluginSDK
{
    /// <summary>
    /// 地図管理
    /// </summary>
    [Serializable]
    public sealed class MapDataModel
    {
        /// <summary>
        /// 地図連番
        /// </summary>
        public int MapSeq { get; set; }
    
        /// <summary>
        /// 地図名称
        /// </summary>
        public string MapName { get; set; }

        /// <summary>
        /// DB登録の地図画像
        /// </summary>
        public byte[] MapImage { get; set; }

        /// <summary>
        /// カメラ配置情報
        /// </summary>
        public Collection<MapCameraDataModel> CameraData { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MapDataModel() { }
    
    }

    /// <summary>
    /// Camera placement on a map. X and Y are integer coordinates on the map image.
    /// </summary>
    [Serializable]
    public sealed class MapCameraDataModel
    {
        /// <summary>
        /// カメラID
        /// </summary>
        public int CameraId { get; set; }

        /// <summary>
        /// X座標
        /// </summary>
        public int XPosition { get; set; }
        
        /// <summary>
        /// Y座標
        /// </summary>
        public int YPosition { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MapCameraDataModel() { }
    }
}
