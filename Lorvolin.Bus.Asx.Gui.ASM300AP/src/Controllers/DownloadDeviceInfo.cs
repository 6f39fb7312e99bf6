namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ダウンロードダイアログの一覧のデータクラス。
    ///  事前のデバイスリスト作成用（Indexは、まだ定まらない）
    /// </summary>
    public class DownloadDeviceInfo
    {
        /// <summary>
        /// ダウンロードダイアログにおけるダウンロードプログラムに認識する（q1等）のIndex。
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 装置管理テーブルのレコードを識別するID。
        /// </summary>
        public int EquipmentID { get; set; }

        /// <summary>
        /// レコーダ型番
        /// </summary>
        public string CatalogName { get; set; }

        /// <summary>
        /// レコーダ名。
        /// </summary>
        public string RecorderName { get; set; }

        /// <summary>
        /// カメラID。
        /// </summary>
        public int CameraID { get; set; }

        /// <summary>
        /// カメラチャネル。
        /// </summary>
        public int CameraCH { get; set; }

        /// <summary>
        /// カメラ名。
        /// </summary>
        public string CameraName { get; set; }

        /// <summary>
        /// ASR500の音声異常フラグ
        /// </summary>
        public bool ASR500AudioError { get; set; }
    }
}
