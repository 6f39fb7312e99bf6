using System.Net;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class GetAuthorizationCgiRetAnalyzer : ICgiRetAnalyzer
    {
        #region ICgiRetAnalyzer メンバ

        /// <summary>
        /// Statusコードを解析
        /// </summary>
        /// <param name="cgi">CGI名</param>
        /// <param name="statusCode">HTTPステータスコード</param>
        /// <param name="authenticationErr">AuthenticationError</param>
        /// <returns>Statusコード解析結果</returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            // Maps the HTTP status to a LogOnResult. Only 401 uses the flag: it tells a CGI
            // authentication failure apart from plain unauthorized access.
            LogOnResult res = LogOnResult.LogOnCGIReadError;

            if (statusCode == HttpStatusCode.OK)
            {
                res = LogOnResult.LogOnOK;
            }
            else if (statusCode == HttpStatusCode.RequestTimeout)
            {
                res = LogOnResult.LogOnTimeOutError;
            }
            else if (statusCode == HttpStatusCode.Unauthorized)
            {
                if (authenticationErr)
                {
                    res = LogOnResult.LogOnCGIStatusAuthenticationError;
                }
                else
                {
                    res = LogOnResult.LogOnUnauthorizedErr;
                }
            }
            else
            {
                // Any status other than 200, 408 or 401 is reported as a generic logon error.
                res = LogOnResult.LogOnOtherError;
            }
            return res;
        }
        #endregion
    }
}
