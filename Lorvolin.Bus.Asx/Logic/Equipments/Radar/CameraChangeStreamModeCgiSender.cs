/*
 * Sets a camera's stream mode with one CGI call and returns the CgiSender result as a bool. The
 * codec string comes first, then the numeric settings written with the invariant culture, then the
 * quality text, and the random value last. Every call uses a new HttpConnection built from the
 * connection arguments.
 */
using System.Globalization;
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>ストリームモード(配信の優先、サイズ、画質、フレームレート)変更のCGIを実行するクラス(RADAR用)</summary>
    public static class CameraChangeStreamModeCgiSender
    {
        /// <summary>画面分割数に合わせたストリームモードをカメラに設定します</summary>
        /// <param name="priority">優先(定数 ChangeResolution の値)</param>
        /// <param name="sizeLimit">データサイズの上限</param>
        /// <param name="lengthLimit">画像の横幅の上限</param>
        /// <param name="imageQuality">画質</param>
        /// <param name="frameRate">フレームレート</param>
        /// <returns>true:設定できた false:認証エラー・通信エラー</returns>
        public static bool SendCgi(string hostName, int httpPort, string userName, SecureString password, CompressType imageFormat, StreamType streamType, string proxyName, int proxyPort, bool proxySetting, int priority, int sizeLimit, int lengthLimit, string imageQuality, int frameRate, bool ssl, HttpConnection.AuthenticationType authentication)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "CameraChangeStreamModeCgiSender.SendCgi() ip=" + hostName);
            try
            {
                HttpConnection conn = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, password, ssl, authentication, false);
                // The values are positional: codec, priority, sizeLimit, lengthLimit,
                // imageQuality, frameRate, random value. Reordering them changes which setting
                // each value fills, and imageQuality is passed exactly as given.
                return (bool)CgiSender.Instance.CallCgi(conn, "Camera_ChangeStreamMode_Cgi", new string[]
                {
                    LogOnCgiSender.GetVcodec(imageFormat, streamType),
                    priority.ToString(CultureInfo.InvariantCulture),
                    sizeLimit.ToString(CultureInfo.InvariantCulture),
                    lengthLimit.ToString(CultureInfo.InvariantCulture),
                    imageQuality,
                    frameRate.ToString(CultureInfo.InvariantCulture),
                    CgiSender.GetRandomValue
                });
            }
            catch (WebException ex)
            {
                // A WebException, such as a connection failure, is logged at Debug level and
                // returned as false, so the caller sees it the same way as a rejected setting;
                // other exceptions propagate.
                APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "CameraChangeStreamModeCgiSender.SendCgi() ★WebException ex=" + ex.Message);
                return false;
            }
        }
    }
}
