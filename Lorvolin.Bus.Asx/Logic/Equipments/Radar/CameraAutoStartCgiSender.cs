/*
 * Sends the multicast auto-start CGI for the stream that the image format and stream type select,
 * and returns true when CgiSender reports success. Every call builds a new HttpConnection from the
 * host, proxy, credential, SSL and authentication arguments, so no state is kept between calls.
 */
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>マルチキャスト自動起動のCGIを実行するクラス(RADAR用)</summary>
    public static class CameraAutoStartCgiSender
    {
        /// <summary>ストリームのマルチキャスト自動起動をカメラに設定します</summary>
        /// <returns>true:設定できた false:認証エラー・通信エラー</returns>
        public static bool SendCgi(string hostName, int httpPort, string userName, SecureString password, CompressType imageFormat, StreamType streamType, string proxyName, int proxyPort, bool proxySetting, bool ssl, HttpConnection.AuthenticationType authentication)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "CameraAutoStartCgiSender.SendCgi() ip=" + hostName);
            try
            {
                HttpConnection conn = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, password, ssl, authentication, false);
                // Arguments are the codec string from LogOnCgiSender.GetVcodec, then
                // CgiSender.GetRandomValue. The returned object is cast to bool, so any other
                // result type throws here.
                return (bool)CgiSender.Instance.CallCgi(conn, "Camera_AutoStart_Cgi", new string[] { LogOnCgiSender.GetVcodec(imageFormat, streamType), CgiSender.GetRandomValue });
            }
            catch (WebException ex)
            {
                // Only WebException is caught and turned into false; other exceptions reach the
                // caller.
                APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "CameraAutoStartCgiSender.SendCgi() ★WebException ex=" + ex.Message);
                return false;
            }
        }
    }
}
