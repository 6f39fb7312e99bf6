using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ライブ専用モニタから運用クライアントへ送るスナップショット
    /// </summary>
    [Serializable]
    public class SnapShotResult
    {
        /// <summary> 画像(JPEGのバイト列) </summary>
        public byte[] SpanShotImage { get; set; }

        /// <summary> カメラID </summary>
        public int CameraID { get; set; }
    }
}
