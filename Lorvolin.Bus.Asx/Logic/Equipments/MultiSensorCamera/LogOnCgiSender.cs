/*
 * Logs on to a multi-sensor camera by calling one of three logon CGIs over an HttpConnection, and
 * returns the camera's LogOnInfo. SendCgi takes the CGI name from the compression type and the
 * codec argument from the compression type and stream type. CheckRetry adds "_Retry" to the name
 * when a retry is under way, and four-stream mode adds a channel parameter to the codec argument.
 * After the call, an Ok result is turned into an error when the camera's quad-stitch setting does
 * not match the four-stream mode. A WebException raised inside the try block becomes a
 * certificate, HTTPS or timeout result instead of being thrown. The class keeps no state between
 * calls.
 */
using System;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using System.Security;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>
    /// トップページcgiコールクラス
    /// </summary>
    public static class LogOnCgiSender
    {

        #region Member
        /// <summary>
        /// DuringRetry selects the "_Retry" variant of the CGI name. For example,
        /// "MultiSensorCameraMpegH264_Getuid_Cgi" becomes
        /// "MultiSensorCameraMpegH264_Getuid_Cgi_Retry".
        /// </summary>
        public enum RetryState
        {
            DuringRetry,
            NotRetry
        }

        /// <summary>
        /// These strings are sent as the first CGI argument, sometimes followed by the channel
        /// suffix. Editing one changes the request sent to the camera for that codec and stream.
        /// </summary>
        private const string VCODEC_MPEG4_1 = "mpeg-4";
        private const string VCODEC_MPEG4_2 = "mpeg-4_2";
        private const string VCODEC_H264_1 = "h264";
        private const string VCODEC_H264_2 = "h264_2";
        private const string VCODEC_MPEG4_3 = "mpeg-4_3";
        private const string VCODEC_MPEG4_4 = "mpeg-4_4";
        private const string VCODEC_H264_3 = "h264_3";
        private const string VCODEC_H264_4 = "h264_4";
        private const string VCODEC_H265_1 = "h265";
        private const string VCODEC_H265_2 = "h265_2";
        private const string VCODEC_H265_3 = "h265_3";
        private const string VCODEC_H265_4 = "h265_4";
        private const string VCODEC_JPEG = "jpeg";
        private const string VCODEC_MPEG4 = "mpeg-4";

        /// <summary>
        /// These are passed to CgiSender.CallCgi as the call name. JPEG uses the first, MPEG-4 and
        /// H.264 share the second, and H.265 uses the third.
        /// </summary>
        private const string CGI_NAME_MPEG_OR_JPEG = "MultiSensorCameraMpegJpeg_Getuid_Cgi";
        private const string CGI_NAME_MPEG_OR_H264 = "MultiSensorCameraMpegH264_Getuid_Cgi";
        private const string CGI_NAME_MPEG_OR_H265 = "MultiSensorCameraMpegH265_Getuid_Cgi";

        /// <summary>
        /// CheckRetry appends this to a base CGI name. It is never used alone.
        /// </summary>
        private const string RETRY_CGI_NAME = "_Retry";
        #endregion

        /// <summary>
        ///  アプリケーションの起動情報を取得する
        /// </summary>
        /// <param name="retry">リトライ中かどうか</param>
        /// <param name="hostName">ホスト名</param>
        /// <param name="httpPort">HTTPのポート番号:1-65535</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="cameraImageFormat">本体側の画像形式</param>
        /// <param name="cameraResolution">本体側の解像度</param>
        /// <param name="streamType">カメラのストリームタイプ(H.264の場合のみ使用)</param>
        /// <param name="encoderChannel">エンコーダーチャンネル番号</param>
        /// <param name="proxyName">プロキシ名</param>
        /// <param name="proxyPort">プロキシポート番号:1-65535</param>
        /// <param name="proxySetting">プロキシ設定</param>
        /// <param name="audioSetting">オーディオ設定の使用状況</param>
        /// <param name="ssl">保安通信</param>
        /// <param name="fourStreamMode">4Streamモード</param>
        /// <returns>ログイン情報</returns>
        public static LogOnInfo SendCgi(RetryState retry, string hostName, int httpPort, string userName, SecureString password, CompressType cameraImageFormat, ResolutionType cameraResolution, StreamType streamType, int encoderChannel, string proxyName, int proxyPort, bool proxySetting, bool audioSetting, bool ssl, HttpConnection.AuthenticationType authentication, int fourStreamMode)
        {
            // The channel suffix is added only in four-stream mode. For example, H.264 Third with
            // channel 3 sends "h264_2&ch=3".
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "LogOnCgiSender.AcquireCameraUId()");
            // A fresh instance is created before the try block so that the WebException handler
            // has an object to set Result on, even when no reply arrived.
            LogOnInfo logOnInfo = new LogOnInfo();
            string cgiName = string.Empty;
            // Stays empty unless fourStreamMode is exactly 1. Values such as 0 or 2 send no
            // channel. encoderChannel is not range-checked, so channel 0 in four-stream mode sends
            // "&ch=0".
            string cHNumber = "";
            if (fourStreamMode == 1)
            {
                cHNumber += "&ch=" + encoderChannel;
            }

            // Only WebException is caught. ArgumentException from an unknown codec or stream, and
            // any other exception, goes to the caller.
            try
            {
                // The connection is built before the format is checked, so an unsupported format
                // still constructs it and then throws ArgumentException before any CGI call is
                // made.
                HttpConnection conn = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, password, ssl, authentication, false);

                switch (cameraImageFormat)
                {
                    // JPEG logon is rejected only when the camera reports Mode13 and FullHD is
                    // requested. Mode3 or a null reply leaves the result unchanged.
                    case CompressType.Jpeg:
                        cgiName = CheckRetry(CGI_NAME_MPEG_OR_JPEG, retry);
                        // JPEG ignores streamType. Outside four-stream mode during a retry, this
                        // calls "MultiSensorCameraMpegJpeg_Getuid_Cgi_Retry" with the arguments
                        // {"jpeg", value from CgiSender.GetRandomValue}. The cast expects CallCgi
                        // to return a LogOnInfo for this CGI name.
                        logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_JPEG + cHNumber, CgiSender.GetRandomValue });
                        // Setting ResolutionError here replaces whatever Result the camera
                        // returned. Because the result is then no longer Ok, the quad-stitch check
                        // below leaves it as is.
                        if (logOnInfo != null && logOnInfo.ImageCaptureMode != ImageCapture.Mode3)
                        {
                            if (logOnInfo.ImageCaptureMode == ImageCapture.Mode13)
                            {
                                if (cameraResolution == ResolutionType.FullHD)
                                {
                                    logOnInfo.Result = LogOnResult.ResolutionError;
                                }
                            }
                        }
                        break;
                    // MPEG-4 uses the H.264 logon CGI and differs only in the codec argument.
                    case CompressType.Mpeg4:
                        switch (streamType)
                        {
                            // First and Second share the stream-1 codec name. Third uses "_2",
                            // FourthFisheye uses "_3" and FourthHalfDome uses "_4", and the same
                            // pattern holds for H.264 and H.265.
                            case StreamType.First:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                // For example, MPEG-4 First in four-stream mode with channel 2
                                // sends "mpeg-4&ch=2" to the H.264 logon CGI.
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_MPEG4_1 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.Second:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_MPEG4_1 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.Third:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_MPEG4_2 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.FourthFisheye:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_MPEG4_3 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.FourthHalfDome:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_MPEG4_4 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            default:
                                // Any stream type other than the five listed throws here. The
                                // exception is not a WebException, so it bypasses the handler
                                // below and reaches the caller.
                                throw new System.ArgumentException("cameraImageFormat");
                        }
                        break;
                    case CompressType.H264:
                        switch (streamType)
                        {
                            case StreamType.First:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                // H.264 First and Second both send "h264", so the camera cannot
                                // tell those two streams apart from this request.
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H264_1 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.Second:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H264_1 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.Third:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H264_2 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.FourthFisheye:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H264_3 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.FourthHalfDome:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                                // With channel 4 in four-stream mode, this sends "h264_4&ch=4".
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H264_4 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            default:
                                throw new System.ArgumentException("cameraImageFormat");
                        }
                        break;
                    // H.265 has its own logon CGI name but follows the same mapping from stream to
                    // suffix.
                    case CompressType.H265:
                        switch (streamType)
                        {
                            case StreamType.First:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H265, retry);
                                // During a retry this calls
                                // "MultiSensorCameraMpegH265_Getuid_Cgi_Retry" with "h265" plus
                                // any channel suffix.
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H265_1 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.Second:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H265, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H265_1 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.Third:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H265, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H265_2 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.FourthFisheye:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H265, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H265_3 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            case StreamType.FourthHalfDome:
                                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H265, retry);
                                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { VCODEC_H265_4 + cHNumber, CgiSender.GetRandomValue });
                                break;
                            default:
                                throw new System.ArgumentException("cameraImageFormat");
                        }
                        break;

                    default:
                        // Compression types other than the four handled throw before any request
                        // is sent.
                        throw new System.ArgumentException("cameraImageFormat");
                }
                // The quad-stitch check runs only after a successful logon. Stitch Off must go
                // with fourStreamMode 1, and any other stitch value must go with another mode.
                // Either mismatch becomes FourStreamModeError.
                if (logOnInfo.Result == LogOnResult.Ok)
                {
                    // For example, with QuadSticth Off, fourStreamMode 1 stays Ok and
                    // fourStreamMode 0 becomes FourStreamModeError. With stitch not Off,
                    // fourStreamMode 1 becomes the error and 0 stays Ok.
                    if (logOnInfo.QuadSticth == QuadStitchType.Off)
                    {
                        if (fourStreamMode != 1)
                        {
                            logOnInfo.Result = LogOnResult.FourStreamModeError;
                        }
                    }
                    else
                    {
                        if (fourStreamMode == 1)
                        {
                            logOnInfo.Result = LogOnResult.FourStreamModeError;
                        }
                    }
                }
                // Returns the object built from the camera's reply, with Result adjusted by the
                // checks above.
                return logOnInfo;
            }
            catch (WebException ex)
            {
                // Only the message is logged. The stack trace and the Data entries are not
                // recorded.
                APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "LogOnCgiSender.AcquireCameraUId() ★WebException ex=" + ex.Message);

                // CallCgi threw before the assignment, so this is the instance created at the
                // start, with the defaults set by CameraDataClear.
                if (logOnInfo != null)
                {
                    // ex is never null inside the catch block, so the null-conditional has no
                    // effect. The errcode entry is read from the exception's Data dictionary,
                    // which is filled wherever the exception was raised.
                    if (ex?.Data.Contains("errcode") == true)
                    {
                        // This is an unboxing cast, so the stored value must be a boxed int. A
                        // boxed long or a string would throw InvalidCastException, and that
                        // exception leaves the method from inside the catch block.
                        int errCode = (int)(ex?.Data["errcode"]);
                        // Only the exact codes 1, 2, 4 and 16 get their own results. Any other
                        // value, including a combination such as 3, is reported as Timeout, as is
                        // a WebException with no errcode at all.
                        switch (errCode)
                        {
                            case 1:
                                logOnInfo.Result = LogOnResult.CertificateErr;
                                break;
                            case 2:
                                logOnInfo.Result = LogOnResult.CertificateErrExpiredDate;
                                break;
                            case 4:
                                logOnInfo.Result = LogOnResult.CertificateErrNameMismatch;
                                break;
                            case 16:
                                logOnInfo.Result = LogOnResult.HttpsConnectionRefused;
                                break;
                            default:
                                logOnInfo.Result = LogOnResult.Timeout;
                                break;
                        }
                    }
                    else
                    {
                        logOnInfo.Result = LogOnResult.Timeout;
                    }
                }
                // The failure is returned rather than rethrown, so callers learn of network and
                // certificate failures only through Result.
                return logOnInfo;
            }
        }

        /// <summary>
        /// When the state is NotRetry, the name is returned unchanged.
        /// </summary>
        private static string CheckRetry(string cgiName, RetryState retry)
        {
            // SendCgi calls this once per logon, after the codec branch is chosen. The base name
            // is never changed in place.
            string returnCgiName = cgiName;
            if (retry.Equals(RetryState.DuringRetry))
            {
                // For example, CGI_NAME_MPEG_OR_H265 with DuringRetry gives
                // "MultiSensorCameraMpegH265_Getuid_Cgi_Retry".
                returnCgiName += RETRY_CGI_NAME;
            }
            return returnCgiName;
        }
    }
}
