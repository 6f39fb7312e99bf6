/*
 * Sends the getuid CGI to a camera and turns the reply into a LogOnInfo. SendCgi picks a CGI name
 * from the image format and adds "_Retry" while retrying. It then builds the vcodec argument
 * through GetVcodec and StreamSuffix. That argument goes to the shared CgiSender over a new
 * HttpConnection, together with an optional channel and a random value. A WebException is not
 * rethrown: its errcode is mapped to a LogOnResult. The class keeps no state except one shared
 * instance.
 */
using System;
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>
    /// カメラのUID取得(ログオン)cgiコールクラス(RADAR用)
    /// </summary>
    /// <remarks>
    /// 画像形式とストリーム種別(2～5: ストリーム1～4)から vcodec を決め、getuid を送る。
    /// 応答はカメラのログオン情報(LogOnInfo)に解析される。
    /// </remarks>
    public class LogOnCgiSender
    {
        /// <summary>
        /// リトライ中は "_Retry" の付いたCGI名を使う
        /// </summary>
        public enum RetryState
        {
            DuringRetry,
            NotRetry
        }

        private const string VCODEC_JPEG = "jpeg";
        private const string VCODEC_H264 = "h264";
        private const string VCODEC_H265 = "h265";

        private const string CGI_NAME_JPEG = "RadarMpegJpeg_Getuid_Cgi";
        private const string CGI_NAME_H264 = "RadarMpegH264_Getuid_Cgi";
        private const string CGI_NAME_H265 = "RadarMpegH265_Getuid_Cgi";

        private const string RETRY_CGI_NAME = "_Retry";

        /// <summary>
        /// The constructor is private, so this field, reached through Instance, is the only object
        /// of this class.
        /// </summary>
        private static readonly LogOnCgiSender _instance = new LogOnCgiSender();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static LogOnCgiSender Instance
        {
            get { return _instance; }
        }

        private LogOnCgiSender()
        {
        }

        /// <summary>
        /// カメラのUIDを取得する
        /// </summary>
        /// <param name="retry">リトライ中かどうか</param>
        /// <param name="hostName">ホスト名</param>
        /// <param name="httpPort">HTTPのポート番号</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="cameraImageFormat">カメラの画像形式</param>
        /// <param name="cameraResolution">カメラの解像度</param>
        /// <param name="streamType">ストリーム種別(2～5: ストリーム1～4)</param>
        /// <param name="encoderChannel">チャンネル番号(4ストリームモードのみ付ける)</param>
        /// <param name="proxyName">プロキシ名</param>
        /// <param name="proxyPort">プロキシポート番号</param>
        /// <param name="proxySetting">プロキシ設定</param>
        /// <param name="audioSetting">オーディオ設定の使用状況</param>
        /// <param name="ssl">保安通信</param>
        /// <param name="authentication">認証方式</param>
        /// <param name="fourStreamMode">4ストリームモード</param>
        /// <returns>ログオン情報</returns>
        public LogOnInfo SendCgi(RetryState retry, string hostName, int httpPort, string userName, SecureString password, CompressType cameraImageFormat, ResolutionType cameraResolution, StreamType streamType, int encoderChannel, string proxyName, int proxyPort, bool proxySetting, bool audioSetting, bool ssl, HttpConnection.AuthenticationType authentication, int fourStreamMode)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Info, "LogOnCgiSender.SendCgi() ip=" + hostName + ", ch=" + encoderChannel);
            LogOnInfo logOnInfo = new LogOnInfo();
            // The channel is added only when fourStreamMode is exactly 1, and any other value,
            // including 0, sends no "&ch=" part. For example, channel 3 in that mode gives
            // "&ch=3".
            string chNumber = fourStreamMode == 1 ? "&ch=" + encoderChannel : "";
            string cgiName;
            switch (cameraImageFormat)
            {
                case CompressType.Jpeg:
                    cgiName = CGI_NAME_JPEG;
                    break;
                case CompressType.H264:
                    cgiName = CGI_NAME_H264;
                    break;
                case CompressType.H265:
                    cgiName = CGI_NAME_H265;
                    break;
                default:
                    // This throw is outside the try, so an unsupported format reaches the caller
                    // as an ArgumentException before any connection is made.
                    throw new ArgumentException("cameraImageFormat");
            }
            // Only Jpeg, H264 and H265 get this far, so GetVcodec's default branch is never taken
            // from this method.
            string vcodec = GetVcodec(cameraImageFormat, streamType);
            if (retry == RetryState.DuringRetry)
            {
                // For example, H264 while retrying calls "RadarMpegH264_Getuid_Cgi_Retry".
                cgiName += RETRY_CGI_NAME;
            }

            try
            {
                HttpConnection conn = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, password, ssl, authentication, false);
                // The first argument joins vcodec and channel. For example, H265 on Stream4 in
                // four-stream mode with channel 3 gives "h265_3&ch=3". The reply is cast directly
                // to LogOnInfo.
                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { vcodec + chNumber, CgiSender.GetRandomValue });
            }
            catch (WebException ex)
            {
                APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Info, "LogOnCgiSender.SendCgi() ★WebException ex=" + ex.Message);
                // A missing errcode counts as 0 and so falls to Timeout. On this path the
                // LogOnInfo created at the start is returned, with Result set here.
                int errCode = ex.Data.Contains("errcode") ? (int)ex.Data["errcode"] : 0;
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
                    // Codes are matched exactly, so a value such as 3 or 8 is not split apart and
                    // is also reported as Timeout.
                    default:
                        logOnInfo.Result = LogOnResult.Timeout;
                        break;
                }
            }
            return logOnInfo;
        }

        /// <summary>
        /// 画像形式とストリーム種別の vcodec (カメラ設定のCGIも使う)
        /// </summary>
        internal static string GetVcodec(CompressType cameraImageFormat, StreamType streamType)
        {
            // Jpeg ignores the stream type. H265 and every other format take the suffix, so H264
            // on Stream3 gives "h264_2".
            switch (cameraImageFormat)
            {
                case CompressType.Jpeg:
                    return VCODEC_JPEG;
                case CompressType.H265:
                    return VCODEC_H265 + StreamSuffix(streamType);
                default:
                    return VCODEC_H264 + StreamSuffix(streamType);
            }
        }

        /// <summary>
        /// ストリーム種別の vcodec の接尾辞(ストリーム1はなし、2～4は "_2"～"_4")
        /// </summary>
        private static string StreamSuffix(StreamType streamType)
        {
            // Any value other than Stream3 to Stream5, Stream2 included, falls to the empty suffix
            // and so gets the plain codec name.
            switch (streamType)
            {
                case StreamType.Stream3:
                    return "_2";
                case StreamType.Stream4:
                    return "_3";
                case StreamType.Stream5:
                    return "_4";
                default:
                    return "";
            }
        }
    }
}
