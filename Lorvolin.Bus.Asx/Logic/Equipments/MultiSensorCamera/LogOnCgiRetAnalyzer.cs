/*
 * Turns the text body a camera returns from its log-on CGI into a LogOnInfo that holds the log-on
 * outcome and stream settings. Analyze first sorts by HTTP status. For a 200 response it strips
 * HTML with ClearHtmlTag, splits the remaining lines into a key/value dictionary with SplitString,
 * and reads UID to choose between success and a specific failure. On success, ImageFormat and
 * sDelivery pick one of SetMulticast, SetManualUnicast, SetAutoUnicast or SetJpeg, and each of
 * these builds a fresh LogOnInfo. Analyze then adds RTSP modes, aspect ratio and resolution to
 * whichever object it holds. The small converters at the end map single CGI strings to enum or
 * integer codes, and the class keeps no fields besides constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>This class defines the analyzer of log on cgi return.</summary>
    public class LogOnCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// ImageFormat values, matched exactly and case-sensitively by the switch in Analyze. Jpeg
        /// takes its own path with no delivery key, while every MPEG-4, H.264 and H.265 name below
        /// shares one path that also needs sDelivery.
        /// </summary>
        private const string Jpeg = "jpeg";
        private const string Mpeg4 = "mpeg-4";
        private const string Mpeg4_2 = "mpeg-4_2";
        private const string Mpeg4_3 = "mpeg-4_3";
        private const string Mpeg4_4 = "mpeg-4_4";
        private const string h264 = "h264";
        private const string h264_2 = "h264_2";
        private const string h264_3 = "h264_3";
        private const string h264_4 = "h264_4";
        private const string h265 = "h265";
        private const string h265_2 = "h265_2";
        private const string h265_3 = "h265_3";
        private const string h265_4 = "h265_4";
        /// <summary>
        /// sDelivery values that choose the multicast, automatic unicast or manual unicast builder;
        /// any other text leaves the result NG.
        /// </summary>
        private const string Multicast = "multi";
        private const string AutoUnicast = "uni";
        private const string ManualUnicast = "uni_manual";
        /// <summary>最大ポート番号</summary>
        private const int MaxUdpPort = 58531;
        /// <summary>
        /// aEnable values read by SetAudioMode; "1" and "in" are two spellings that give the same
        /// input mode.
        /// </summary>
        private const string AUDIO_OFF = "0";
        private const string AUDIO_IN_1 = "1";
        private const string AUDIO_IN_IN = "in";
        private const string AUDIO_OUT = "out";
        private const string AUDIO_INOUT = "inout";
        private const string AUDIO_INTERACTIVE = "inout_full";
        /// <summary>
        /// ImageCaptureMode names; each plain name and its "sd"-suffixed twin map to the same
        /// ImageCapture value in every builder's switch.
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_13 = "1.3m";
        private const string IMAGE_CAPTURE_MODE_13_SD = "1.3msd";
        private const string IMAGE_CAPTURE_MODE_20 = "2m";
        private const string IMAGE_CAPTURE_MODE_20_SD = "2msd";
        private const string IMAGE_CAPTURE_MODE_30 = "3m";
        private const string IMAGE_CAPTURE_MODE_30_SD = "3msd";
        private const string IMAGE_CAPTURE_MODE_80_15 = "8m_15";
        private const string IMAGE_CAPTURE_MODE_80_15_SD = "8m_15sd";
        private const string IMAGE_CAPTURE_MODE_20_R16_9 = "2m_r16_9";
        private const string IMAGE_CAPTURE_MODE_20_R16_9_SD = "2m_r16_9sd";

        /// <summary>
        /// Resolution and frame-rate capture names; the _stitch and _quad variants map to the same
        /// mode as their plain form, and they also set QuadStitch through the separate substring
        /// test in each builder.
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_40_2688x1520_30fps = "2688x1520_30fps";
        private const string IMAGE_CAPTURE_MODE_40_2688x1520_25fps = "2688x1520_25fps";
        private const string IMAGE_CAPTURE_MODE_40_2688x1520_30fps_stitch = "2688x1520_30fps_stitch";
        private const string IMAGE_CAPTURE_MODE_40_2688x1520_25fps_stitch = "2688x1520_25fps_stitch";
        private const string IMAGE_CAPTURE_MODE_40_2688x1520_30fps_quad = "2688x1520_30fps_quad";
        private const string IMAGE_CAPTURE_MODE_40_2688x1520_25fps_quad = "2688x1520_25fps_quad";
        private const string IMAGE_CAPTURE_MODE_60_3328x1872_15fps = "3328x1872_15fps";
        private const string IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps = "3328x1872_12_5fps";
        private const string IMAGE_CAPTURE_MODE_60_3328x1872_15fps_stitch = "3328x1872_15fps_stitch";
        private const string IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_stitch = "3328x1872_12_5fps_stitch";
        private const string IMAGE_CAPTURE_MODE_60_3328x1872_15fps_quad = "3328x1872_15fps_quad";
        private const string IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_quad = "3328x1872_12_5fps_quad";
        /// <summary>
        /// Further 8m names, which all collapse to ImageCapture.Mode8m_15 regardless of their
        /// frame-rate part.
        /// </summary>
        private const string IMAGE_CAPTURE_MODE_80_8m_12_5 = "8m_12_5";
        private const string IMAGE_CAPTURE_MODE_80_8m_12_5_stitch = "8m_12_5_stitch";
        private const string IMAGE_CAPTURE_MODE_80_8m_12_5_quad = "8m_12_5_quad";
        private const string IMAGE_CAPTURE_MODE_80_8m_15_stitch = "8m_15_stitch";
        private const string IMAGE_CAPTURE_MODE_80_8m_15_quad = "8m_15_quad";

        /// <summary>
        /// iMultiAuto_* values, converted by SetMulticastAutoSetting; anything outside these four
        /// becomes MultiAutoSetting.None.
        /// </summary>
        private const string MULTICAST_AUTO_SETTING_OFF = "0";
        private const string MULTICAST_AUTO_SETTING_ON = "1";
        private const string MULTICAST_AUTO_SETTING_ON_IMAGE = "2";
        private const string MULTICAST_AUTO_SETTING_OFF_IMAGE = "3";
        /// <summary>
        /// aEnc values, converted by SetAudioCodec; the two AAC codes give the same
        /// AudioCodecType.AAC.
        /// </summary>
        private const string AUDIO_CODEC_G726 = "0";
        private const string AUDIO_CODEC_G711 = "1";
        private const string AUDIO_CODEC_AAC = "2";
        private const string AUDIO_CODEC_AAC_LC = "3";
        /// <summary>
        /// ratio values; any other text leaves LogOnInfo.Ratio at whatever its default is.
        /// </summary>
        private const string RATIO_4_3 = "4_3";
        private const string RATIO_16_9 = "16_9";

        /// <summary>Analyze the return of cgi.</summary>
        /// <param name="cgi">the return of cgi.</param>
        /// <param name="statusCode">status code.</param>
        /// <param name="authenticationErr">authentication error flg.</param>
        /// <returns>Log on result.</returns>
        public object Analyze(string cgi, System.Net.HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.Analyze()");

            // The result starts as NG, so every path that never sets it explicitly reports
            // failure: an empty body, a missing UID, an unknown format, or a video format without
            // a known delivery.
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;

            // Only a 200 response has its body parsed. A 401 is split into two results below, and
            // any other status returns NG without reading cgi.
            if (System.Net.HttpStatusCode.OK == statusCode)
            {
                // An OK response with a null or empty body falls through and keeps the initial NG
                // result.
                if (!string.IsNullOrEmpty(cgi))
                {
                    // Tags are removed before splitting so a line such as "UID=3<br>" yields the
                    // pair UID/3 and not a value carrying markup.
                    Dictionary<string, string> dic = SplitString(ClearHtmlTag(cgi));
                    // A body without a UID line is treated as a failed log-on (see the else branch
                    // below).
                    if (dic.ContainsKey("UID"))
                    {
                        string uid = dic["UID"];
                        // int.Parse throws on a non-numeric or out-of-range UID, and nothing here
                        // catches it. The original string, not the parsed number, is what the
                        // builders store in Uid.
                        int uidNum = int.Parse(uid);
                        // Zero and positive UIDs mean success. Negative UIDs are error codes
                        // mapped in the else branch.
                        if (uidNum >= 0)
                        {
                            // Without an ImageFormat line the initial NG object is kept, yet the
                            // RTSP, ratio and resolution steps below still write into it.
                            if (dic.ContainsKey("ImageFormat"))
                            {
                                switch (dic["ImageFormat"])
                                {
                                    case Mpeg4:
                                    case Mpeg4_2:
                                    case Mpeg4_3:
                                    case Mpeg4_4:
                                    case h264:
                                    case h264_2:
                                    case h264_3:
                                    case h264_4:
                                    case h265:
                                    case h265_2:
                                    case h265_3:
                                    case h265_4:
                                        // A video format without an sDelivery line breaks out here
                                        // with the NG object untouched.
                                        if (dic.ContainsKey("sDelivery"))
                                        {
                                            switch (dic["sDelivery"])
                                            {
                                                case Multicast:
                                                    // Each builder returns a new LogOnInfo that replaces
                                                    // the one created above. For that reason the RTSP,
                                                    // ratio and resolution steps must stay after this
                                                    // switch, or their values would be discarded.
                                                    logOnInfo = SetMulticast(dic, uid);
                                                    break;
                                                case ManualUnicast:
                                                    logOnInfo = SetManualUnicast(dic, uid);
                                                    break;
                                                case AutoUnicast:
                                                    logOnInfo = SetAutoUnicast(dic, uid);
                                                    break;
                                                default:
                                                    // An unrecognised delivery string keeps the log-on
                                                    // failed.
                                                    logOnInfo.Result = LogOnResult.NG;
                                                    break;
                                            }
                                        }
                                        break;
                                    case Jpeg:
                                        // JPEG needs no delivery key; SetJpeg always reports Ok
                                        // and fixes the delivery to DualJpeg.
                                        logOnInfo = SetJpeg(dic, uid);
                                        break;
                                    default:
                                        // Unknown format names, for example a codec spelled in
                                        // upper case, keep the result NG.
                                        logOnInfo.Result = LogOnResult.NG;
                                        break;
                                }
                            }

                            // RTSP mode codes are remapped rather than copied: 1 stays 1, 0
                            // becomes 2, and any other number becomes 0. For example "0" stores 2
                            // and "5" stores 0. A non-numeric value makes int.Parse throw.
                            if (dic.ContainsKey("sRtspMode_h264"))
                            {
                                int rtspmode_h264 = int.Parse(dic["sRtspMode_h264"]);
                                if (rtspmode_h264 == 1)
                                {
                                    logOnInfo.RtspMode_h264_1 = 1;
                                }
                                else if (rtspmode_h264 == 0)
                                {
                                    logOnInfo.RtspMode_h264_1 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h264_1 = 0;
                                }
                            }

                            // The same remapping is applied to each further H.264 stream. The
                            // unsuffixed key feeds the _1 property and the _2, _3 and _4 keys feed
                            // the matching properties.
                            if (dic.ContainsKey("sRtspMode_h264_2"))
                            {
                                int rtspmode_h264_2 = int.Parse(dic["sRtspMode_h264_2"]);
                                if (rtspmode_h264_2 == 1)
                                {
                                    logOnInfo.RtspMode_h264_2 = 1;
                                }
                                else if (rtspmode_h264_2 == 0)
                                {
                                    logOnInfo.RtspMode_h264_2 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h264_2 = 0;
                                }
                            }

                            if (dic.ContainsKey("sRtspMode_h264_3"))
                            {
                                int rtspmode_h264_3 = int.Parse(dic["sRtspMode_h264_3"]);
                                if (rtspmode_h264_3 == 1)
                                {
                                    logOnInfo.RtspMode_h264_3 = 1;
                                }
                                else if (rtspmode_h264_3 == 0)
                                {
                                    logOnInfo.RtspMode_h264_3 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h264_3 = 0;
                                }
                            }

                            if (dic.ContainsKey("sRtspMode_h264_4"))
                            {
                                int rtspmode_h264_4 = int.Parse(dic["sRtspMode_h264_4"]);
                                if (rtspmode_h264_4 == 1)
                                {
                                    logOnInfo.RtspMode_h264_4 = 1;
                                }
                                else if (rtspmode_h264_4 == 0)
                                {
                                    logOnInfo.RtspMode_h264_4 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h264_4 = 0;
                                }
                            }

                            // The H.265 streams use the identical 1→1, 0→2, other→0 mapping, again
                            // with the unsuffixed key feeding RtspMode_h265_1.
                            if (dic.ContainsKey("sRtspMode_h265"))
                            {
                                int rtspmode_h265 = int.Parse(dic["sRtspMode_h265"]);
                                if (rtspmode_h265 == 1)
                                {
                                    logOnInfo.RtspMode_h265_1 = 1;
                                }
                                else if (rtspmode_h265 == 0)
                                {
                                    logOnInfo.RtspMode_h265_1 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h265_1 = 0;
                                }
                            }

                            if (dic.ContainsKey("sRtspMode_h265_2"))
                            {
                                int rtspmode_h265_2 = int.Parse(dic["sRtspMode_h265_2"]);
                                if (rtspmode_h265_2 == 1)
                                {
                                    logOnInfo.RtspMode_h265_2 = 1;
                                }
                                else if (rtspmode_h265_2 == 0)
                                {
                                    logOnInfo.RtspMode_h265_2 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h265_2 = 0;
                                }
                            }

                            if (dic.ContainsKey("sRtspMode_h265_3"))
                            {
                                int rtspmode_h265_3 = int.Parse(dic["sRtspMode_h265_3"]);
                                if (rtspmode_h265_3 == 1)
                                {
                                    logOnInfo.RtspMode_h265_3 = 1;
                                }
                                else if (rtspmode_h265_3 == 0)
                                {
                                    logOnInfo.RtspMode_h265_3 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h265_3 = 0;
                                }
                            }

                            if (dic.ContainsKey("sRtspMode_h265_4"))
                            {
                                int rtspmode_h265_4 = int.Parse(dic["sRtspMode_h265_4"]);
                                if (rtspmode_h265_4 == 1)
                                {
                                    logOnInfo.RtspMode_h265_4 = 1;
                                }
                                else if (rtspmode_h265_4 == 0)
                                {
                                    logOnInfo.RtspMode_h265_4 = 2;
                                }
                                else
                                {
                                    logOnInfo.RtspMode_h265_4 = 0;
                                }
                            }

                            if (dic.ContainsKey("ratio"))
                            {
                                // Only the two known ratio strings change Ratio. Any other value
                                // is silently ignored instead of failing the log-on.
                                switch (dic["ratio"])
                                {
                                    case RATIO_4_3:
                                        logOnInfo.Ratio = RatioType.four_three;
                                        break;
                                    case RATIO_16_9:
                                        logOnInfo.Ratio = RatioType.sixteen_nine;
                                        break;
                                }
                            }

                            if (dic.ContainsKey("iResolution"))
                            {

                                int number;
                                // Unlike the RTSP keys, resolution uses TryParse, so "1280" stores
                                // 1280 while "abc" or an empty value stores 0 without throwing.
                                if (int.TryParse(dic["iResolution"], out number))
                                {
                                    logOnInfo.Resolution = number;
                                }
                                else
                                {
                                    logOnInfo.Resolution = 0;
                                }
                            }
                        }
                        else
                        {
                            // Negative UIDs carry the camera's refusal reason, and each known code
                            // maps to a distinct LogOnResult.
                            switch (uidNum)
                            {
                                case -1:
                                    logOnInfo.Result = LogOnResult.UserExcess;
                                    break;
                                case -2:
                                    logOnInfo.Result = LogOnResult.StreamTypeMismatchError;
                                    break;
                                case -3:
                                    logOnInfo.Result = LogOnResult.StreamTypeOffError;
                                    break;
                                default:
                                    // Any other negative code, for example -4, falls back to a
                                    // generic NG.
                                    logOnInfo.Result = LogOnResult.NG;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the body parsed but held no UID line.
                        logOnInfo.Result = LogOnResult.NG;
                    }
                }
            }
            else if (statusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // For a 401, the caller-supplied flag alone decides which of the two
                // authentication results is reported; the body is not read.
                if (authenticationErr)
                {
                    logOnInfo.Result = LogOnResult.AuthenticationErr;
                }
                else
                {
                    logOnInfo.Result = LogOnResult.UserAttestationError;
                }
            }
            else
            {
                // Any status other than 200 or 401, for example 404 or 500, is a plain NG.
                logOnInfo.Result = LogOnResult.NG;
            }

            // Every non-throwing path ends here. Exceptions from int.Parse or from a duplicate key
            // in SplitString are the only other exits.
            return logOnInfo;
        }

        /// <summary>Analyze the return of cgi to multicast parameter.</summary>
        /// <param name="dic">a Dictionary of cgi information.</param>
        /// <param name="uid">uid.</param>
        /// <returns>an object of multicast parameter.</returns>
        private static LogOnInfo SetMulticast(Dictionary<string, string> dic, string uid)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetMulticast()");

            // The result stays NG unless all four address parts and the port are present. A
            // missing piece returns an otherwise empty object.
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;

            // The address is assembled part by part, and each later part is read only if every
            // earlier one exists.
            StringBuilder multiAdd = new StringBuilder();
            if (dic.ContainsKey("iMultiAdd1"))
            {
                multiAdd.Append(dic["iMultiAdd1"]);
                if (dic.ContainsKey("iMultiAdd2"))
                {
                    multiAdd.Append("." + dic["iMultiAdd2"]); 
                    if (dic.ContainsKey("iMultiAdd3"))
                    {
                        multiAdd.Append("." + dic["iMultiAdd3"]); 
                        if (dic.ContainsKey("iMultiAdd4"))
                        {
                            multiAdd.Append("." + dic["iMultiAdd4"]); 
                            if (dic.ContainsKey("iMultiPort"))
                            {
                                // The port is parsed before anything is committed, so a
                                // non-numeric iMultiPort throws instead of producing a partial
                                // result.
                                logOnInfo.UdpPort = int.Parse(dic["iMultiPort"]);
                                logOnInfo.MulticastAddress = multiAdd.ToString();

                                logOnInfo.Delivery = Delivery.Multicast;
                                logOnInfo.Uid = uid;
                                // Ok is set before the optional fields are read, so missing
                                // capture, auto-setting or audio keys never turn the log-on into a
                                // failure.
                                logOnInfo.Result = LogOnResult.Ok;
                                if (dic.ContainsKey("ImageCaptureMode"))
                                {
                                    // Capture names not listed here leave ImageCaptureMode at its
                                    // default, but the quad/stitch test below still runs on them.
                                    switch (dic["ImageCaptureMode"])
                                    {
                                        case IMAGE_CAPTURE_MODE_13:
                                        case IMAGE_CAPTURE_MODE_13_SD:
                                            logOnInfo.ImageCaptureMode = ImageCapture.Mode13;
                                            break;
                                        case IMAGE_CAPTURE_MODE_20:
                                        case IMAGE_CAPTURE_MODE_20_SD:
                                            logOnInfo.ImageCaptureMode = ImageCapture.Mode2;
                                            break;
                                        case IMAGE_CAPTURE_MODE_30:
                                        case IMAGE_CAPTURE_MODE_30_SD:
                                            logOnInfo.ImageCaptureMode = ImageCapture.Mode3;
                                            break;
                                        case IMAGE_CAPTURE_MODE_80_15:
                                        case IMAGE_CAPTURE_MODE_80_15_SD:
                                        case IMAGE_CAPTURE_MODE_80_8m_12_5:
                                        case IMAGE_CAPTURE_MODE_80_8m_12_5_stitch:
                                        case IMAGE_CAPTURE_MODE_80_8m_12_5_quad:
                                        case IMAGE_CAPTURE_MODE_80_8m_15_stitch:
                                        case IMAGE_CAPTURE_MODE_80_8m_15_quad:
                                            logOnInfo.ImageCaptureMode = ImageCapture.Mode8m_15;
                                            break;
                                        case IMAGE_CAPTURE_MODE_20_R16_9:
                                        case IMAGE_CAPTURE_MODE_20_R16_9_SD:
                                            logOnInfo.ImageCaptureMode = ImageCapture.Mode2M_R16_9;
                                            break;
                                        case IMAGE_CAPTURE_MODE_40_2688x1520_30fps:
                                        case IMAGE_CAPTURE_MODE_40_2688x1520_25fps:
                                        case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_stitch:
                                        case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_stitch:
                                        case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_quad:
                                        case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_quad:
                                            logOnInfo.ImageCaptureMode = ImageCapture.Mode4m;
                                            break;
                                        case IMAGE_CAPTURE_MODE_60_3328x1872_15fps:
                                        case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps:
                                        case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_stitch:
                                        case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_stitch:
                                        case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_quad:
                                        case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_quad:
                                            logOnInfo.ImageCaptureMode = ImageCapture.Mode6m;
                                            break;
                                    }

                                    // This substring test is separate from the switch.
                                    // "3328x1872_15fps_stitch" gives Mode6m plus QuadStitch, while
                                    // "8m_15sd" gives Mode8m_15 only. The match is case-sensitive.
                                    if (dic["ImageCaptureMode"].Contains("quad") || dic["ImageCaptureMode"].Contains("stitch"))
                                    {
                                        logOnInfo.QuadSticth = QuadStitchType.QuadStitch;
                                    }
                                }

                                // MulticastAutoSettingMode
                                if (dic.ContainsKey("iMultiAuto_h264"))
                                {
                                    // Each stream's auto-setting is converted on its own. An
                                    // absent key leaves that property unchanged, and an unknown
                                    // value stores None.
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
                                
                                // The audio keys form a chain in which each later key is read only
                                // when every earlier one is present. A missing aBitrate therefore
                                // also skips the interval and port values.
                                if (dic.ContainsKey("aEnable"))
                                {
                                    logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);
                                    if (dic.ContainsKey("aBitrate"))
                                    {
                                        // The numeric bitrate is collapsed to a setting code by
                                        // SetAudioBitrate; a non-numeric value throws.
                                        logOnInfo.AudioBitrate = SetAudioBitrate(int.Parse(dic["aBitrate"]));
                                        if (dic.ContainsKey("aInterval"))
                                        {
                                            logOnInfo.InInterval = int.Parse(dic["aInterval"]);
                                            // The multicast audio port is derived, not read: a
                                            // video port of 37004 gives an audio port of 38004. It
                                            // is set only once aBitrate and aInterval are both
                                            // present.
                                            logOnInfo.AudioUdpPort = logOnInfo.UdpPort + 1000;
                                            if (dic.ContainsKey("aOutInterval"))
                                            {
                                                logOnInfo.OutInterval = int.Parse(dic["aOutInterval"]);
                                                if (dic.ContainsKey("aOutPort"))
                                                {
                                                    // The output port is read only after aOutInterval,
                                                    // so an aOutPort line alone is ignored.
                                                    logOnInfo.OutPort = int.Parse(dic["aOutPort"]);
                                                }
                                            }
                                        }
                                    }
                                }
                                // aEnc is read whether or not aEnable exists. Because this block
                                // runs after the audio chain, choosing AAC overwrites any
                                // aInterval value with 20.
                                if (dic.ContainsKey("aEnc"))
                                {
                                    logOnInfo.AudioCodec = LogOnCgiRetAnalyzer.SetAudioCodec(dic["aEnc"]);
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
            // The same object is returned on success and on failure; only Result and the filled
            // fields tell them apart.
            return logOnInfo;
        }

        /// <summary>Analyze the return of cgi to manual unicast parameter.</summary>
        /// <param name="dic">a Dictionary of cgi information.</param>
        /// <param name="uid">uid.</param>
        /// <returns>an object of manual unicast parameter.</returns>
        private static LogOnInfo SetManualUnicast(Dictionary<string, string> dic, string uid)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetManualUnicast()");

            // Manual unicast succeeds only when the camera reports iUniPort. Without it the object
            // comes back NG with nothing else set.
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;

            if (dic.ContainsKey("iUniPort"))
            {
                // The video port is taken from the response rather than generated, and a
                // non-numeric value throws.
                logOnInfo.UdpPort = int.Parse(dic["iUniPort"]);

                logOnInfo.Delivery = Delivery.ManualUnicast;
                logOnInfo.Uid = uid;
                logOnInfo.Result = LogOnResult.Ok;
                // The capture-mode mapping and the quad/stitch test match the multicast builder,
                // so a change to one switch must be repeated in all four builders.
                if (dic.ContainsKey("ImageCaptureMode"))
                {
                    switch (dic["ImageCaptureMode"])
                    {
                        case IMAGE_CAPTURE_MODE_13:
                        case IMAGE_CAPTURE_MODE_13_SD:
                            logOnInfo.ImageCaptureMode = ImageCapture.Mode13;
                            break;
                        case IMAGE_CAPTURE_MODE_20:
                        case IMAGE_CAPTURE_MODE_20_SD:
                            logOnInfo.ImageCaptureMode = ImageCapture.Mode2;
                            break;
                        case IMAGE_CAPTURE_MODE_30:
                        case IMAGE_CAPTURE_MODE_30_SD:
                            logOnInfo.ImageCaptureMode = ImageCapture.Mode3;
                            break;
                        case IMAGE_CAPTURE_MODE_80_15:
                        case IMAGE_CAPTURE_MODE_80_15_SD:
                        case IMAGE_CAPTURE_MODE_80_8m_12_5:
                        case IMAGE_CAPTURE_MODE_80_8m_12_5_stitch:
                        case IMAGE_CAPTURE_MODE_80_8m_12_5_quad:
                        case IMAGE_CAPTURE_MODE_80_8m_15_stitch:
                        case IMAGE_CAPTURE_MODE_80_8m_15_quad:
                            logOnInfo.ImageCaptureMode = ImageCapture.Mode8m_15;
                            break;
                        case IMAGE_CAPTURE_MODE_20_R16_9:
                        case IMAGE_CAPTURE_MODE_20_R16_9_SD:
                            logOnInfo.ImageCaptureMode = ImageCapture.Mode2M_R16_9;
                            break;
                        case IMAGE_CAPTURE_MODE_40_2688x1520_30fps:
                        case IMAGE_CAPTURE_MODE_40_2688x1520_25fps:
                        case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_stitch:
                        case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_stitch:
                        case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_quad:
                        case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_quad:
                            logOnInfo.ImageCaptureMode = ImageCapture.Mode4m;
                            break;
                        case IMAGE_CAPTURE_MODE_60_3328x1872_15fps:
                        case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps:
                        case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_stitch:
                        case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_stitch:
                        case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_quad:
                        case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_quad:
                            logOnInfo.ImageCaptureMode = ImageCapture.Mode6m;
                            break;
                    }

                    if (dic["ImageCaptureMode"].Contains("quad") || dic["ImageCaptureMode"].Contains("stitch"))
                    {
                        logOnInfo.QuadSticth = QuadStitchType.QuadStitch;
                    }
                }
                // Unlike the multicast chain, this one needs aInPort between aInterval and
                // aOutInterval. If aInPort is missing, the output interval and port are never
                // read.
                if (dic.ContainsKey("aEnable"))
                {
                    logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);
                    if (dic.ContainsKey("aBitrate"))
                    {
                        logOnInfo.AudioBitrate = SetAudioBitrate(int.Parse(dic["aBitrate"]));
                        if (dic.ContainsKey("aInterval"))
                        {
                            logOnInfo.InInterval = int.Parse(dic["aInterval"]);
                            if (dic.ContainsKey("aInPort"))
                            {
                                // The audio input port is taken as given instead of being derived
                                // from UdpPort.
                                logOnInfo.AudioUdpPort = int.Parse(dic["aInPort"]);
                                if (dic.ContainsKey("aOutInterval"))
                                {
                                    logOnInfo.OutInterval = int.Parse(dic["aOutInterval"]);
                                    if (dic.ContainsKey("aOutPort"))
                                    {
                                        logOnInfo.OutPort = int.Parse(dic["aOutPort"]);
                                    }
                                }
                            }
                        }
                    }
                }
                // As in the other builders, AAC forces InInterval to 20 after the chain above,
                // overwriting aInterval.
                if (dic.ContainsKey("aEnc"))
                {
                    logOnInfo.AudioCodec = LogOnCgiRetAnalyzer.SetAudioCodec(dic["aEnc"]);
                    if (logOnInfo.AudioCodec == AudioCodecType.AAC)
                    {
                        logOnInfo.InInterval = 20;
                    }
                }
            }
            return logOnInfo;
        }

        /// <summary>Analyze the return of cgi to auto unicast parameter.</summary>
        /// <param name="dic">a Dictionary of cgi information.</param>
        /// <param name="uid">uid.</param>
        /// <returns>an object of auto unicast parameter.</returns>
        private static LogOnInfo SetAutoUnicast(Dictionary<string, string> dic, string uid)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetAutoUnicast()");

            // The NG assignment is overwritten a few lines down, so this builder always reports Ok
            // and needs no delivery-specific key.
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;

            // The video port comes from RandomUdpPort and not from the CGI response, so two calls
            // may store different ports for the same body.
            int randomPortNumber = RandomUdpPort.NextPortNumber();
            logOnInfo.UdpPort = randomPortNumber;

            logOnInfo.Delivery = Delivery.AutoUnicast;
            logOnInfo.Uid = uid;
            logOnInfo.Result = LogOnResult.Ok;
            if (dic.ContainsKey("ImageCaptureMode"))
            {
                switch (dic["ImageCaptureMode"])
                {
                    case IMAGE_CAPTURE_MODE_13:
                    case IMAGE_CAPTURE_MODE_13_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode13;
                        break;
                    case IMAGE_CAPTURE_MODE_20:
                    case IMAGE_CAPTURE_MODE_20_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode2;
                        break;
                    case IMAGE_CAPTURE_MODE_30:
                    case IMAGE_CAPTURE_MODE_30_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode3;
                        break;
                    case IMAGE_CAPTURE_MODE_80_15:
                    case IMAGE_CAPTURE_MODE_80_15_SD:
                    case IMAGE_CAPTURE_MODE_80_8m_12_5:
                    case IMAGE_CAPTURE_MODE_80_8m_12_5_stitch:
                    case IMAGE_CAPTURE_MODE_80_8m_12_5_quad:
                    case IMAGE_CAPTURE_MODE_80_8m_15_stitch:
                    case IMAGE_CAPTURE_MODE_80_8m_15_quad:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode8m_15;
                        break;
                    case IMAGE_CAPTURE_MODE_20_R16_9:
                    case IMAGE_CAPTURE_MODE_20_R16_9_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode2M_R16_9;
                        break;
                    case IMAGE_CAPTURE_MODE_40_2688x1520_30fps:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_25fps:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_stitch:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_stitch:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_quad:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_quad:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode4m;
                        break;
                    case IMAGE_CAPTURE_MODE_60_3328x1872_15fps:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_stitch:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_stitch:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_quad:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_quad:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode6m;
                        break;
                }

                if (dic["ImageCaptureMode"].Contains("quad") || dic["ImageCaptureMode"].Contains("stitch"))
                {
                    logOnInfo.QuadSticth = QuadStitchType.QuadStitch;
                }
            }
            if (dic.ContainsKey("aEnable"))
            {
                logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);
                // The audio port is the video port plus the configured width of the MPEG-4 port
                // range. If the maximum and minimum differ by 2000, port 32000 gives 34000. This
                // is set as soon as aEnable exists, even if aBitrate is absent.
                logOnInfo.AudioUdpPort = logOnInfo.UdpPort + (ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue") - ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue"));
                if (dic.ContainsKey("aBitrate"))
                {
                    logOnInfo.AudioBitrate = SetAudioBitrate(int.Parse(dic["aBitrate"]));
                    // No audio port key is read on this path. The chain moves from aInterval
                    // straight to the output interval and port.
                    if (dic.ContainsKey("aInterval"))
                    {
                        logOnInfo.InInterval = int.Parse(dic["aInterval"]);
                        if (dic.ContainsKey("aOutInterval"))
                        {
                            logOnInfo.OutInterval = int.Parse(dic["aOutInterval"]);
                            if (dic.ContainsKey("aOutPort"))
                            {
                                logOnInfo.OutPort = int.Parse(dic["aOutPort"]);
                            }
                        }
                    }
                }
            }
            // aEnc is applied independently of aEnable, and AAC replaces the input interval with
            // 20.
            if (dic.ContainsKey("aEnc"))
            {
                logOnInfo.AudioCodec = LogOnCgiRetAnalyzer.SetAudioCodec(dic["aEnc"]);
                if (logOnInfo.AudioCodec == AudioCodecType.AAC)
                {
                    logOnInfo.InInterval = 20;
                }
            }

            return logOnInfo;
        }

        /// <summary>Analyze the return of cgi to Jpeg parameter.</summary>
        /// <param name="dic">a Dictionary of cgi information.</param>
        /// <param name="uid">uid.</param>
        /// <returns>an object of Jpeg parameter.</returns>
        private static LogOnInfo SetJpeg(Dictionary<string, string> dic, string uid)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "LogOnCgiRetAnalyzer.SetJpeg()");

            // The JPEG builder always returns Ok with DualJpeg delivery. It sets no video UdpPort,
            // so that property keeps its default.
            LogOnInfo logOnInfo = new LogOnInfo();
            logOnInfo.Result = LogOnResult.NG;

            logOnInfo.Delivery = Delivery.DualJpeg;
            logOnInfo.Uid = uid;
            logOnInfo.Result = LogOnResult.Ok;
            // The same capture-mode switch and quad/stitch test as the unicast and multicast
            // builders.
            if (dic.ContainsKey("ImageCaptureMode"))
            {
                switch (dic["ImageCaptureMode"])
                {
                    case IMAGE_CAPTURE_MODE_13:
                    case IMAGE_CAPTURE_MODE_13_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode13;
                        break;
                    case IMAGE_CAPTURE_MODE_20:
                    case IMAGE_CAPTURE_MODE_20_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode2;
                        break;
                    case IMAGE_CAPTURE_MODE_30:
                    case IMAGE_CAPTURE_MODE_30_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode3;
                        break;
                    case IMAGE_CAPTURE_MODE_80_15:
                    case IMAGE_CAPTURE_MODE_80_15_SD:
                    case IMAGE_CAPTURE_MODE_80_8m_12_5:
                    case IMAGE_CAPTURE_MODE_80_8m_12_5_stitch:
                    case IMAGE_CAPTURE_MODE_80_8m_12_5_quad:
                    case IMAGE_CAPTURE_MODE_80_8m_15_stitch:
                    case IMAGE_CAPTURE_MODE_80_8m_15_quad:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode8m_15;
                        break;
                    case IMAGE_CAPTURE_MODE_20_R16_9:
                    case IMAGE_CAPTURE_MODE_20_R16_9_SD:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode2M_R16_9;
                        break;
                    case IMAGE_CAPTURE_MODE_40_2688x1520_30fps:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_25fps:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_stitch:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_stitch:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_30fps_quad:
                    case IMAGE_CAPTURE_MODE_40_2688x1520_25fps_quad:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode4m;
                        break;
                    case IMAGE_CAPTURE_MODE_60_3328x1872_15fps:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_stitch:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_stitch:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_15fps_quad:
                    case IMAGE_CAPTURE_MODE_60_3328x1872_12_5fps_quad:
                        logOnInfo.ImageCaptureMode = ImageCapture.Mode6m;
                        break;
                }

                if (dic["ImageCaptureMode"].Contains("quad") || dic["ImageCaptureMode"].Contains("stitch"))
                {
                    logOnInfo.QuadSticth = QuadStitchType.QuadStitch;
                }
            }
            // The audio chain matches the manual unicast one: aInPort must appear before the
            // output interval and port are read.
            if (dic.ContainsKey("aEnable"))
            {
                logOnInfo.AudioMode = SetAudioMode(dic["aEnable"]);
                if (dic.ContainsKey("aBitrate"))
                {
                    logOnInfo.AudioBitrate = SetAudioBitrate(int.Parse(dic["aBitrate"]));
                    if (dic.ContainsKey("aInterval"))
                    {
                        logOnInfo.InInterval = int.Parse(dic["aInterval"]);
                        if (dic.ContainsKey("aInPort"))
                        {
                            logOnInfo.AudioUdpPort = int.Parse(dic["aInPort"]);
                            if (dic.ContainsKey("aOutInterval"))
                            {
                                logOnInfo.OutInterval = int.Parse(dic["aOutInterval"]);
                                if (dic.ContainsKey("aOutPort"))
                                {
                                    logOnInfo.OutPort = int.Parse(dic["aOutPort"]);
                                }
                            }
                        }
                    }
                }
            }
            // The audio codec is read last, so AAC overrides any InInterval taken from aInterval.
            if (dic.ContainsKey("aEnc"))
            {
                logOnInfo.AudioCodec = LogOnCgiRetAnalyzer.SetAudioCodec(dic["aEnc"]);
                if (logOnInfo.AudioCodec == AudioCodecType.AAC)
                {
                    logOnInfo.InInterval = 20;
                }
            }

            return logOnInfo;
        }

        #region Other

        /// <summary>The method that clears the HTML tag.</summary>
        /// <param name="html">the target HTML.</param>
        /// <returns>Result of processing.</returns>
        private static string ClearHtmlTag(string html)
        {
            // Regular expression that interprets <script> <noscript>
            Regex regexScript = new Regex("<(no)?script.*?script>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

            // Regular expression node
            Regex regexTag = new Regex("<.*?>", RegexOptions.Singleline);

            // Script and noscript blocks are removed whole before other tags. "<script>var
            // a=1;</script>UID=2" becomes "UID=2". If only tags were stripped, "var a=1;" would
            // survive and be parsed as a key/value pair.
            string str = regexScript.Replace(html, "");
            // The lazy pattern removes each tag on its own, so "<b>UID=1</b>" becomes "UID=1".
            // Singleline lets a tag that spans a line break be removed too.
            return regexTag.Replace(str, "");
        }

        /// <summary>The method that analyze the return of cgi.</summary>
        /// <param name="cgiRetStr">the return of cgi.</param>
        /// <returns>a Dictionary of cgi information.</returns>
        private static Dictionary<string, string> SplitString(string cgiRetStr)
        {
            // A fresh dictionary is made on each call, and its keys are compared case-sensitively
            // by the default comparer.
            Dictionary<string, string> ret = new Dictionary<string, string>();

            // Both line-ending styles are accepted, so bodies using LF or CRLF split into the same
            // lines.
            string[] splitLF = new string[] { "\n", "\r\n" };
            string[] splitEq = new string[] { "=" };

            // Blank lines are dropped here and never reach the key/value split.
            string[] strs = cgiRetStr.Split(splitLF, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in strs)
            {
                // Splitting on "=" with empty entries removed means "key=" and "=value" both yield
                // one part and are skipped below.
                string[] splitedStr = str.Split(splitEq, StringSplitOptions.RemoveEmptyEntries);
                // Only the first two parts are kept, so "a=b=c" stores key "a" with value "b" and
                // loses the rest.
                if (splitedStr.Length >= 2)
                {
                    // Surrounding spaces are trimmed, so "UID = 4" and "UID=4" give the same pair.
                    // Dictionary.Add throws if the same key appears on two lines.
                    ret.Add(splitedStr[0].Trim(), splitedStr[1].Trim());
                }
            }
            return ret;
        }

        /// <summary>Analyze the return of cgi to multicast auto setting parameter.</summary>
        /// <param name="info">cgi parameter.</param>
        /// <returns>multicast auto setting.</returns>
        private static MultiAutoSetting SetMulticastAutoSetting(string info)
        {
            // None is the result for any value outside the four known codes, including an empty
            // string.
            MultiAutoSetting mas = MultiAutoSetting.None;

            switch (info)
            {
                case LogOnCgiRetAnalyzer.MULTICAST_AUTO_SETTING_OFF:
                    mas = MultiAutoSetting.Off;
                    break;
                case LogOnCgiRetAnalyzer.MULTICAST_AUTO_SETTING_ON:
                    mas = MultiAutoSetting.On;
                    break;
                case LogOnCgiRetAnalyzer.MULTICAST_AUTO_SETTING_ON_IMAGE:
                    mas = MultiAutoSetting.On_image;
                    break;
                case LogOnCgiRetAnalyzer.MULTICAST_AUTO_SETTING_OFF_IMAGE:
                    mas = MultiAutoSetting.Off_image;
                    break;
            }

            return mas;
        }

        /// <summary>Analyze the return of cgi to audio mode parameter.</summary>
        /// <param name="info">cgi parameter.</param>
        /// <returns>audio mode.</returns>
        private static AudioMode SetAudioMode(string info)
        {
            // The default is Off, so an unknown aEnable value cannot be told apart from an
            // explicit "0".
            AudioMode mode = AudioMode.AudioModeOFF;

            switch (info)
            {
                case LogOnCgiRetAnalyzer.AUDIO_OFF:
                    mode = AudioMode.AudioModeOFF;
                    break;
                case LogOnCgiRetAnalyzer.AUDIO_IN_1:
                    // Both "1" and "in" select the same input-only mode.
                    mode = AudioMode.AudioModeIn;
                    break;
                case LogOnCgiRetAnalyzer.AUDIO_IN_IN:
                    mode = AudioMode.AudioModeIn;
                    break;
                case LogOnCgiRetAnalyzer.AUDIO_OUT:
                    mode = AudioMode.AudioModeOut;
                    break;
                case LogOnCgiRetAnalyzer.AUDIO_INOUT:
                    mode = AudioMode.AudioModeInOut;
                    break;
                case LogOnCgiRetAnalyzer.AUDIO_INTERACTIVE:
                    mode = AudioMode.AudioModeInteractive;
                    break;
            }
            return mode;
        }

        /// <summary>Set the audio bitrate of cgi.</summary>
        /// <param name="bitrate">the value of audio bitrate.</param>
        /// <returns>the audio bitrate number.</returns>
        private static int SetAudioBitrate(int bitrate)
        {
            // Bitrate set that accords to setting: 0:32kbps / 1:other
            int bitrateSetting = 1;
            // Only exactly 32 maps to setting 0. Every other value, for example 64 or 0, maps to
            // 1.
            if (bitrate == 32)
            {
                bitrateSetting = 0;
            }

            return bitrateSetting;
        }

        /// <summary>Set the audio codec of cgi.</summary>
        /// <param name="codec">the value of audio codec.</param>
        /// <returns>the audio codec number.</returns>
        private static AudioCodecType SetAudioCodec(string codec)
        {
            // Unknown codec codes give None, which also leaves InInterval untouched in the
            // builders because they compare only against AAC.
            AudioCodecType audioCodec = AudioCodecType.None;
            switch (codec)
            {
                case AUDIO_CODEC_G726:
                    audioCodec = AudioCodecType.G726;
                    break;
                case AUDIO_CODEC_G711:
                    audioCodec = AudioCodecType.G711;
                    break;
                // Both AAC codes collapse to one type, so either one triggers the builders' fixed
                // 20 input interval.
                case AUDIO_CODEC_AAC:
                case AUDIO_CODEC_AAC_LC:
                    audioCodec = AudioCodecType.AAC;
                    break;
            }
            return audioCodec;
        }
        #endregion
    }
}
