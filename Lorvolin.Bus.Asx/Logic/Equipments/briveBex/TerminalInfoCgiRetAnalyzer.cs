/*
 * Pulls up to 32 numeric values out of the parenthesised CAM_TBL section of a CGI reply and
 * returns them as numbered TerminalInfoItem entries inside TerminalInfoData, together with a
 * result code.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.FW.CgiLib;
namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    public class TerminalInfoCgiRetAnalyzer : Bus.Asx.FW.CgiLib.ICgiRetAnalyzer
    {
        #region ICgiRetAnalyzerメンバ
        public object Analyze(string cgi, System.Net.HttpStatusCode statusCode, bool authenticationErr)
        {
            // Stays Unknown, with an empty collection, unless the status is OK and at least one
            // number is found.
            CatalogInfoCallCgiResult result = CatalogInfoCallCgiResult.Unknown;
            Collection<TerminalInfoItem> items = new Collection<TerminalInfoItem>();

            // HTTPのステータスチェック
            if (statusCode == System.Net.HttpStatusCode.OK)
            {
                // The section is located by the first "CAM_TBL" in the text; a later "(" and ");"
                // bound it.
                int camTblIndex = cgi.IndexOf("CAM_TBL");
                if (camTblIndex > 0)
                {
                    int startIndex = cgi.IndexOf("(", camTblIndex);
                    // If "(" is absent, both indexes are -1. If ");" is absent, endIndex is -1.
                    // Either way the test below fails and nothing is parsed.
                    int endIndex = startIndex < 0 ? -1 : cgi.IndexOf(");", startIndex);

                    if (startIndex < endIndex)
                    {
                        //カメラの情報区間取得
                        string cgiStr = cgi.Substring(startIndex + 1, endIndex - startIndex - 1);

                        //数字の区切りを取得
                        Regex numberRe = new Regex(@"\d{2,3}", RegexOptions.IgnoreCase);

                        //取得
                        MatchCollection numberMatches = numberRe.Matches(cgiStr);

                        //個数分取得
                        if (numberMatches.Count > 0)
                        {
                            // Set before parsing, so a partial list still reports Success.
                            result = CatalogInfoCallCgiResult.Success;

                            // Runs of two or three digits count as numbers; single digits are
                            // skipped. For the section "10,200,5" the result is items (1,10) and
                            // (2,200). Numbering is 1-based, and any numbers after the 32nd are
                            // ignored.
                            for (int i = 0; i < 32 && i < numberMatches.Count; i++)
                            {
                                ulong tick;

                                //取得
                                if (ulong.TryParse(numberMatches[i].Value, out tick))
                                {
                                    TerminalInfoItem item = new TerminalInfoItem((i + 1), tick);
                                    items.Add(item);
                                }
                                else
                                {
                                    //こないはず
                                    result = CatalogInfoCallCgiResult.Unknown;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The collection is returned even when empty, so callers check the result code rather
            // than null.
            return new TerminalInfoData(result, items);
        }
        #endregion
    }
}
