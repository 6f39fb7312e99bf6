/*
 * Serializable record tying a controller camera number to a camera and its equipment, with catalog
 * name, display name and version for each. ControllerCameraId and CameraId are separate fields
 * with no link enforced here.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// コントローラー映像番号設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ControllerCameraNumberSettingModel
    {
        public int ControllerCameraId { get; set; }
        public int EquipmentId { get; set; }
        public string CameraCatalogName { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public string CameraVersion { get; set; }
        public string EquipmentCatalogName { get; set; }
        public string EquipmentName { get; set; }
        public string EquipmentVersion { get; set; }
    }
}
