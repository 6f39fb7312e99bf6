namespace Lorvolin.Bus.Asx.FW.DBAppLib
{
    /// <summary>
    /// 機器情報の共通定数
    /// </summary>
    public static class CommonConst
    {
        /// <summary>
        /// カメラの取得ストリーム種別（CameraModel.StreamType）
        /// </summary>
        public enum StreamType
        {
            /// <summary>自動</summary>
            AUTO = 0,
            /// <summary>ストリーム1</summary>
            STREAM1 = 1,
        }

        /// <summary>
        /// 機器種別（EquipmentModel.EquipmentType）
        /// </summary>
        public enum deviceType
        {
            /// <summary>カメラ</summary>
            CAMERA = 0,
            /// <summary>レコーダ</summary>
            DVR = 1,
        }
    }
}
