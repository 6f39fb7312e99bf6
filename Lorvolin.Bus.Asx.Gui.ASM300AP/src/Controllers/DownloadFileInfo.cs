using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ダウンロード対象のファイル情報を持つクラス
    /// </summary>
    public class DownloadFileInfo
    {
        #region Public プロパティ

        /// <summary>
        /// 機器ID
        /// </summary>
        public int EquipmentID { get; set; }

        /// <summary>
        /// 機器名
        /// </summary>
        public string RecorderName { get; set; }

        /// <summary>
        /// カメラ名
        /// </summary>
        public string CameraName { get; set; }

        /// <summary>
        /// カメララベル
        /// </summary>
        public int CameraCH { get; set; }

        /// <summary>
        /// ダウンロードするパス
        /// </summary>
        public string DirPath { get; set; }

        /// <summary>
        /// ダウンロードするファイル名
        /// </summary>
        public string DownloadFileName { get; set; }

        /// <summary>
        /// 保存するファイル名
        /// </summary>
        public string SaveFileName { get; set; }

        /// <summary>
        ///  フォーマットタイプ
        /// </summary>
        public int FormatType { get; set; }

        /// <summary>
        /// ASR500の音声異常
        /// </summary>
        public bool ASR500AudioError { get; set; }

        /// <summary>
        /// ダウンロードタイプ
        /// </summary>
        public int DownloadType { get; set; }

        #endregion
    }
}
