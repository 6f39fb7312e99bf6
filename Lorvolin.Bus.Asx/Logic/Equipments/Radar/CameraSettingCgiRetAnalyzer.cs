/*
 * Maps a CGI response to a bool using only the status code and the authentication flag; the cgi
 * name is not read.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>
    /// カメラ設定CGI(マルチキャスト自動起動、インターネットモード、ストリームモード)のレスポンス解析クラス(RADAR用)
    /// </summary>
    public class CameraSettingCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// 後処理解析
        /// </summary>
        /// <returns>true:設定できた(200 OK) false:認証エラー・その他のステータス</returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "CameraSettingCgiRetAnalyzer.Analyze() status=" + statusCode);
            // Both conditions must hold, so a 200 with authenticationErr set gives false, as does
            // every other status.
            return statusCode == HttpStatusCode.OK && !authenticationErr;
        }
    }
}
