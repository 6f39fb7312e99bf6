/*
 * Wraps the CGI result as UserAuthenticationData without parsing it.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 管理者ユーザー登録CGIの応答解析(HTTPステータスと応答本文をそのまま返す)
    /// </summary>
    public class UserAuthenticationCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// The cgi text becomes the reply body; authenticationErr is ignored.
        /// </summary>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            return new UserAuthenticationData(statusCode, cgi);
        }
    }
}
