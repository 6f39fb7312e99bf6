using System;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    #region [運用ログ情報クラス]
    
    /// <summary>
    /// 運用ログ情報クラス
    /// </summary>
    [Serializable]
    public class opeLogInfo
    {
        /// <summary>
        /// 運用ログ内容
        /// </summary>
        public string logContents { get; set; }
        /// <summary>
        /// EquipmentID
        /// </summary>
        public Int32 logEquipmentId { get; set; }
        /// <summary>
        /// CameraID
        /// </summary>
        public Int32 logCameraId { get; set; }
        /// <summary>
        /// USER_SEQ
        /// </summary>
        public Int32 logUserSeq { get; set; }
        /// <summary>
        ///　ScreenID
        /// </summary>
        public string screenId { get; set; }
    }

    /// <summary>
    /// 運用ログ情報クラス
    /// </summary>
    [Serializable]
    public class opeLogInfoEx
    {
        /// <summary>
        /// 運用ログ内容
        /// </summary>
        public string logContents { get; set; }
        /// <summary>
        /// EquipmentID
        /// </summary>
        public Int32 logEquipmentId { get; set; }
        /// <summary>
        /// CameraID
        /// </summary>
        public Int32 logCameraId { get; set; }
        /// <summary>
        /// USER_ID
        /// </summary>
        public string logUserId { get; set; }
        /// <summary>
        ///　ScreenID
        /// </summary>
        public string screenId { get; set; }
    }
    #endregion
}
