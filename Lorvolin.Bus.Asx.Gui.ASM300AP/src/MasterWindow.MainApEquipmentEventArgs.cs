/*
 * Carries one camera and one equipment item together to event handlers: name, ID and channel for
 * the camera, and name, ID and type for the equipment. The values are set once in the constructor,
 * and the private setters mean handlers can read them but not change them.
 */
using System;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public partial class MasterWindow
    {
        /// <summary>
        /// 機器イベント引数（カメラと装置）
        /// </summary>
        public class MainApEquipmentEventArgs : EventArgs
        {
            /// <summary>
            /// The arguments are stored exactly as given, with no null or range checks, so a null
            /// name or a negative ID reaches handlers unchanged.
            /// </summary>
            public MainApEquipmentEventArgs(string cameraName, int cameraId, int cameraCh, string equipmentName, int equipmentId, int equipmentType)
            {
                CameraName = cameraName;
                CameraId = cameraId;
                CameraCh = cameraCh;
                EquipmentName = equipmentName;
                EquipmentId = equipmentId;
                EquipmentType = equipmentType;
            }

            /// <summary>カメラ名</summary>
            public string CameraName { get; private set; }

            /// <summary>カメラID</summary>
            public int CameraId { get; private set; }

            /// <summary>カメラチャンネル</summary>
            public int CameraCh { get; private set; }

            /// <summary>装置名</summary>
            public string EquipmentName { get; private set; }

            /// <summary>装置ID</summary>
            public int EquipmentId { get; private set; }

            /// <summary>装置種別</summary>
            public int EquipmentType { get; private set; }
        }
    }
}
