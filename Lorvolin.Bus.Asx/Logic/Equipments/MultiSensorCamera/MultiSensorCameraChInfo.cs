/*
 * Holds the settings of one channel of a multi-sensor camera. Channel number, image format, frame
 * rate, camera ID, JPEG resolution and base stream type are fixed at construction, while logon
 * info, audio status and the current stream type stay settable.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>
    /// チャンネル情報クラス(マルチセンサーカメラ用)
    /// </summary>
    public class MultiSensorCameraChInfo
    {
        /// <summary>
        /// ログオン情報
        /// </summary>
        public LogOnInfo LogOnInfo { get; set; }

        /// <summary>
        /// 音声状態取得
        /// </summary>
        public AudioStatusComponent AudioStatus { get; set; }

        /// <summary>
        /// チャンネル番号(カメラのセンサー番号)
        /// </summary>
        public int ChNumber { get; private set; }

        /// <summary>
        /// 画像形式(CompressType)
        /// </summary>
        public int ImageFormat { get; private set; }

        /// <summary>
        /// フレームレート
        /// </summary>
        public float FrameRate { get; private set; }

        /// <summary>
        /// カメラID
        /// </summary>
        public int CameraId { get; private set; }

        /// <summary>
        /// JPEG解像度(ResolutionType)
        /// </summary>
        public int JpegResolution { get; private set; }

        /// <summary>
        /// 登録時のストリーム種別(StreamTypeを変えても元の値を保つ)
        /// </summary>
        public int BaseStreamType { get; private set; }

        /// <summary>
        /// ストリーム種別
        /// </summary>
        public int StreamType { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MultiSensorCameraChInfo(int ch, int imageFormat, float frameRate, int cameraId, int jpegResolution, int streamType)
        {
            ChNumber = ch;
            ImageFormat = imageFormat;
            FrameRate = frameRate;
            CameraId = cameraId;
            JpegResolution = jpegResolution;
            StreamType = streamType;
            // Both stream types start from the same argument, but only StreamType can be set
            // later. BaseStreamType therefore keeps the registered value for comparison.
            BaseStreamType = streamType;
            // LogOnInfo starts as a new object rather than null, while AudioStatus stays null
            // until assigned.
            LogOnInfo = new LogOnInfo();
        }
    }
}
