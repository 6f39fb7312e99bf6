using System;
using System.Collections.Generic;

namespace ASM300PluginSDK
{
    /// <summary> Equipment information. </summary>
    [Serializable]
    public sealed class PluginSDKEquipmentModel
    {
        /// <summary> Equipment Id</summary>
        public int EquipmentId { get; set; }

        /// <summary> Cameras of the equipment, keyed by channel id</summary>
        public Dictionary<int, PluginSDKCameraModel> CameraList { get; set; } = new Dictionary<int, PluginSDKCameraModel>();

        /// <summary> Constructor </summary>
        public PluginSDKEquipmentModel()
        {
        }
    }
}
