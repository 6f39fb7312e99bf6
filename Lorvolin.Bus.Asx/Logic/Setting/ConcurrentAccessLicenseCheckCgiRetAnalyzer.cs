/*
 * Decides whether a license check response grants a license by looking for a line that reads
 * exactly LICENSE=OK, and returns the answer as a boxed bool; the authentication flag is ignored.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 同時アクセスライセンスのチェック応答解析（"LICENSE=OK" の行があれば true）
    /// </summary>
    public class ConcurrentAccessLicenseCheckCgiRetAnalyzer : ICgiRetAnalyzer
    {
        #region ICgiRetAnalyzer メンバ

        /// <summary>
        /// ライセンスチェック結果を解析
        /// </summary>
        /// <param name="cgi">応答</param>
        /// <param name="statusCode">HTTPステータスコード</param>
        /// <param name="authenticationErr">AuthenticationError</param>
        /// <returns>true:ライセンスあり</returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            // Any status other than OK, or a null body, counts as no license.
            if (statusCode != HttpStatusCode.OK || cgi == null)
            {
                return false;
            }
            foreach (string line in cgi.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                // Lines are split on CR and LF and trimmed, but the match is case-sensitive.
                // Example: "A=1\r\nLICENSE=OK \r\n" gives true, while "license=ok" or
                // "LICENSE=OK2" gives false.
                if (line.Trim() == "LICENSE=OK")
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
