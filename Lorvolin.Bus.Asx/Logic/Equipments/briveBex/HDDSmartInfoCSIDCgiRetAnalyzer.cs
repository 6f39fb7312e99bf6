/*
 * Parses the responses of the recorder's CSID exchange into an HDDSmartInfoCgiManager. When the
 * body contains a `strKey = "` marker, the quoted text that follows is stored as the key code and
 * IsKeyCode is set. Otherwise the value attribute after `name="CSID"` is read and accepted only as
 * a positive integer. StrFind extracts the text between a start marker and the next double quote.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System.Net;
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{

    /// <summary>
    /// briveBex用HDD CSID CGI解析クラス
    /// </summary>
    public class HDDSmartInfoCSIDCgiRetAnalyzer : ICgiRetAnalyzer
    {

        /// <summary>
        /// CgiResultをHDDSmartInfoCgiManager形式に解析して返す
        /// </summary>
        /// <param name="cgi"></param>
        /// <param name="statusCode"></param>
        /// <param name="authenticationErr"></param>
        /// <returns></returns>
        public Object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCSIDCgiRetAnalyzer.Analyze()");

            // 初期化
            HDDSmartInfoCgiManager mgr = new HDDSmartInfoCgiManager();
            string work = String.Empty;

            // Any status other than 200 gives CgiAccessErr.
            if (HttpStatusCode.OK == statusCode)
            {
                // With an empty body no branch here assigns Result, so the manager returns with
                // whatever Result it was constructed with.
                if (!String.IsNullOrEmpty(cgi))
                {
                    // 暗号キーコード取得
                    if (this.StrFind(@"strKey = """, @"""", cgi, out work))
                    {
                        mgr.IsKeyCode = true;
                        mgr.KeyCode = work;
                    }
                    // CSID取得
                    else
                    {
                        int si = 0;

                        // The CSID text is stored exactly as read. For example, "0042" passes
                        // because it parses to 42, and it is kept as "0042"; "0", a negative
                        // number or non-digits give ResponseErr.
                        if (this.StrFind(@"name=""CSID"" value=""", @"""", cgi, out work) && int.TryParse(work, out si) && si >= 1)
                        {
                            mgr.CSID = work;
                            mgr.Result = HDDSmartResult.Success;
                        }
                        else
                        {
                            mgr.Result = HDDSmartResult.ResponseErr;
                        }
                    }
                }
            }
            else
            {
                mgr.Result = HDDSmartResult.CgiAccessErr;
            }
            return mgr;
        }

        /// <summary>
        /// 抜き取り
        /// </summary>
        /// <param name="KeyWord"></param>
        /// <param name="KeyWordEnd"></param>
        /// <param name="cgiRetStr"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool StrFind(string KeyWord, string KeyWordEnd, string cgiRetStr, out string info)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCSIDCgiRetAnalyzer.StrFind()");

            string strWork = cgiRetStr;
            info = String.Empty;

            int nLen = KeyWord.Length;
            int nPos = strWork.IndexOf(KeyWord);
            if ((-1 < nPos) && (0 < nLen))
            {
                strWork = strWork.Substring(nPos + nLen);
                int nPosLF = strWork.IndexOf(KeyWordEnd);
                // A zero-length value between the marker and the closing quote, or a missing
                // closing quote, counts as not found.
                if ((0 < nPosLF) && (-1 != nPosLF))
                {
                    info = strWork.Substring(0, nPosLF);
                    return true;
                }
            }
            return false;
        }
    }
}
