/*
 * Holds per-channel settings for a radar-linked camera and decodes image CGI responses into
 * bitmaps. RadarChInfo fixes channel number, image format, frame rate, camera ID and JPEG
 * resolution at construction. Logon data, retry control, audio status and the current stream type
 * can be replaced later. GetImageCgiRetAnalyzer turns a downloaded HTTP body into a standalone
 * Bitmap, or null when the status is not OK or the body cannot be decoded.
 */
using System;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using System.IO;
using System.Drawing;
using System.Net;
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>
    /// チャンネル情報クラス(RADAR用)
    /// </summary>
    public class RadarChInfo
    {
        private LogOnInfo _logOnInfo;
        /// <summary>
        /// ログオン情報
        /// </summary>
        public LogOnInfo LogOnInfo
        {
            set { _logOnInfo = value; }
            get { return _logOnInfo; }
        }
        
        private LogOnRetry _getUidRetry;
        /// <summary>
        /// 認証失敗時の再取得制御情報
        /// </summary>
        public LogOnRetry LogOnRetry
        {
            set { _getUidRetry = value; }
            get { return _getUidRetry; }
        }
        
        private AudioStatusComponent _audioStatus;
        /// <summary>
        /// オーディオ有効無効状態
        /// </summary>
        public AudioStatusComponent AudioStatus
        {
            set { _audioStatus = value; }
            get { return _audioStatus; }
        }

        private int _chNumber;
        /// <summary>
        /// チャンネル番号
        /// </summary>
        public int ChNumber
        {
            get { return _chNumber; }
        }

        private int _imageFormat;
        /// <summary>
        /// 画像データフォーマット
        /// </summary>
        public int ImageFormat
        {
            get { return _imageFormat; }
        }

        private float _frameRate;
        /// <summary>
        /// 現在のフレームレート
        /// </summary>
        public float FrameRate
        {
            get { return _frameRate; }
        }

        int _cameraId;
        /// <summary>
        /// カメラID
        /// </summary>
        public int CameraId
        {
            get { return _cameraId; }
        }

        int _jpegResolution;
        /// <summary>
        /// Jpeg解像度
        /// </summary>
        public int JpegResolution
        {
            get { return _jpegResolution; }
        }

        int _baseStreamType;
        /// <summary>
        /// 表示したいストリームのタイプ
        /// </summary>
        public int BaseStreamType
        {
            get { return _baseStreamType; }
        }

        /// <summary>
        /// BaseStreamType keeps the value given to the constructor, so the two may diverge once
        /// StreamType is set; if both start at 1 and StreamType is later set to 2, BaseStreamType
        /// stays 1.
        /// </summary>
        int _streamType;
        /// <summary>
        /// ビットレート制御用のストリームのタイプ
        /// </summary>
        public int StreamType
        {
            set { _streamType = value; }
            get { return _streamType; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ch">チャンネル番号</param>
        /// <param name="imageFormat">
        ///     画像データフォーマット
        ///         0: 画像非出力
        ///         1: JPEG
        ///         2: H.264
        /// </param>
        /// <param name="frameRate">フレームレート</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="JpegResolution">Jpeg解像度</param>
        /// <param name="StreamType">ビットレート制御用のストリームのタイプ</param> 
        public RadarChInfo(int ch, int imageFormat, float frameRate, int cameraId, int JpegResolution, int StreamType)
        {
            _chNumber = ch;
            _imageFormat = imageFormat;
            _frameRate = frameRate;
            _cameraId = cameraId;
            _jpegResolution = JpegResolution;
            _streamType = StreamType;
            // Both stream fields start from the same argument; only _streamType has a setter.
            _baseStreamType = StreamType;
        }
    }

    /// <summary>
    /// カメラ画像取得CGIレスポンス解析クラス(RADAR用)
    /// </summary>
    class GetImageCgiRetAnalyzer : ICgiDlRetAnalyzer
    {
        /// <summary>
        /// 後処理解析
        /// </summary>
        /// <param name="cgi">CGI名</param>
        /// <param name="aryHttpBody">HTTPボディ</param>
        /// <param name="statusCode">ステータスコード</param>
        /// <param name="authenticationErr">認証エラー状態：true:認証エラー, false 認証エラーは発生しない</param>
        /// <returns>レスポンス解析結果オブジェクト</returns>
        public object Analyze(string cgi, byte[] aryHttpBody, HttpStatusCode statusCode, bool authenticationErr)
        {
            // Stays null unless the status is 200 OK and decoding succeeds, so callers must handle
            // a null result.
            Bitmap ret = null;
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "GetImageCgiRetAnalyzer.Analyze()");
            if (HttpStatusCode.OK == statusCode)
            {
                MemoryStream ms = null;
                try
                {
                    ms = new MemoryStream(aryHttpBody);
                    // In GDI+ a Bitmap built from a stream needs that stream for its whole life.
                    // The image is therefore copied into a new Bitmap and the source disposed,
                    // which lets the MemoryStream be closed before returning.
                    using (Bitmap src = new Bitmap(ms))
                    {
                        ret = new Bitmap(src);
                    }
                }
                catch (Exception e)
                {
                    // Any decode failure, including a null or non-image body, is logged at DEBUG
                    // level and swallowed, leaving ret null.
                    APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "GetImageCgiRetAnalyzer.Analyze() ★Exception ex=" + e.Message);
                }
                finally
                {
                    // The stream is closed whether or not decoding succeeded; the returned copy
                    // does not depend on it.
                    if (ms != null)
                    {
                        ms.Close();
                        ms = null;
                    }
                }
            }

            return ret;
        }
    }
}
