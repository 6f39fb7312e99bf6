namespace DifferenceCenter.Asx.Setting
{
    /// <summary>
    /// 機種ごとの違いを扱うカタログ名(briveBexComponent.CameraCatalogName と比べる値)
    /// </summary>
    public static class DiModel
    {
        /// <summary>
        /// 4K2Kカメラ
        /// </summary>
        public const string ModelCAMERA_4K2K = "CAMERA_4K2K";
        /// <summary>
        /// マルチセンサカメラ
        /// </summary>
        public const string ModelMULTISENSOR_CAMERA = "MULTISENSOR_CAMERA";
        /// <summary>
        /// ミリ波レーダ内蔵カメラ
        /// </summary>
        public const string ModelRADAR = "RADAR";
    }
}
