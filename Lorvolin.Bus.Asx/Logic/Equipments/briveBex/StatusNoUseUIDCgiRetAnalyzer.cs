/*
 * Parses the body of the status CGI variant called without a UID. It reads only the per-channel
 * CAM_REC_nnCH= values and translates each device code into the recording-state code stored in
 * StatusInfoData.RecordChannel. A 200 response with a non-empty body gives STATUS_OK even when no
 * channel key is found and the dictionary stays empty. Any other response gives a fresh STATUS_NG
 * object. Values are pulled out by a StrFind that matches the one in StatusCgiRetAnalyzer.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// レコーダーステータス取得CGI(UID無し)実行結果解析クラス
    /// </summary>
    public class StatusNoUseUIDCgiRetAnalyzer : ICgiRetAnalyzer
    {
        /// <summary>
        /// ステータス取得CGIの改行コード
        /// </summary>
        private const string STATUS_LF = "\r\n";

        /// <summary>
        /// 最大チャンネル数
        /// </summary>
        private const int MAX_CAMCH = 128;

        /// <summary>
        /// as_getinfo.cgi 実行結果解析処理です
        /// </summary>
        /// <param name="cgi">CGI実行戻り値</param>
        /// <param name="statusCode"></param>
        /// <param name="authenticationErr"></param>
        /// <returns></returns>
        public Object Analyze(String cgi, HttpStatusCode statusCode, Boolean authenticationErr)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE, "StatusNoUseUIDCgiRetAnalyzer.Analyze()");
            StatusInfoData wrkInfo = new StatusInfoData();
            wrkInfo.StatusResultInfo = StatusResultInfo.STATUS_NG;

            int wrkIndex = 0;

            // CGIからのレスポンスの文字列がnull、空の場合は、解析失敗として処理をする
            if (HttpStatusCode.OK == statusCode && !String.IsNullOrEmpty(cgi))
            {
                Dictionary<int, int> wrkRecCh = new Dictionary<int, int>();

                // Channels are read from 01 upward, and reading stops at the first missing key, so
                // a body with only CAM_REC_01CH= and CAM_REC_03CH= yields just channel 1.
                for (int i = 1; i <= MAX_CAMCH; i++)
                {
                    if (StrFind("CAM_REC_" + String.Format("{0:D2}", i) + "CH=", STATUS_LF, cgi, out wrkIndex) == false)
                    {
                        break;
                    }
                    APLog.Print("briveBex", APLog.LogLevel.TRACE,
                        "StatusNoUseUIDCgiRetAnalyzer.Analyze() as_getinfo.cgi Rec:" + wrkIndex);
                    // Device codes are remapped: 0 and 2 become 0, 1 becomes 4, 3 becomes 2, and 4
                    // becomes 3. Any other code adds no entry but does not stop the loop. So
                    // "CAM_REC_01CH=3\r\nCAM_REC_02CH=7\r\nCAM_REC_03CH=1\r\n" gives {1:2, 3:4}.
                    switch (wrkIndex)
                    {
                        case 0:
                            wrkRecCh.Add(i, 0); // 停止
                            break;
                        case 1:
                            wrkRecCh.Add(i, 4); // インターバル
                            break;
                        case 2:
                            wrkRecCh.Add(i, 0); // reserved
                            break;
                        case 3:
                            wrkRecCh.Add(i, 2); // プリレコーディング
                            break;
                        case 4:
                            wrkRecCh.Add(i, 3); // エマージェンシー
                            break;
                    }

                }
                wrkInfo.RecordChannel = wrkRecCh;
                // Success does not depend on any channel having been found or mapped.
                wrkInfo.StatusResultInfo = StatusResultInfo.STATUS_OK;
                return (wrkInfo);
            }

            // A new object is returned on a non-200 status or an empty body, so nothing from the
            // failed attempt is carried over.
            wrkInfo = new StatusInfoData();
            wrkInfo.StatusResultInfo = StatusResultInfo.STATUS_NG;
            return (wrkInfo);
        }

        /// <summary>
        /// 文字列までの文を抽出
        /// </summary>
        /// <param name="KeyWord">抽出開始キーワード</param>
        /// <param name="cgiRetStr">抽出範囲</param>
        /// <param name="info">抽出情報</param>
        /// <returns>true：抽出成功、false：抽出失敗</returns>
        private static Boolean StrFind(string KeyWord, string KeyWordEnd, string cgiRetStr, out int info)
        {
            // Extracts a value the same way as StatusCgiRetAnalyzer.StrFind: the first occurrence
            // anywhere in the body, the value up to the next CRLF, and success with 0 when the
            // value is empty or unterminated. An unterminated last line "CAM_REC_01CH=3" therefore
            // maps as code 0, which is stored as 0.
            string bufStr = cgiRetStr;
            info = 0;
            int KeyWordCount = KeyWord.Length;
            int index = bufStr.IndexOf(KeyWord);
            if (index != -1 && KeyWordCount > 0)
            {
                bufStr = bufStr.Substring(index + KeyWordCount);
                int index2 = bufStr.IndexOf(KeyWordEnd);
                if ((index2 > 0) && (index2 != -1))
                {
                    // Non-numeric or out-of-range text makes int.Parse throw, and the exception is
                    // not caught within this class.
                    info = int.Parse(bufStr.Substring(0, index2));
                    return true;
                }
                else
                {
                    info = 0;
                    return true;
                }
            }
            return (false);
        }
    }
}
