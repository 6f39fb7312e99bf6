/*
 * Turns the license CGI reply into the recorder's maximum camera count. MAX_CH is returned as an
 * int, or -1 when the HTTP status is not OK, the key is missing, or its value is not an integer.
 */
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 録画機のライセンス(接続できるカメラ数)取得CGIの応答解析
    /// 応答は key=value の行: MAX_CH=カメラ数。取得できない場合は -1。
    /// </summary>
    public class RecorderLicenseCgiRetAnalyzer : ICgiRetAnalyzer
    {
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            string text;
            int maxCh;
            Dictionary<string, string> values = KeyValueReply.Parse(cgi);
            // For example, a reply of "MAX_CH=16" with status OK gives 16. The authenticationErr
            // argument is not read.
            if (statusCode != HttpStatusCode.OK || !values.TryGetValue("MAX_CH", out text) || !int.TryParse(text, out maxCh))
            {
                return -1;
            }
            return maxCh;
        }
    }
}
