using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムライン取得対象の映像エリア情報(1カメラ分)
    /// </summary>
    [Serializable]
    public class TimeLineAreaInfo
    {
        /// <summary>カメラID</summary>
        public int CameraID { get; set; }

        /// <summary>カメラ名</summary>
        public string CameraName { get; set; }

        /// <summary>アイコン(画面側の描画ブラシ)</summary>
        public object Icon { get; set; }

        /// <summary>録画機のIPアドレス</summary>
        public string IPAddress { get; set; }

        /// <summary>録画機のFTPポート(ASR500/VIはHTTPポート)</summary>
        public int FtpPort { get; set; }

        /// <summary>機器内ch</summary>
        public int Ch { get; set; }

        /// <summary>タイムライン描画フラグ</summary>
        public bool TimeLineFlg { get; set; }
    }
}
