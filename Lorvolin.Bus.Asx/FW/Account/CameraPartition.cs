using System;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// ユーザーのカメラ利用範囲
    /// </summary>
    [Serializable]
    public class CameraPartition
    {
        /// <summary>
        /// 全カメラ利用可能か
        /// </summary>
        public bool IsAllCameraUsage { get; set; }

        /// <summary>
        /// 利用可能な機器・カメラ
        /// </summary>
        public EnableCameraCollection EnableCameras { get; } = new EnableCameraCollection();
    }
}
