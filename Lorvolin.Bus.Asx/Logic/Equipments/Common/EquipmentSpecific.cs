namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 機器固有の設定値(カメラモデルのGetTarget、FourStreamModeの値)
    /// </summary>
    public static class EquipmentSpecific
    {
        /// <summary>
        /// カメラの映像取得先(CameraModel.GetTarget)
        /// </summary>
        public enum CameraType
        {
            /// <summary>
            /// レコーダー経由
            /// </summary>
            Recorder = 1,
            /// <summary>
            /// カメラ直接
            /// </summary>
            DirectCamera = 2,
        }

        /// <summary>
        /// 4ストリームモード(CameraModel.FourStreamMode)
        /// </summary>
        public enum FourStreamMode
        {
            /// <summary>
            /// 無効
            /// </summary>
            Disabled = 0,
            /// <summary>
            /// 有効
            /// </summary>
            Enabled = 1,
        }
    }
}
