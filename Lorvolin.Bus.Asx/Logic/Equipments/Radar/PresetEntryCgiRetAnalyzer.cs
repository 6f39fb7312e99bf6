/*
 * Wraps the outcome of the preset registration CGI in a new PresetEntryInfoCommon, deciding only
 * from the status code and the authentication flag.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>
    /// プリセット登録CGIのレスポンス解析クラス(RADAR用)
    /// </summary>
    public class PresetEntryCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// 後処理解析
        /// </summary>
        /// <returns>登録結果(200 OK で認証エラーなしは OK、それ以外は NG)</returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "PresetEntryCgiRetAnalyzer.Analyze() status=" + statusCode);
            PresetEntryInfoCommon result = new PresetEntryInfoCommon();
            // Only Result is set on the returned object, and anything other than a 200 without an
            // authentication error becomes NG.
            result.Result = (statusCode == HttpStatusCode.OK && !authenticationErr) ? PresetEntryResult.OK : PresetEntryResult.NG;
            return result;
        }
    }
}
