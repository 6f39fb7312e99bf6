namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// カメラの映像取得方法(CameraModel.GetTarget)
    /// </summary>
    public enum EQUIPMENT_CAMERA_GET_METHOD
    {
        /// <summary>
        /// レコーダー経由
        /// </summary>
        RECORDER = EquipmentSpecific.CameraType.Recorder,
        /// <summary>
        /// カメラ直接
        /// </summary>
        DIRECT = EquipmentSpecific.CameraType.DirectCamera,
    }
}
