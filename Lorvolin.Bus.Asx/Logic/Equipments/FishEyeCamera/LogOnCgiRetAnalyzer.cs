/*
 * Turns the text body of a log-on CGI reply into a LogOnInfo that carries the outcome, the stream
 * delivery settings, the audio settings, the fisheye view options and up to 16 converted preset
 * positions. Analyze is the only entry point. It branches on the HTTP status first, then strips
 * markup with ClearHtmlTag, breaks the text into key/value pairs with SplitString, and reads the
 * UID to choose between success parsing and error-code mapping. On success, the image format and
 * the sDelivery value pick one of four static builders, and each builder returns a fresh
 * LogOnInfo; Analyze then writes the remaining fields onto that object. Small lookup helpers
 * shared by the builders map the reply's string codes to enum values, and no state is kept between
 * calls.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;

    using Lorvolin.Bus.Asx.Logic.Equipments.Common;
    using Lorvolin.Bus.Asx.FW.CgiLib;
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using Lorvolin.Bus.Asx.FW.Common;

    /// <summary>
    /// LogOn CGIレスポンス解析クラス
    /// </summary>
    public class LogOnCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// Jpeg
        /// </summary>
        private const string Jpeg = "jpeg";

        /// <summary>
        /// Mpeg4
        /// </summary>
        private const string Mpeg4 = "mpeg-4";

        /// <summary>
        /// MPEG2-3
        /// </summary>
        private const string Mpeg4_2 = "mpeg-4_2";

        /// <summary>
        /// H264
        /// </summary>
        private const string h264 = "h264";

        /// <summary>
        /// H264_2
        /// </summary>
        private const string h264_2 = "h264_2";

        /// <summary>
        /// H264_3
        /// </summary>
        private const string h264_3 = "h264_3";

        /// <summary>
        /// H264_4
        /// </summary>
        private const string h264_4 = "h264_4";

        /// <summary>
        /// H265
        /// </summary>
        private const string h265 = "h265";

        /// <summary>
        /// H265_2
        /// </summary>
        private const string h265_2 = "h265_2";

        /// <summary>
        /// H265_3
        /// </summary>
        private const string h265_3 = "h265_3";

        /// <summary>
        /// H265_4
        /// </summary>
        private const string h265_4 = "h265_4";

        /// <summary>
        /// マルチキャスト配信
        /// </summary>
        private const string Multicast = "multi";

        /// <summary>
        /// 自動ユニキャスト配信
        /// </summary>
        private const string AutoUnicast = "uni";

        /// <summary>
        /// 手動ユニキャスト配信
        /// </summary>
        private const string ManualUnicast = "uni_manual";

        /// <summary>
        /// UDPポート番号上限
        /// </summary>
        private const int MaxUdpPort = 58531;

        /// <summary>
        /// 音声モード：切
        /// </summary>
        private const string AUDIO_OFF = "0";

        /// <summary>
        /// 音声モード：入力
        /// </summary>
        private const string AUDIO_IN_1 = "1";

        /// <summary>
        /// 音声モード：入力
        /// </summary>
        private const string AUDIO_IN_IN = "in";

        /// <summary>
        /// 音声モード：出力
        /// </summary>
        private const string AUDIO_OUT = "out";

        /// <summary>
        /// 音声モード：入出力
        /// </summary>
        private const string AUDIO_INOUT = "inout";

        /// <summary>
        /// 音声モード：インタラクティブ
        /// </summary>
        private const string AUDIO_INTERACTIVE = "inout_full";

        /// <summary>
        /// 画像取得モード：1.3M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_13 = "1.3m";

        /// <summary>
        /// 画像取得モード：1.3M FG
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_13_SD = "1.3msd";

        /// <summary>
        /// 画像取得モード：2M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_20 = "2m";

        /// <summary>
        /// 画像取得モード：3M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_30 = "3m";

        /// <summary>
        /// 画像取得モード：3M FG
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_30_SD = "3msd";

        /// <summary>
        /// 画像取得モード：VGA
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_VGA = "vga";

        /// <summary>
        /// 画像取得モード：D1
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_D1 = "d1";

        /// <summary>
        /// 画像取得モード：4M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_40 = "4m";

        /// <summary>
        /// 画像取得モード：8M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_80 = "8m";

        /// <summary>
        /// 画像取得モード：9M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_90 = "9m";

        /// <summary>
        /// 画像取得モード：5M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_50 = "5m";

        /// <summary>
        /// 画像取得モード：12_5M
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_12_5 = "12_5m";

        /// <summary>
        /// マルチキャスト自動設定モード　切
        /// </summary>
        private const string MULTICAST_AUTO_SETTING_OFF = "0";

        /// <summary>
        /// マルチキャスト自動設定モード　入
        /// </summary>
        private const string MULTICAST_AUTO_SETTING_ON = "1";

        /// <summary>
        /// マルチキャスト自動設定モード　入（画像有り）
        /// </summary>
        private const string MULTICAST_AUTO_SETTING_ON_IMAGE = "2";

        /// <summary>
        /// マルチキャスト自動設定モード　切（画像無し）
        /// </summary>
        private const string MULTICAST_AUTO_SETTING_OFF_IMAGE = "3";

        /// <summary>
        /// 音声CODEC：G726
        /// </summary>
        private const string AUDIO_CODEC_G726 = "0";

        /// <summary>
        /// 音声CODEC：G711
        /// </summary>
        private const string AUDIO_CODEC_G711 = "1";

        /// <summary>
        /// 音声CODEC：AAC
        /// </summary>
        private const string AUDIO_CODEC_AAC = "2";

        /// <summary>
        /// 音声CODEC：AAC_LC
        /// </summary>
        private const string AUDIO_CODEC_AAC_LC = "3";

        /// <summary>
        /// 配信アスペクト比 4_3
        /// </summary>
        private const string RATIO_4_3 = "4_3";

        /// <summary>
        /// 配信アスペクト比 16_9
        /// </summary>
        private const string RATIO_16_9 = "16_9";

        /// <summary>
        /// 配信アスペクト比 1_1
        /// </summary>
        private const string RATIO_1_1 = "1_1";

        /// <summary>
        /// 画像モード設定値
        /// </summary>
        private const string FISHEYE_IMAGE_MODE_1PTZ = "SinglePTZ";
        /// <summary>
        /// These values, like every string constant here, are compared with exact, case-sensitive
        /// switch matching against the reply's Fisheye_ImageMode value. A camera sending "quadptz"
        /// instead of "QuadPTZ" falls to the default case, and then neither the image mode nor
        /// isFourStream is set.
        /// </summary>
        private const string FISHEYE_IMAGE_MODE_4PTZ = "QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_PANORAMA_2M = "panorama";
        private const string FISHEYE_IMAGE_MODE_WPANORAMA_2M = "wpanorama";
        private const string FISHEYE_IMAGE_MODE_PANORAMA_1M = "1m_panorama";
        private const string FISHEYE_IMAGE_MODE_WPANORAMA_1M = "1m_wpanorama";
        private const string FISHEYE_IMAGE_MODE_PANORAMA_4PTZ = "panorama_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_PANORAMA_1PTZ = "panorama_SinglePTZ";
        private const string FISHEYE_IMAGE_MODE_WPANORAMA_4PTZ = "wpanorama_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_WPANORAMA_1PTZ = "wpanorama_SinglePTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_3M = "3m_fisheye";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_13M = "1.3m_fisheye";
        private const string FISHEYE_IMAGE_MODE_4STREAM = "4stream";
        private const string FISHEYE_IMAGE_MODE_4STREAM16_9 = "4stream_r16_9";

        /// <summary>
        /// The five modes from here through 1m_panorama_fisheye take the hex-count preset
        /// conversion in Analyze, like the modes above them. They leave isFourStream false.
        /// </summary>
        private const string FISHEYE_IMAGE_MODE_WPANORAMA_FISHEYE = "wpanorama_fisheye";
        private const string FISHEYE_IMAGE_MODE_WPANORAMA_FISHEYE_1M = "1m_wpanorama_fisheye";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_4PTZ = "fisheye_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_PANORAMA_FISHEYE = "panorama_fisheye";
        private const string FISHEYE_IMAGE_MODE_PANORAMA_FISHEYE_1M = "1m_panorama_fisheye";
        /// <summary>
        /// Every mode from 9m_fisheye to the end of this list sets isFourStream in Analyze. Presets
        /// for these modes are therefore read as hundredths of a degree with zoom times 100, not as
        /// hex counts.
        /// </summary>
        private const string FISHEYE_IMAGE_MODE_FISHEYE_9M = "9m_fisheye";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_4M = "4m_fisheye";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_8M = "8m_fisheye_wpanorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_4M = "4m_fisheye_wpanorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_8M = "8m_fisheye_panorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_4M = "4m_fisheye_panorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_8M = "8m_fisheye_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_4M = "4m_fisheye_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_5M = "5m_fisheye";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_5M = "5m_fisheye_wpanorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_5M = "5m_fisheye_panorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_5M = "5m_fisheye_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_9M = "9m_fisheye_wpanorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_9M = "9m_fisheye_panorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_9M = "9m_fisheye_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_12_5M = "12_5m_fisheye";
        /// <summary>
        /// The corridor and 12_5m modes, together with 5m_fisheye_SinglePTZ and
        /// 5m_fisheye_corridor, all collapse into the single ExceptFourStream value in Analyze.
        /// After parsing, they cannot be told apart.
        /// </summary>
        private const string FISHEYE_IMAGE_MODE_CORRIDOR = "corridor";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_12_5M = "12_5m_fisheye_wpanorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_12_5M = "12_5m_fisheye_panorama";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_CORRIDOR_12_5M = "12_5m_fisheye_corridor";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_12_5M = "12_5m_fisheye_QuadPTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_1PTZ_12_5M = "12_5m_fisheye_SinglePTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_1PTZ_5M = "5m_fisheye_SinglePTZ";
        private const string FISHEYE_IMAGE_MODE_FISHEYE_CORRIDOR_5M = "5m_fisheye_corridor";
        
        /// <summary>
        /// 取り付け方 設定値
        /// </summary>
        private const string FISHEYE_UPSIDE_DOWN_WALL = "wall";
        /// <summary>
        /// Mounting values are matched exactly against Fisheye_UpsideDown. The mounting chosen here
        /// decides which preset formula Analyze applies.
        /// </summary>
        private const string FISHEYE_UPSIDE_DOWN_CEILING = "ceiling";
        private const string FISHEYE_UPSIDE_DOWN_DESKTOP = "desktop";

        /// <summary>
        /// PTZ利用可否(設定値)
        /// </summary>
        private const string FISHEYE_PTZ_ENABLED_ON = "yes";
        /// <summary>
        /// Only "yes" and "no" are recognised for Fisheye_PTZ. Any other text leaves
        /// FishEyePTZEnabled as the LogOnInfo already had it.
        /// </summary>
        private const string FISHEYE_PTZ_ENABLED_OFF = "no";
        #region ICgiRetAnalyzer メンバ

        /// <summary>
        /// CGIレスポンスの解析
        /// </summary>
        /// <param name="cgi">CGIレスポンス</param>
        /// <param name="statusCode">レスポンスステータスコード</param>
        /// <param name="authenticationErr">認証タイプが合っていない</param>
        /// <returns>解析結果オブジェクト</returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze()");
            // The result starts as NG, so every path that never reaches a builder or an explicit
            // status branch returns NG. That covers an empty body, a missing UID, a missing
            // ImageFormat, a missing or unknown sDelivery value, and unknown image formats.
            LogOnInfo loInfo = new LogOnInfo();
            loInfo.Result = LogOnResult.NG;
            // Set only while Fisheye_ImageMode is read below, and used later to choose the unit
            // system for preset triples. True means pan and tilt in hundredths of a degree with
            // zoom times 100; false means hex counts with zoom as a divisor of 100.
            bool isFourStream = false;

            // ステータスコードの判定
            if (HttpStatusCode.OK == statusCode)
            {
                // An OK reply with a null or empty body skips all parsing and returns the NG
                // object untouched. Null and empty are treated the same here.
                if (!string.IsNullOrEmpty(cgi))
                {
                    // HTTPタグ削除
                    string tagRemovedCgi = ClearHtmlTag(cgi);

                    // 文字列分解
                    Dictionary<string, string> dic = SplitString(tagRemovedCgi);

                    // UID取得
                    if (dic.ContainsKey("UID"))
                    {
                        string uid = dic["UID"];
                        // Int32.Parse throws on a UID that is not a plain integer, for example an
                        // empty value or "abc", and the exception propagates to the caller. The
                        // builders receive and store the original string uid, not the parsed
                        // number.
                        int iuid = Int32.Parse(uid);

                        // Zero or a positive UID means the log-on was accepted and the full
                        // settings are parsed. Negative values are error codes mapped in the else
                        // branch further down.
                        if (iuid >= 0)
                        {
                            // Without ImageFormat no builder runs, so Result stays NG and no
                            // delivery or UID is set. The keys below are still parsed onto the
                            // object anyway.
                            if (dic.ContainsKey("ImageFormat"))
                            {
                                // 画像形式取得
                                switch (dic["ImageFormat"])
                                {
                                    // All MPEG-4, H.264 and H.265 stream variants share one path
                                    // that needs sDelivery. If sDelivery is missing, the break
                                    // below leaves loInfo as the initial NG object.
                                    case Mpeg4:
                                    case h264_2:
                                    case h264_3:
                                    case h264_4:
                                    case h265_2:
                                    case h265_3:
                                    case h265_4:
                                    case Mpeg4_2:
                                    case h264:
                                    case h265:
                                        if (dic.ContainsKey("sDelivery"))
                                        {
                                            // Delivery is matched exactly, so "multi",
                                            // "uni_manual" and "uni" select a builder. Any other
                                            // spelling, for example "UNI", reaches the default
                                            // case and produces NG.
                                            switch (dic["sDelivery"])
                                            {
                                                case Multicast:
                                                    loInfo = SetMulticast(dic, uid);
                                                    break;
                                                case ManualUnicast:
                                                    loInfo = SetManualUnicast(dic, uid);
                                                    break;
                                                case AutoUnicast:
                                                    loInfo = SetAutoUnicast(dic, uid);
                                                    break;
                                                default:
                                                    loInfo.Result = LogOnResult.NG;
                                                    break;
                                            }
                                        }
                                        break;
                                    // The jpeg format ignores sDelivery entirely. SetJpeg always
                                    // returns Result Ok with DualJpeg delivery, whatever else the
                                    // reply holds.
                                    case Jpeg:
                                        loInfo = SetJpeg(dic, uid);
                                        break;
                                    // An unrecognised ImageFormat leaves the initial object with
                                    // NG. Parsing still continues below, so the RTSP, ratio,
                                    // fisheye and preset fields may be filled even though the
                                    // log-on is reported as failed.
                                    default:
                                        loInfo.Result = LogOnResult.NG;
                                        break;
                                }
                            }

                            // 送信タイミング制御モード(MPEG4)
                            if (dic.ContainsKey("sRtspMode_mpeg"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_mpeg"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_mpeg_1 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_mpeg_1 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_mpeg_1 = 0;
                                }
                            }

                            // 送信タイミング制御モード(MPEG4)
                            if (dic.ContainsKey("sRtspMode_mpeg_2"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_mpeg_2"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_mpeg_2 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_mpeg_2 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_mpeg_2 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H264)
                            if (dic.ContainsKey("sRtspMode_h264"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h264"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h264_1 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h264_1 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h264_1 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H264_2)
                            if (dic.ContainsKey("sRtspMode_h264_2"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h264_2"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h264_2 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h264_2 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h264_2 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H264_3)
                            if (dic.ContainsKey("sRtspMode_h264_3"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h264_3"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h264_3 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h264_3 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h264_3 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H264_4)
                            if (dic.ContainsKey("sRtspMode_h264_4"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h264_4"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h264_4 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h264_4 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h264_4 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H265)
                            if (dic.ContainsKey("sRtspMode_h265"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h265"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h265_1 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h265_1 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h265_1 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H265_2)
                            if (dic.ContainsKey("sRtspMode_h265_2"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h265_2"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h265_2 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h265_2 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h265_2 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H265_3)
                            if (dic.ContainsKey("sRtspMode_h265_3"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h265_3"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h265_3 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h265_3 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h265_3 = 0;
                                }
                            }

                            // 送信タイミング制御モード(H265_4)
                            if (dic.ContainsKey("sRtspMode_h265_4"))
                            {
                                int mode = Int32.Parse(dic["sRtspMode_h265_4"]);
                                if (mode == 1)
                                {
                                    loInfo.RtspMode_h265_4 = 1;
                                }
                                else if (mode == 0)
                                {
                                    loInfo.RtspMode_h265_4 = 2;
                                }
                                else
                                {
                                    loInfo.RtspMode_h265_4 = 0;
                                }
                            }

                            // 配信アスペクト比取得
                            if (dic.ContainsKey("ratio"))
                            {
                                switch (dic["ratio"])
                                {
                                    case RATIO_4_3:
                                        loInfo.Ratio = RatioType.four_three;
                                        break;

                                    case RATIO_16_9:
                                        loInfo.Ratio = RatioType.sixteen_nine;
                                        break;

                                    case RATIO_1_1:
                                        loInfo.Ratio = RatioType.one_one;
                                        break;

                                    default:
                                        break;
                                }
                            }

                            // 配信ビットレート取得
                            if (dic.ContainsKey("iResolution"))
                            {
                                int bitrate;

                                // Unlike the RTSP mode keys, this one uses TryParse, so bad input
                                // does not throw. "1536" stores 1536, while "abc" or an empty
                                // value stores 0.
                                if (Int32.TryParse(dic["iResolution"], out bitrate))
                                {
                                    loInfo.Resolution = bitrate;
                                }
                                else
                                {
                                    loInfo.Resolution = 0;
                                }
                            }

                            // 画像モード取得
                            if (dic.ContainsKey("Fisheye_ImageMode"))
                            {
                                switch (dic["Fisheye_ImageMode"])
                                {
                                    case FISHEYE_IMAGE_MODE_1PTZ:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.SinglePTZ;
                                        break;

                                    case FISHEYE_IMAGE_MODE_4PTZ:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.QuadPTZ;
                                        break;

                                    case FISHEYE_IMAGE_MODE_PANORAMA_2M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama2m;
                                        break;

                                    case FISHEYE_IMAGE_MODE_WPANORAMA_2M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama2m;
                                        break;

                                    case FISHEYE_IMAGE_MODE_PANORAMA_1M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama1m;
                                        break;

                                    case FISHEYE_IMAGE_MODE_WPANORAMA_1M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama1m;
                                        break;

                                    case FISHEYE_IMAGE_MODE_PANORAMA_4PTZ:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_QuadPTZ;
                                        break;

                                    case FISHEYE_IMAGE_MODE_PANORAMA_1PTZ:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_SinglePTZ;
                                        break;

                                    case FISHEYE_IMAGE_MODE_WPANORAMA_4PTZ:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_QuadPTZ;
                                        break;

                                    case FISHEYE_IMAGE_MODE_WPANORAMA_1PTZ:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_SinglePTZ;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_3M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye3m;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_13M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye13m;
                                        break;

                                    // The two four-stream modes are remembered here because the
                                    // PTZ step below compares against them to force PTZ off.
                                    case FISHEYE_IMAGE_MODE_4STREAM:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.FourStream;
                                        break;

                                    case FISHEYE_IMAGE_MODE_4STREAM16_9:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.FourStream16_9;
                                        break;

                                    case FISHEYE_IMAGE_MODE_WPANORAMA_FISHEYE:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_Fisheye;
                                        break;

                                    case FISHEYE_IMAGE_MODE_WPANORAMA_FISHEYE_1M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_Fisheye1m;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_4PTZ:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye_QuadPTZ;
                                        break;

                                    case FISHEYE_IMAGE_MODE_PANORAMA_FISHEYE:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_Fisheye;
                                        break;

                                    case FISHEYE_IMAGE_MODE_PANORAMA_FISHEYE_1M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_Fisheye1m;
                                        break;

                                    // From this case to the end of the switch, every branch sets
                                    // isFourStream. Presets for these modes go through the
                                    // hundredths-of-a-degree conversion.
                                    case FISHEYE_IMAGE_MODE_FISHEYE_9M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye9m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_4M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye4m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_8M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_Fisheye8m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_4M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_Fisheye4m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_8M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_Fisheye8m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_4M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_Fisheye4m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_8M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye8m_QuadPTZ;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_4M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye4m_QuadPTZ;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_5M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye5m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_5M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_Fisheye5m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_5M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_Fisheye5m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_5M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye5m_QuadPTZ;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_9M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.WPanorama_Fisheye9m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_9M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Panorama_Fisheye9m;
                                        isFourStream = true;
                                        break;

                                    case FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_9M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.Fisheye9m_QuadPTZ;
                                        isFourStream = true;
                                        break;

                                    // Nine mode strings share the ExceptFourStream value and also
                                    // set isFourStream. Their presets are converted the same way
                                    // as the 9m, 8m, 5m and 4m fisheye modes.
                                    case FISHEYE_IMAGE_MODE_CORRIDOR:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_CORRIDOR_5M:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_12_5M:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_1PTZ_5M:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_12_5M:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_1PTZ_12_5M:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_12_5M:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_CORRIDOR_12_5M:
                                    case FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_12_5M:
                                        loInfo.FishEyeImageMode = FishEyeImageModeType.ExceptFourStream;
                                        isFourStream = true;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // 取り付け方取得
                            if (dic.ContainsKey("Fisheye_UpsideDown"))
                            {
                                switch (dic["Fisheye_UpsideDown"])
                                {
                                    case FISHEYE_UPSIDE_DOWN_WALL:
                                        loInfo.FishEyeUpsideDown = FishEyeUpsideDownType.Wall;
                                        break;

                                    case FISHEYE_UPSIDE_DOWN_CEILING:
                                        loInfo.FishEyeUpsideDown = FishEyeUpsideDownType.Ceiling;
                                        break;

                                    case FISHEYE_UPSIDE_DOWN_DESKTOP:
                                        loInfo.FishEyeUpsideDown = FishEyeUpsideDownType.Desktop;
                                        break;

                                    default:
                                        break;
                                }
                            }

                             // PTZ機能可否取得
                            if (dic.ContainsKey("Fisheye_PTZ"))
                            {
                                // This step depends on FishEyeImageMode having been parsed above.
                                // "yes" is turned into Off when the mode is FourStream or
                                // FourStream16_9, and an information line is logged in that case.
                                switch (dic["Fisheye_PTZ"])
                                {
                                    case FISHEYE_PTZ_ENABLED_ON:
                                        if (loInfo.FishEyeImageMode != FishEyeImageModeType.FourStream && loInfo.FishEyeImageMode != FishEyeImageModeType.FourStream16_9)
                                        {
                                            // set PTZ is available
                                            loInfo.FishEyePTZEnabled = FishEyePTZEnabledType.On;
                                        }
                                        else
                                        {
                                            // set PTZ is not available
                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze()　" + "ASM200 is not supported PTZ of FourStreamMode");
                                            loInfo.FishEyePTZEnabled = FishEyePTZEnabledType.Off;
                                        }
                                        break;

                                    // "no" always gives Off regardless of image mode. Values other
                                    // than "yes" and "no" leave the field as it was.
                                    case FISHEYE_PTZ_ENABLED_OFF:
                                        // set PTZ is not available
                                        loInfo.FishEyePTZEnabled = FishEyePTZEnabledType.Off;
                                        break;

                                    default:
                                        break;
                                }
                            }

                            // プリセット情報取得
                            for ( int presetNo = 1; presetNo <= 16; presetNo++ )
                            {
                                string presetInfo = "Fisheye_Preset" + presetNo.ToString("00");

                                if (dic.ContainsKey(presetInfo))
                                {
                                    // Empty fields are dropped during the split. "1A,,2B" yields
                                    // two parts and is skipped by the length check below, as is
                                    // any entry with four or more parts.
                                    string[] presetData = dic[presetInfo].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                                    // Only entries with exactly pan, tilt and zoom are converted
                                    // and stored. Any other shape is ignored without a log line.
                                    if (presetData.Length == 3)
                                    {
                                        // Each part is parsed as hexadecimal, so "2328" becomes
                                        // 9000. Text that is not valid hex throws FormatException
                                        // out of Analyze, and an eight-digit value with the top
                                        // bit set, such as "FFFFFFFF", comes back negative (−1).
                                        int pan = System.Convert.ToInt32(presetData[0], 16);
                                        int tilt = System.Convert.ToInt32(presetData[1], 16);
                                        int zoom = System.Convert.ToInt32(presetData[2], 16);

                                        // All four values start at zero. If FishEyeUpsideDown
                                        // matches none of the mounting cases below, roll, pitch
                                        // and yaw stay 0 while mag is still computed from the
                                        // zoom.
                                        double roll = 0.0;
                                        double pitch = 0.0;
                                        double yaw = 0.0;
                                        double mag = 0.0;

                                        LogOnInfo.PresetInfo storePresetInfo = null;

                                        // Four-stream path: pan and tilt are in hundredths of a
                                        // degree, and zoom is the magnification times 100.
                                        if (true == isFourStream)
                                        {
                                            // 4分割
                                            // 取り付け方別にコンバート
                                            switch (loInfo.FishEyeUpsideDown)
                                            {
                                                case FishEyeUpsideDownType.Ceiling:
                                                    {
                                                        // パン（0～35999[0.01deg]）
                                                        if ((36000 <= pan) || (pan < 0))
                                                        {
                                                            pan = 0;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                        }

                                                        // チルト（0～9000[0.01deg]）
                                                        if (tilt > 9000)
                                                        {
                                                            tilt = 9000;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }
                                                        else if (tilt < 0)
                                                        {
                                                            tilt = 0;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }

                                                        // 符号を反転してからラジアンに変換する
                                                        // ロール（Pan 0～359°を、2π～0rad）
                                                        roll = (2 * Math.PI) - 0.00017453292519943294 * pan;

                                                        // ピッチ（Tilt 0～90°を、0～1.5rad）
                                                        pitch = 0.00017453292519943294 * tilt;

                                                        // ヨー（0rad固定）
                                                        yaw = (double)0;
                                                    }
                                                    break;

                                                // In this unit system the desktop case repeats the
                                                // ceiling case step for step, so both mountings
                                                // yield the same roll, pitch and yaw for the same
                                                // preset.
                                                case FishEyeUpsideDownType.Desktop:
                                                    {
                                                        // パン（0～359.99[deg]）
                                                        if ((36000 <= pan) || (pan < 0))
                                                        {
                                                            pan = 0;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                        }

                                                        // チルト（0～90[deg]）
                                                        if (tilt > 9000)
                                                        {
                                                            tilt = 9000;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }
                                                        else if (tilt < 0)
                                                        {
                                                            tilt = 0;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }

                                                        // 符号を反転してからラジアンに変換する
                                                        // ロール（Pan 0～359°を、2π～0rad）
                                                        roll = (2 * Math.PI) - 0.00017453292519943294 * pan;

                                                        // ピッチ（Tilt 0～90°を、0～1.5rad）
                                                        pitch = 0.00017453292519943294 * tilt;

                                                        // ヨー（0rad固定）
                                                        yaw = (double)0;
                                                    }
                                                    break;

                                                // Wall mounting keeps roll at zero. Tilt may be
                                                // negative here, −9000 to 9000, and pan is treated
                                                // as a sideways sweep turned into yaw.
                                                case FishEyeUpsideDownType.Wall:
                                                    {
                                                        // パン（0～359.99[deg]）
                                                        // ロール（0固定）
                                                        roll = 0;

                                                        // チルト（-90～90[deg]）
                                                        // ピッチ（符号を反転してラジアンに変換する）
                                                        if (tilt > 9000)
                                                        {
                                                            tilt = 9000;
                                                        }
                                                        else if (tilt < (-9000))
                                                        {
                                                            tilt = (-9000);
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }
                                                        // The sign is flipped while converting to radians.
                                                        // Tilt 3000 (30°) gives −π/6 ≈ −0.524, and tilt
                                                        // −9000 gives +π/2.
                                                        pitch = -0.00017453292519943294 * tilt;

                                                        // フレーム座標系における回転のヨー（-0.5π～0.5π）
                                                        if (pan < 0)
                                                        {
                                                            pan = 0;
                                                        }
                                                        else if (pan > 18000)
                                                        {
                                                            pan = 18000;
                                                        }

                                                        // Pan is re-centred on 9000, so yaw spans −π/2 to
                                                        // +π/2. Pan 13500 gives 4500 × π/18000 = π/4 ≈
                                                        // 0.785, pan 0 gives −π/2, and pan 9000 gives 0.
                                                        yaw = 0.00017453292519943294 * (pan - 9000);
                                                    }
                                                    break;
                                            }

                                            // ズーム（1.0～）
                                            // 小数点第1位以下切り捨て
                                            mag = (double)zoom / 100;
                                            // Truncating keeps one decimal place without rounding.
                                            // Zoom 123 gives 1.23 → 12.3 → 12 → 1.2, and zoom 250
                                            // gives 2.5.
                                            mag = Math.Truncate(mag * 10) / 10;

                                            // Only a lower bound applies in this branch. Zoom 50
                                            // gives 0.5, which is raised to 1.0 and logged, while
                                            // a large value such as 2000 passes through as 20.0.
                                            if (mag < (double)1.0)
                                            {
                                                mag = (double)1.0;
                                                APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 zoom=" + presetData[2]);
                                            }
                                        }
                                        else
                                        {
                                            // 4分割以外
                                            // 取り付け方別にコンバート
                                            switch (loInfo.FishEyeUpsideDown)
                                            {
                                                case FishEyeUpsideDownType.Ceiling:
                                                    {
                                                        // パン（0～2047、63488～65535[HEX]）
                                                        if ((2048 <= pan) && (pan < 63488))
                                                        {
                                                            pan = 1024;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                        }
                                                        else if (pan > 65535)
                                                        {
                                                            pan = 0;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                        }

                                                        // チルト（0～1023[HEX]）
                                                        if (tilt >= 1024)
                                                        {
                                                            tilt = 512;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }

                                                        // ロール(Panをラジアンに変換する)
                                                        if (pan < 2048)
                                                        {
                                                            roll = (2 * Math.PI * pan / (double)4096);
                                                        }
                                                        else
                                                        {
                                                            roll = (2 * Math.PI * (pan - 61440) / (double)4096);
                                                        }

                                                        // ピッチ(Tilt 0～1023[HEX]を、0～1.5ラジアンに変換する、（）内は未変換の値)
                                                        pitch = 1.5707963267948966 * ((double)tilt / (double)1024);

                                                        // ヨー（0ラジアン固定）
                                                        yaw = 0;
                                                    }
                                                    break;

                                                case FishEyeUpsideDownType.Desktop:
                                                    {
                                                        // パン（0～2047、63488～65535[HEX]）
                                                        if ((2048 <= pan) && (pan < 63488))
                                                        {
                                                            pan = 1024;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                        }
                                                        else if (pan > 65535)
                                                        {
                                                            pan = 0;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                        }

                                                        // チルト（1024～2047[hex](符号を反転して計算する)）
                                                        if ((tilt < 1024) || (tilt >= 2048))
                                                        {
                                                            tilt = 1536;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }

                                                        // 符号を反転してからラジアンに変換する
                                                        // ロール(Pan 1月0～4095位に、次の0000～07ff hexことを0～2048位に、次の0801～0FFFの部位を0～2047に変換する)
                                                        pan = pan & 0xFFF;
                                                        if (pan <= 0x800)
                                                        {
                                                            pan = Math.Abs(0x800 - pan);
                                                        }
                                                        else
                                                        {
                                                            pan = 4096 - Math.Abs(pan - 2048);
                                                        }

                                                        // 符号付きの値に変換
                                                        if ((pan >= 2048) && (pan < 4096))
                                                        {
                                                            pan |= 0xf000;
                                                        }

                                                        // Tilt is turned around within its range: 1024 stays
                                                        // 1024 (pitch π/2), 1536 becomes 512 (π/4), and 2047
                                                        // becomes 1 (almost 0).
                                                        tilt = (int)Math.Abs(2048 - tilt);

                                                        // Uses the same roll formula as the ceiling case. A
                                                        // raw pan of 0 becomes 2048, then 0xF800, then 2048
                                                        // again, giving π; a raw pan of 0x200 becomes 1536,
                                                        // giving 3π/4.
                                                        if (pan < 2048)
                                                        {
                                                            roll = (2 * Math.PI * pan / (double)4096);
                                                        }
                                                        else
                                                        {
                                                            roll = (2 * Math.PI * (pan - 61440) / (double)4096);
                                                        }

                                                        // ピッチ(チルト(後)、1月1024で割り、1.5πを掛けて計算する、具合的に、1月1024=0x400と1.5πの意味)
                                                        pitch = 1.5707963267948966 * ((double)tilt / (double)1024);

                                                        // ヨー
                                                        yaw = (double)0;
                                                    }
                                                    break;

                                                // Wall mounting in hex counts keeps roll at zero.
                                                // Tilt and pan are both re-centred so that pitch and
                                                // yaw can be negative.
                                                case FishEyeUpsideDownType.Wall:
                                                    {
                                                        // パン（-512～511hex）
                                                        // ロール（0固定）
                                                        roll = (double)0;

                                                        // チルト（-512～511hex）
                                                        // ピッチ
                                                        if ((tilt > 0) && (tilt < 2048))
                                                        {
                                                            tilt = tilt - 1024;
                                                        }
                                                        else if (tilt == 0)
                                                        {
                                                            tilt = (-512);
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }
                                                        else if (tilt >= 2048)
                                                        {
                                                            tilt = 512;
                                                            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 tilt=" + presetData[1]);
                                                        }
                                                        pitch = 1.5707963267948966 * (double)((double)tilt / (double)1024);

                                                        // フレーム座標系における回転のヨー（-512～1535hex）
                                                        if ((pan >= 0xFC00) && (pan <= 0xFFFF))
                                                        {
                                                            pan = pan - 0x10000;
                                                        }
                                                        else if ((pan < 0) || (pan >= 1024))
                                                        {
                                                            if ((pan >= 1024) && (pan < 2048))
                                                            {
                                                                pan = 512;
                                                                APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                            }
                                                            else if ((pan >= 0xF800) && (pan < 0xFC00))
                                                            {
                                                                pan = -512;
                                                                APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 pan=" + presetData[0]);
                                                            }
                                                        }
                                                        // Pan −512 gives a yaw of −π/4, pan 512 gives π/4,
                                                        // and pan 0 gives 0.
                                                        yaw = 1.5707963267948966 * (double)((double)pan / (double)1024);
                                                    }
                                                    break;
                                            }

                                            // ズーム（1.0～16.0）
                                            mag = (double)100 / zoom;

                                            // 小数点第1位以下切り捨て
                                            mag = Math.Truncate(mag * 10) / 10;

                                            // The result is held within 1.0 to 16.0 with a log
                                            // line at each bound. Zoom 200 gives 0.5, raised to
                                            // 1.0; zoom 5 gives 20, lowered to 16.0; a negative
                                            // zoom gives a negative value, raised to 1.0.
                                            if (mag < (double)1.0)
                                            {
                                                mag = (double)1.0;
                                                APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 zoom=" + presetData[2]);
                                            }
                                            else if (mag > 16.0)
                                            {
                                                mag = (double)16.0;
                                                APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " 範囲外 zoom=" + presetData[2]);
                                            }
                                        }

                                        // Built only for three-part presets, after the
                                        // mounting-specific conversion and the zoom clamp, so the
                                        // stored values are always the adjusted ones.
                                        storePresetInfo = new LogOnInfo.PresetInfo(roll, pitch, yaw, mag);

                                        // プリセット情報をディクショナリに格納
                                        loInfo.FishEyePresetList.Add(presetNo, storePresetInfo);

                                        // 解析結果OID（ハードウェアで定義されている角度位置、ズーム倍率）をログ出力
                                        APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze() プリセット" + presetNo.ToString() + " Roll=" + roll.ToString() + ", Picth=" + pitch.ToString() + ", Yaw=" + yaw.ToString() + ", Zoom=" + mag.ToString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Negative UIDs map to specific failures: −1 to UserExcess, −2 to
                            // StreamTypeMismatchError, −3 to StreamTypeOffError and −4 to CHError.
                            // Any other negative value, such as −5, gives NG. None of the settings
                            // keys are read on this path.
                            switch (iuid)
                            {
                                // ユーザー数エラー
                                case -1:
                                    loInfo.Result = LogOnResult.UserExcess;
                                    break;

                                // 種別不一致エラー
                                case -2:
                                    loInfo.Result = LogOnResult.StreamTypeMismatchError;
                                    break;

                                // 種別設定エラー
                                case -3:
                                    loInfo.Result = LogOnResult.StreamTypeOffError;
                                    break;

                                // 状態エラー
                                case -4:
                                    loInfo.Result = LogOnResult.CHError;
                                    break;

                                default:
                                    loInfo.Result = LogOnResult.NG;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        //ログオン失敗
                        loInfo.Result = LogOnResult.NG;
                    }
                }
            }
            // 認証エラーの場合
            else if (HttpStatusCode.Unauthorized == statusCode)
            {
                // 認証エラー
                if (authenticationErr)
                {
                    // On a 401 the body is not parsed at all. The authenticationErr flag alone
                    // decides between AuthenticationErr and UserAttestationError.
                    loInfo.Result = LogOnResult.AuthenticationErr;
                }
                else
                {
                    // ユーザ認証エラー
                    loInfo.Result = LogOnResult.UserAttestationError;
                }
            }
            else
            {
                //ログオン失敗
                loInfo.Result = LogOnResult.NG;
            }

            // Exactly one LogOnInfo is returned on every path that does not throw. On success it
            // is the object created by whichever builder ran, with the common fields added
            // afterwards.
            return loInfo;
        }

        /// <summary>
        /// マルチキャスト配信パラメータ設定
        /// </summary>
        /// <param name="dic">CGIレスポンス解析結果ディクショナリ</param>
        /// <param name="uid">UID</param>
        /// <returns>解析結果オブジェクト</returns>
        private static LogOnInfo SetMulticast(Dictionary<string, string> dic, string uid)
        {
            // Builds the multicast result; it is called from Analyze only when sDelivery is
            // "multi".
            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetMulticast()");
            LogOnInfo logOnInfo = new LogOnInfo();
            // Result turns Ok only after all four address parts and iMultiPort are found. If any
            // is missing, the caller gets a fresh object with Result NG and without delivery, UID
            // or address set.
            logOnInfo.Result = LogOnResult.NG;
            // The address is assembled piece by piece and written to the result only once the port
            // has also been found.
            StringBuilder multicastAddress = new StringBuilder();

            // マルチキャストアドレス
            if (dic.ContainsKey("iMultiAdd1"))
            {
                multicastAddress.Append(dic["iMultiAdd1"]);

                if (dic.ContainsKey("iMultiAdd2"))
                {
                    multicastAddress.Append("." + dic["iMultiAdd2"]);

                    if (dic.ContainsKey("iMultiAdd3"))
                    {
                        multicastAddress.Append("." + dic["iMultiAdd3"]);

                        if (dic.ContainsKey("iMultiAdd4"))
                        {
                            multicastAddress.Append("." + dic["iMultiAdd4"]);

                            // マルチキャストポート番号
                            if (dic.ContainsKey("iMultiPort"))
                            {
                                // A non-numeric port throws from Int32.Parse before any of the
                                // following fields are set.
                                logOnInfo.UdpPort = Int32.Parse(dic["iMultiPort"]);
                                logOnInfo.MulticastAddress = multicastAddress.ToString();
                                logOnInfo.Delivery = Delivery.Multicast;
                                logOnInfo.Uid = uid;
                                logOnInfo.Result = LogOnResult.Ok;

                                // マルチキャスト自動設定モード
                                if (dic.ContainsKey("iMultiAuto"))
                                {
                                    // Each per-stream auto-setting key is optional and independent
                                    // of the others. An absent key leaves its field unchanged, and
                                    // an unrecognised value maps to None.
                                    logOnInfo.MultiAutoSettingMode_Mpeg_1 = SetMulticastAutoSetting(dic["iMultiAuto"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_mpeg_2"))
                                {
                                    logOnInfo.MultiAutoSettingMode_Mpeg_2 = SetMulticastAutoSetting(dic["iMultiAuto_mpeg_2"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h264"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H264_1 = SetMulticastAutoSetting(dic["iMultiAuto_h264"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h264_2"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H264_2 = SetMulticastAutoSetting(dic["iMultiAuto_h264_2"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h264_3"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H264_3 = SetMulticastAutoSetting(dic["iMultiAuto_h264_3"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h264_4"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H264_4 = SetMulticastAutoSetting(dic["iMultiAuto_h264_4"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h265"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H265_1 = SetMulticastAutoSetting(dic["iMultiAuto_h265"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h265_2"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H265_2 = SetMulticastAutoSetting(dic["iMultiAuto_h265_2"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h265_3"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H265_3 = SetMulticastAutoSetting(dic["iMultiAuto_h265_3"]);
                                }

                                if (dic.ContainsKey("iMultiAuto_h265_4"))
                                {
                                    logOnInfo.MultiAutoSettingMode_H265_4 = SetMulticastAutoSetting(dic["iMultiAuto_h265_4"]);
                                }

                                // 音声モード取得
                                if (dic.ContainsKey("aEnable"))
                                {
                                    logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);

                                    // 音声ビットレート
                                    if (dic.ContainsKey("aBitrate"))
                                    {
                                        logOnInfo.AudioBitrate = SetAudioBitrate(Int32.Parse(dic["aBitrate"]));

                                        // 入力送出間隔(ms)
                                        if (dic.ContainsKey("aInterval"))
                                        {
                                            logOnInfo.InInterval = Int32.Parse(dic["aInterval"]);
                                            // The audio port is the video port plus 1000, so
                                            // iMultiPort 37004 gives 38004. It is assigned only
                                            // when aInterval is present, which means aEnable and
                                            // aBitrate must also be present.
                                            logOnInfo.AudioUdpPort = logOnInfo.UdpPort + 1000;

                                            // 出力受信間隔(ms)
                                            if (dic.ContainsKey("aOutInterval"))
                                            {
                                                logOnInfo.OutInterval = Int32.Parse(dic["aOutInterval"]);

                                                // 出力UDPポート番号を取得
                                                if (dic.ContainsKey("aOutPort"))
                                                {
                                                    logOnInfo.OutPort = Int32.Parse(dic["aOutPort"]);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The codec is read independently of the aEnable chain. It runs
                                // last, so for AAC (code "2" or "3") the interval is forced to 20
                                // even when aInterval supplied a different value.
                                if (dic.ContainsKey("aEnc"))
                                {
                                    logOnInfo.AudioCodec = SetAudioCodec(dic["aEnc"]);

                                    if (logOnInfo.AudioCodec == AudioCodecType.AAC)
                                    {
                                        logOnInfo.InInterval = 20;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return logOnInfo;
        }

        /// <summary>
        /// 手動ユニキャスト配信パラメータ設定
        /// </summary>
        /// <param name="dic">CGIレスポンス解析結果ディクショナリ</param>
        /// <param name="uid">UID</param>
        /// <returns>解析結果オブジェクト</returns>
        private static LogOnInfo SetManualUnicast(Dictionary<string, string> dic, string uid)
        {
            // Builds the manual unicast result; it is called from Analyze only when sDelivery is
            // "uni_manual".
            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetManualUnicast()");
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;

            // 手動ユニキャストポート番号
            if (dic.ContainsKey("iUniPort"))
            {
                logOnInfo.UdpPort = Int32.Parse(dic["iUniPort"]);
                logOnInfo.Delivery = Delivery.ManualUnicast;
                logOnInfo.Uid = uid;
                logOnInfo.Result = LogOnResult.Ok;

                // 音声モード取得
                if (dic.ContainsKey("aEnable"))
                {
                    // Same chained audio reading as in the multicast builder. The difference is
                    // that the audio port comes from aInPort instead of being derived from the
                    // video port.
                    logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);

                    // 音声ビットレート
                    if (dic.ContainsKey("aBitrate"))
                    {
                        logOnInfo.AudioBitrate = SetAudioBitrate(Int32.Parse(dic["aBitrate"]));

                        // 入力送出間隔(ms)
                        if (dic.ContainsKey("aInterval"))
                        {
                            logOnInfo.InInterval = Int32.Parse(dic["aInterval"]);

                            // 入力UDPポート番号
                            if (dic.ContainsKey("aInPort"))
                            {
                                // aInPort is read only after aInterval, and aOutInterval and
                                // aOutPort are read only after aInPort. A reply without aInPort
                                // therefore also loses the output interval and output port.
                                logOnInfo.AudioUdpPort = Int32.Parse(dic["aInPort"]);

                                // 出力受信間隔(ms)
                                if (dic.ContainsKey("aOutInterval"))
                                {
                                    logOnInfo.OutInterval = Int32.Parse(dic["aOutInterval"]);

                                    // 出力UDPポート番号
                                    if (dic.ContainsKey("aOutPort"))
                                    {
                                        logOnInfo.OutPort = Int32.Parse(dic["aOutPort"]);
                                    }
                                }
                            }
                        }
                    }
                }

                if (dic.ContainsKey("aEnc"))
                {
                    // AAC forces an input interval of 20, overwriting any value taken from
                    // aInterval above.
                    logOnInfo.AudioCodec = SetAudioCodec(dic["aEnc"]);

                    if (logOnInfo.AudioCodec == AudioCodecType.AAC)
                    {
                        logOnInfo.InInterval = 20;
                    }
                }
            }

            return logOnInfo;
        }

        /// <summary>
        /// 自動ユニキャスト配信パラメータ設定
        /// </summary>
        /// <param name="dic">CGIレスポンス解析結果ディクショナリ</param>
        /// <param name="uid">UID</param>
        /// <returns>解析結果オブジェクト</returns>
        private static LogOnInfo SetAutoUnicast(Dictionary<string, string> dic, string uid)
        {
            // Builds the automatic unicast result; it is called from Analyze only when sDelivery
            // is "uni".
            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetAutoUnicast()");
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;

            // ランダムポート番号
            int randomPortNumber = RandomUdpPort.NextPortNumber();
            // The video port does not come from the reply. It is taken from
            // RandomUdpPort.NextPortNumber at every call.
            logOnInfo.UdpPort = randomPortNumber;
            logOnInfo.Delivery = Delivery.AutoUnicast;
            logOnInfo.Uid = uid;
            // Result is Ok unconditionally here; no key in the reply can make this builder fail,
            // apart from exceptions thrown by the parsing below.
            logOnInfo.Result = LogOnResult.Ok;

            // 音声モード取得
            if (dic.ContainsKey("aEnable"))
            {
                logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);
                // The audio port is offset from the video port by the difference between the
                // MPEG4Port_MaxValue and MPEG4Port_MinValue settings. If they differ by D, video
                // port P gives audio port P + D. The port is set as soon as aEnable exists,
                // without waiting for the rest of the chain.
                logOnInfo.AudioUdpPort = logOnInfo.UdpPort + ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue") - ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue");

                // 音声ビットレート
                if (dic.ContainsKey("aBitrate"))
                {
                    // The bitrate, interval and output keys follow the same chain as in the other
                    // builders. There is no aInPort step here because the audio port was already
                    // derived above.
                    logOnInfo.AudioBitrate = SetAudioBitrate(Int32.Parse(dic["aBitrate"]));

                    // 入力送出間隔(ms)
                    if (dic.ContainsKey("aInterval"))
                    {
                        logOnInfo.InInterval = Int32.Parse(dic["aInterval"]);

                        // 出力受信間隔(ms)
                        if (dic.ContainsKey("aOutInterval"))
                        {
                            logOnInfo.OutInterval = Int32.Parse(dic["aOutInterval"]);

                            // 出力UDPポート番号
                            if (dic.ContainsKey("aOutPort"))
                            {
                                logOnInfo.OutPort = Int32.Parse(dic["aOutPort"]);
                            }
                        }
                    }
                }
            }

            if (dic.ContainsKey("aEnc"))
            {
                // The codec step runs after the audio chain, so AAC overrides the interval to 20
                // in this builder as well.
                logOnInfo.AudioCodec = SetAudioCodec(dic["aEnc"]);

                if (logOnInfo.AudioCodec == AudioCodecType.AAC)
                {
                    logOnInfo.InInterval = 20;
                }
            }

            return logOnInfo;
        }

        /// <summary>
        /// ダブルJPEG配信パラメータ設定
        /// </summary>
        /// <param name="dic">CGIレスポンス解析結果ディクショナリ</param>
        /// <param name="uid">UID</param>
        /// <returns>解析結果オブジェクト</returns>
        private static LogOnInfo SetJpeg(Dictionary<string, string> dic, string uid)
        {
            // Builds the JPEG result; it is called from Analyze whenever ImageFormat is "jpeg",
            // without consulting sDelivery.
            APLog.Print("FishEyeCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetJpeg()");
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;
            logOnInfo.Delivery = Delivery.DualJpeg;
            logOnInfo.Uid = uid;
            // Always Ok with DualJpeg delivery. The remaining keys only add detail and cannot
            // change the outcome.
            logOnInfo.Result = LogOnResult.Ok;

            // 画像キャプチャーモード
            if (dic.ContainsKey("ImageCaptureMode"))
            {
                switch (dic["ImageCaptureMode"])
                {
                    // The plain and "sd" variants of 1.3m map to the same capture mode, and the 3m
                    // pair below does the same.
                    case IMAGE_CAPTURE_MODE_13:
                    case IMAGE_CAPTURE_MODE_13_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode13;
                        break;

                    case IMAGE_CAPTURE_MODE_20:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode2;
                        break;

                    case IMAGE_CAPTURE_MODE_30:
                    case IMAGE_CAPTURE_MODE_30_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode3;
                        break;

                    case IMAGE_CAPTURE_MODE_VGA:
                        logOnInfo.ImageCaptureMode = ImageCapture.ModeVGA;
                        break;

                    case IMAGE_CAPTURE_MODE_D1:
                        logOnInfo.ImageCaptureMode = ImageCapture.ModeD1;
                        break;

                    case IMAGE_CAPTURE_MODE_40:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode4;
                        break;

                    // "8m" and "9m" are resolved through Fisheye_ImageMode rather than mapped
                    // directly. 9m_fisheye gives Mode9, the three 8m fisheye modes give Mode8, and
                    // any other mode gives ModeVGA. So "9m" paired with "9m_fisheye_panorama" ends
                    // up as VGA.
                    case IMAGE_CAPTURE_MODE_80 :
                    case IMAGE_CAPTURE_MODE_90:
                        if (dic.ContainsKey("Fisheye_ImageMode"))
                        {
                            switch (dic["Fisheye_ImageMode"])
                            {
                                case FISHEYE_IMAGE_MODE_FISHEYE_9M:
                                    logOnInfo.ImageCaptureMode = ImageCapture.Mode9;
                                    break;

                                case FISHEYE_IMAGE_MODE_FISHEYE_WPANORAMA_8M:
                                case FISHEYE_IMAGE_MODE_FISHEYE_4PTZ_8M:
                                case FISHEYE_IMAGE_MODE_FISHEYE_PANORAMA_8M:
                                    logOnInfo.ImageCaptureMode = ImageCapture.Mode8;
                                    break;

                                default :
                                    logOnInfo.ImageCaptureMode = ImageCapture.ModeVGA;
                                    break;
                            }
                        }
                        // If Fisheye_ImageMode is absent, the 8m and 9m cases leave
                        // ImageCaptureMode unset, just as an unrecognised capture string does.
                        break;

                    case IMAGE_CAPTURE_MODE_50:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode5;
                        break;

                    case IMAGE_CAPTURE_MODE_12_5:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode12_5;
                        break;

                    default:
                        break;
                }
            }

            // 音声モード取得
            if (dic.ContainsKey("aEnable"))
            {
                // Same chained audio reading as the manual unicast builder, including aInPort for
                // the audio port.
                logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);

                // 音声ビットレート
                if (dic.ContainsKey("aBitrate"))
                {
                    logOnInfo.AudioBitrate = SetAudioBitrate(Int32.Parse(dic["aBitrate"]));

                    // 入力送出間隔(ms)
                    if (dic.ContainsKey("aInterval"))
                    {
                        logOnInfo.InInterval = Int32.Parse(dic["aInterval"]);

                        // 入力UDPポート番号
                        if (dic.ContainsKey("aInPort"))
                        {
                            logOnInfo.AudioUdpPort = Int32.Parse(dic["aInPort"]);

                            // 出力受信間隔(ms)
                            if (dic.ContainsKey("aOutInterval"))
                            {
                                logOnInfo.OutInterval = Int32.Parse(dic["aOutInterval"]);

                                // 出力UDPポート番号
                                if (dic.ContainsKey("aOutPort"))
                                {
                                    logOnInfo.OutPort = Int32.Parse(dic["aOutPort"]);
                                }
                            }
                        }
                    }
                }
            }

            if (dic.ContainsKey("aEnc"))
            {
                // The codec runs last, so AAC forces the input interval to 20 here too.
                logOnInfo.AudioCodec = SetAudioCodec(dic["aEnc"]);

                if (logOnInfo.AudioCodec == AudioCodecType.AAC)
                {
                    logOnInfo.InInterval = 20;
                }
            }

            return logOnInfo;
        }

        /// <summary>
        /// HTMLタグ削除
        /// </summary>
        /// <param name="html">htmlデータ</param>
        /// <returns>取得値有りの場合は取得した値、取得データがない場合は空文字</returns>
        private static string ClearHtmlTag(string html)
        {
            // Removes <script> and <noscript> blocks together with their contents before any other
            // tag is touched. Matching is non-greedy, spans line breaks and ignores case. Each
            // block ends at the first "script>" that follows its opening tag.
            Regex regScript = new Regex("<(no)?script.*?script>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // Non-greedy, so each match stops at the first ">" and the text between tags survives.
            // Without Singleline, a tag split across lines would be left in place.
            Regex regTag = new Regex("<.*?>", RegexOptions.Singleline);
            // Scripts are removed first. Stripping tags first would leave script bodies behind as
            // loose text, which could then look like key=value lines.
            string strHtmlTag = regScript.Replace(html, "");
            strHtmlTag = regTag.Replace(strHtmlTag, "");
            return strHtmlTag;
        }

        /// <summary>
        /// 文字列分解
        /// </summary>
        /// <param name="cgiRetStr">CGIレスポンス文字列</param>
        /// <returns>取得値有りの場合は取得した値、取得データがない場合は空文字</returns>
        private static Dictionary<string, string> SplitString(string cgiRetStr)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Lines may end in "\n" or "\r\n"; any leftover "\r" is removed by the Trim below.
            // Blank lines vanish because empty entries are dropped.
            string[] lineFeedCode = new string[] { "\n", "\r\n" };
            string[] equal = new string[] { "=" };

            foreach (string lineStr in cgiRetStr.Split(lineFeedCode, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first two pieces are used, so "k=a=b" stores "a". "k=" or "=v" splits
                // into a single piece and is skipped, and a line without "=" is skipped too.
                string[] strs = lineStr.Split(equal, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length >= 2)
                {
                    // Both key and value are trimmed, so "UID = 3" is stored as key "UID" with
                    // value "3". Add throws ArgumentException on a repeated key, which aborts the
                    // whole Analyze call.
                    dic.Add(strs[0].Trim(), strs[1].Trim());
                }
            }

            return dic;
        }

        /// <summary>
        /// マルチキャスト自動設定モードセット
        /// </summary>
        /// <param name="info">情報値</param>
        /// <returns>設定モード</returns>
        private static MultiAutoSetting SetMulticastAutoSetting(string info)
        {
            // "0" to "3" map to Off, On, On_image and Off_image. Any other text, including an
            // empty value, gives None.
            switch (info)
            {
                case MULTICAST_AUTO_SETTING_OFF:
                    return MultiAutoSetting.Off;

                case MULTICAST_AUTO_SETTING_ON:
                    return MultiAutoSetting.On;

                case MULTICAST_AUTO_SETTING_ON_IMAGE:
                    return MultiAutoSetting.On_image;

                case MULTICAST_AUTO_SETTING_OFF_IMAGE:
                    return MultiAutoSetting.Off_image;

                default:
                    return MultiAutoSetting.None;
            }
        }

        /// <summary>
        /// 音声モードセット
        /// </summary>
        /// <param name="info">情報値</param>
        /// <returns>音声モード</returns>
        private static AudioMode SetAudioMode(string info)
        {
            // "1" and "in" both mean input, so the reply may use either form. An unknown value
            // gives Off, the same as "0", and the caller cannot tell the two apart.
            switch (info)
            {
                case AUDIO_OFF:
                    return AudioMode.Off;

                case AUDIO_IN_1:
                case AUDIO_IN_IN:
                    return AudioMode.In;

                case AUDIO_OUT:
                    return AudioMode.Out;

                case AUDIO_INOUT:
                    return AudioMode.InOut;

                case AUDIO_INTERACTIVE:
                    return AudioMode.Interactive;

                default:
                    return AudioMode.Off;
            }
        }

        /// <summary>
        /// 音声ビットレートセット
        /// </summary>
        /// <param name="bitrate">情報値</param>
        /// <returns>ビットレートインデックス</returns>
        private static int SetAudioBitrate(int bitrate)
        {
            // Collapses the bitrate to an index: exactly 32 gives 0, and every other value, such
            // as 64, 16 or 0, gives 1.
            return bitrate == 32 ? 0 : 1;
        }

        /// <summary>
        /// 音声CODEC
        /// </summary>
        /// <param name="codec">情報値</param>
        /// <returns>音声モード</returns>
        private static AudioCodecType SetAudioCodec(string codec)
        {
            // "2" and "3" both give AAC, which is the case the builders use to force the 20 ms
            // interval. An unknown code gives None and leaves the interval alone.
            switch (codec)
            {
                case AUDIO_CODEC_G726:
                    return AudioCodecType.G726;

                case AUDIO_CODEC_G711:
                    return AudioCodecType.G711;

                case AUDIO_CODEC_AAC:
                case AUDIO_CODEC_AAC_LC:
                    return AudioCodecType.AAC;

                default:
                    return AudioCodecType.None;
            }
        }

        #endregion
    }
}
