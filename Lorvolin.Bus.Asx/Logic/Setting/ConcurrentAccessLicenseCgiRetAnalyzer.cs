/*
 * Reports the result of a concurrent access license request as the HTTP status code alone,
 * ignoring the response body and the authentication flag.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 同時アクセスライセンスの利用・解放要求の応答解析（結果はHTTPステータスコード、OKが許可）
    /// </summary>
    public class ConcurrentAccessLicenseCgiRetAnalyzer : ICgiRetAnalyzer
    {
        #region ICgiRetAnalyzer メンバ

        /// <summary>
        /// Statusコードを返す
        /// </summary>
        /// <param name="cgi">応答</param>
        /// <param name="statusCode">HTTPステータスコード</param>
        /// <param name="authenticationErr">AuthenticationError</param>
        /// <returns>HTTPステータスコード</returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            // The status is returned boxed, so callers must unbox it as HttpStatusCode.
            return statusCode;
        }

        #endregion
    }
}
