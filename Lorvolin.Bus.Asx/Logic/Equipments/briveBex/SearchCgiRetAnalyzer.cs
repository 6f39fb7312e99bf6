/*
 * Parses the recorder's search reply into a SearchCgiRet. The HTTP status is always copied, and a
 * non-OK status or empty body returns at once. Otherwise each CRLF-separated line is read by its
 * prefix: a MAX_ITEM line sets the match count and marks success, and each ITEM line becomes a
 * SearchResultItem. Any parse exception is logged and turns success off.
 */
using System;
using System.Globalization;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// CGI(検索)の返信解析クラス
    /// </summary>
    /// <remarks>
    /// 返信はCRLF区切りの行: MAX_ITEM=検索一致件数、ITEM=チャンネル,日時(yyMMddHHmmss GMT),録画要因 (返した件数分)。
    /// MAX_ITEM=の無い返信(AS60_ERR=など)は解析失敗。
    /// </remarks>
    public class SearchCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// CGI(検索)の結果を解析する
        /// </summary>
        /// <param name="cgi">返信</param>
        /// <param name="statusCode">HTTP応答コード</param>
        /// <param name="authenticationErr">認証エラーが発生しているか</param>
        /// <returns><see cref="SearchCgiRet"/></returns>
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            SearchCgiRet info = new SearchCgiRet();
            info.ResultStatus = statusCode;
            // An empty body with status OK returns the same way as an error status.
            if (statusCode != HttpStatusCode.OK || string.IsNullOrEmpty(cgi))
            {
                return info;
            }
            try
            {
                // Lines with neither prefix are skipped, and empty lines from doubled CRLFs are
                // dropped by RemoveEmptyEntries.
                foreach (string line in cgi.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line.StartsWith("MAX_ITEM="))
                    {
                        info.MaxItemNo = int.Parse(line.Substring("MAX_ITEM=".Length));
                        info.AnalyzeSucceed = true;
                    }
                    else if (line.StartsWith("ITEM="))
                    {
                        // A line with fewer than three fields, a non-numeric channel or a date
                        // that does not match yyMMddHHmmss throws and ends the loop; items added
                        // before it stay in the list.
                        string[] item = line.Substring("ITEM=".Length).Split(',');
                        info.ResultItems.Add(new SearchResultItem
                        {
                            ChannelId = int.Parse(item[0]),
                            RecordDateTime = new AsDateTime(DateTime.ParseExact(item[1], "yyMMddHHmmss", CultureInfo.InvariantCulture), 0, false),
                            RecordTrigger = item[2],
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("briveBex", APLog.LogLevel.WARNING, "SearchCgiRetAnalyzer.Analyze() ★Exception ex=" + ex.Message);
                // This also undoes a success set by an earlier MAX_ITEM line.
                info.AnalyzeSucceed = false;
            }
            return info;
        }
    }
}
