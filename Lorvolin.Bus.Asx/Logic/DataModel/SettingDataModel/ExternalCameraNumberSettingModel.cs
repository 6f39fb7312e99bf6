/*
 * Serializable record mapping an external-link camera number to a camera and its equipment, with
 * catalog names, display names and versions. It has the same fields as the controller camera
 * number model.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部連携映像番号設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExternalCameraNumberSettingModel
    {
        public int EquipmentId { get; set; }
        public int ExternalCameraId { get; set; }
        public string CameraCatalogName { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public string CameraVersion { get; set; }
        public string EquipmentCatalogName { get; set; }
        public string EquipmentName { get; set; }
        public string EquipmentVersion { get; set; }
    }
}
