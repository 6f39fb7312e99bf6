/*
 * Holds the HTTP status and reply text from the administrator-registration CGI, fixed at
 * construction.
 */
using System.Net;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 管理者ユーザー登録CGIの応答(HTTPステータスと応答本文)
    /// </summary>
    public class UserAuthenticationData
    {
        public UserAuthenticationData(HttpStatusCode httpResult, string httpReplyText)
        {
            HttpResult = httpResult;
            // A null reply becomes an empty string, so HttpReplyText is never null.
            HttpReplyText = httpReplyText ?? string.Empty;
        }

        /// <summary>HTTPステータスコード</summary>
        public HttpStatusCode HttpResult { get; private set; }

        /// <summary>応答本文</summary>
        public string HttpReplyText { get; private set; }
    }
}
