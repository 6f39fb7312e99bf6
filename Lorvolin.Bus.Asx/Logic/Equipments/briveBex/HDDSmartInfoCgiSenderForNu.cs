/*
 * Static entry points that call the recorder's CGIs through CgiSender and return an
 * HDDSmartResult. AcquireRecorderCSID runs a two-step exchange: a first call may return a key
 * code. If it does, the user name and password are each scrambled with crypt against that key and
 * sent in a second call that yields the CSID. The other two methods take a CSID, make one call
 * each, and hand back the parsed dictionary or list from the manager. Each method builds its own
 * HttpConnection, logs elapsed TickCount time, and turns a WebException into HDDSmartResult.Error.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// HDD Smart情報通信クラス
    /// </summary>
    public static class HDDSmartInfoCgiSenderForNu
    {
        /// <summary>暗号文サイズ</summary>
        private const int CRYPTSIZ = 32;

        #region region:パブリックメソッド

        /// <summary>
        /// 録画機CSID取得
        /// </summary>
        /// <param name="hostName">通信先ホスト名</param>
        /// <param name="httpPort">Httpポート番号</param>
        /// <param name="proxySetting">Proxy設定0:設定/1:未設定</param>
        /// <param name="proxyName">Proxyサーバ名</param>
        /// <param name="proxyPort">Proxyポート番号</param>
        /// <param name="ssl">HTTPS=true/HTTP=false</param>
        /// <param name="csid">録画機のCSID</param>
        /// <returns>処理結果</returns>
        public static HDDSmartResult AcquireRecorderCSID(string hostName, int httpPort, string userName, SecureString recorderPass, bool proxySetting,
            string proxyName, int proxyPort, bool ssl, out string csid, out int certificateError)
        {
            // TickCount is read here and subtracted on each exit path, so the log shows elapsed
            // milliseconds for the whole exchange.
            int st = System.Environment.TickCount;
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCgiSender.AcquireRecorderCSID() Start");

            // 初期化
            HDDSmartInfoCgiManager mgr = new HDDSmartInfoCgiManager();
            // Both out values are set before any call, so on every path, including the
            // WebException one, the caller gets an empty CSID and 0 unless they are filled later.
            csid = String.Empty;
            certificateError = 0;

            try
            {
                // CGI通信設定
                HttpConnection con = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, ssl, true);

                // briveBex取得
                mgr = (HDDSmartInfoCgiManager)CgiSender.Instance.CallCgi(con, "briveBex_HDDSmartInfo_Cgi",
                    new string[] { CgiSender.GetRandomValue });

                // A first response without a key code skips the second call, and the first call's
                // manager then decides the result and the CSID.
                if (mgr != null && mgr.IsKeyCode)
                {
                    // 通信暗号化処理(NO/PASS/KEYCODE/R)
                    string enUserName = crypt(mgr.KeyCode, userName);
                    // Both values are scrambled with the same key code. The key code itself is
                    // then sent alongside them, followed by a fresh random value.
                    string enPass = crypt(mgr.KeyCode, recorderPass);

                    // CSID取得
                    mgr = (HDDSmartInfoCgiManager)CgiSender.Instance.CallCgi(con, "briveBex_Get_SCID_Cgi",
                        new string[] { enUserName, enPass, mgr.KeyCode, CgiSender.GetRandomValue });
                }

                // The CSID is copied only on Success; any other result leaves it empty.
                if (mgr != null && mgr.Result == HDDSmartResult.Success)
                {
                    csid = mgr.CSID;
                }
            }
            catch (WebException webEx)
            {
                // 証明書エラー判定
                certificateError = WebException_Error(webEx);
                
                // 処理経過時間算出
                st = System.Environment.TickCount - st;

                // certificateError is filled only on this path, from the errcode stored in the
                // exception's Data.
                APLog.Print("briveBex", APLog.LogLevel.TRACE,
                    "HDDSmartInfoCgiSender.AcquireRecorderCSID() ★WebException ex=" + webEx.Message);

                APLog.Print("briveBex", APLog.LogLevel.TRACE,
                    "HDDSmartInfoCgiSender.AcquireRecorderCSID() time=" + st.ToString());

                // Only WebException is handled here; any other exception type propagates to the
                // caller.
                return HDDSmartResult.Error;
            }

            // 処理経過時間算出
            st = System.Environment.TickCount - st;

            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCgiSender.AcquireRecorderCSID() End time=" + st.ToString());

            // This is the result of the last CGI call made, which is the second call when a key
            // code was returned.
            return mgr.Result;
        }

        /// <summary>
        /// HDD取得情報(CSVPath)取得
        /// </summary>
        /// <param name="hostName">通信先ホスト名</param>
        /// <param name="httpPort">Httpポート番号</param>
        /// <param name="proxySetting">Proxy設定0:設定/1:未設定</param>
        /// <param name="proxyName">Proxyサーバ名</param>
        /// <param name="proxyPort">Proxyポート番号</param>
        /// <param name="ssl">HTTPS=true/HTTP=false</param>
        /// <param name="csid">レコーダCSID(暗号化済み)</param>
        /// <param name="hddSmartInfoCgiDataDic">レコーダHDDSMART情報</param>
        /// <returns>処理結果</returns>
        public static HDDSmartResult AcquireHDDSmartInfoCSV(string hostName, int httpPort, string userName, SecureString recorderPass, bool proxySetting,
            string proxyName, int proxyPort, bool ssl, string csid, out Dictionary<int, List<HDDSmartInfoCGIData>> hddSmartInfoCgiDataDic)
        {
            int st = System.Environment.TickCount;
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV() Start");

            // 初期化
            HDDSmartInfoCgiManager mgr = new HDDSmartInfoCgiManager();
            // Stays null if the call throws a WebException.
            hddSmartInfoCgiDataDic = null;
            
            try
            {
                // CGI通信設定
                HttpConnection con = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, ssl, true);

                // CGI送信
                mgr = (HDDSmartInfoCgiManager)CgiSender.Instance.CallCgi(con, "briveBex_Get_HDDSmartInfo_CSV_Cgi", new string[] { csid });
                // The dictionary is taken from the manager whatever its Result, so callers should
                // check the returned result before using it.
                hddSmartInfoCgiDataDic = mgr.HddSmartInfoCgiDataDic;
            }
            catch (WebException webEx)
            {
                // 処理経過時間算出
                st = System.Environment.TickCount - st;

                APLog.Print("briveBex", APLog.LogLevel.TRACE,
                    "HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV() ★WebException ex=" + webEx.Message);

                APLog.Print("briveBex", APLog.LogLevel.TRACE,
                    "HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV() time=" + st.ToString());

                // On a WebException the dictionary remains null and no certificate check is made
                // here, unlike AcquireRecorderCSID.
                return HDDSmartResult.Error;
            }

            // 処理経過時間算出
            st = System.Environment.TickCount - st;

            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV() End time=" + st.ToString());

            return mgr.Result;
        }
		
		/// <summary>
        /// HDD記録情報取得
        /// </summary>
        /// <param name="hostName">通信先ホスト名</param>
        /// <param name="httpPort">Httpポート番号</param>
        /// <param name="proxySetting">Proxy設定0:設定/1:未設定</param>
        /// <param name="proxyName">Proxyサーバ名</param>
        /// <param name="proxyPort">Proxyポート番号</param>
        /// <param name="ssl">HTTPS=true/HTTP=false</param>
        /// <param name="csid">レコーダCSID(暗号化済み)</param>
        /// <param name="hddRecordingInfoDataList">レコーダHDD記録情報</param>
        /// <returns>処理結果</returns>
        public static HDDSmartResult AcquireHDDSmartInfoRecordingInfo(string hostName, int httpPort, string userName, SecureString recorderPass, bool proxySetting,
            string proxyName, int proxyPort, bool ssl, string csid, out List<HDDRecordingInfoData> hddRecordingInfoDataList)
        {
            int st = System.Environment.TickCount;
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo() Start");

            // 初期化
            HDDSmartInfoCgiManager mgr = new HDDSmartInfoCgiManager();
            // Stays null if the call throws a WebException.
            hddRecordingInfoDataList = null;
            
            try
            {
                // CGI通信設定
                HttpConnection con = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, ssl, true);

                // CGI送信
                mgr = (HDDSmartInfoCgiManager)CgiSender.Instance.CallCgi(con, "briveBex_Get_HDDRecordingInfo_Cgi", new string[] { csid });
                // The list is taken from the manager whatever its Result; the recording-info
                // parser sets it only on a Success parse.
                hddRecordingInfoDataList = mgr.HddRecordingInfoDataList;
            }
            catch (WebException webEx)
            {
                // 処理経過時間算出
                st = System.Environment.TickCount - st;

                APLog.Print("briveBex", APLog.LogLevel.TRACE,
                    "HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo() ★WebException ex=" + webEx.Message);

                APLog.Print("briveBex", APLog.LogLevel.TRACE,
                    "HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo() time=" + st.ToString());

                return HDDSmartResult.Error;
            }

            // 処理経過時間算出
            st = System.Environment.TickCount - st;

            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo() End time=" + st.ToString());

            // The result is whatever the parser set, so a 200 response with an empty body comes
            // back as ResponseErr.
            return mgr.Result;
        }

        #endregion

        #region
        /// <summary> 通信暗号化処理（文字列）	
        /// </summary>
        /// <param name="codeKey:">暗号キー文字列</param>
        /// <param name="codeWord:">暗号化された文字列</param>
        /// <returns>処理結果</returns>
        private static string crypt(string codeKey, string codeWord)
        {
            APLog.Print("briveBex", APLog.LogLevel.TRACE,
                "HDDSmartInfoCgiSender.crypt()");

            // 変数
            byte[] cWord = new byte[CRYPTSIZ];	// 暗号ワーク文字列
            // The codeWord's ASCII bytes are copied into a zero-filled 32-byte buffer, so shorter
            // words are padded with zeros and a word longer than 32 bytes makes Array.Copy throw.
            // Characters outside ASCII become '?' under Encoding.ASCII.
            byte[] sWord = new byte[CRYPTSIZ];	// 作業用文字列
            byte[] sAscii;

            // 添え字
            int iWordIndex;	// カッコ付き文字列添え字

            // 作業の文字列を初期化する
            sAscii = Encoding.ASCII.GetBytes(codeWord);
            Array.Copy(sAscii, sWord, sAscii.Length);
            sAscii.Initialize();

            // 文字列を作成し、ビッド反転させる。
            StringBuilder enWord = new StringBuilder();
            // All 32 positions are processed whatever the word length, so the output is always 64
            // lowercase hex characters.
            for (iWordIndex = 0; iWordIndex < CRYPTSIZ; iWordIndex++)
            {
                cWord[iWordIndex] = sWord[iWordIndex];

                // まず、カッコ付き文字列と直前のchar変換した値をbit演算
                if (iWordIndex != 0)
                {
                    // Each byte is first XORed with the previous output byte, after that byte's
                    // key rounds, so a change at one position alters every later byte.
                    cWord[iWordIndex] ^= cWord[iWordIndex - 1];
                }

                // 続いて、カッコ付き文字列と暗号キー文字列の対応する文字をchar変換してbit演算
                for (int count = 0; count < codeKey.Length; count++)
                {
                    // Each key character, in order, applies one round of XOR then subtraction to
                    // the byte, wrapping modulo 256. For example, byte 0x61 with key character 'A'
                    // (0x41) gives 0x61^0x41 = 0x20, then 0x20-0x41 = -33, which is stored as
                    // 0xdf. With an empty key no round runs.
                    sAscii = Encoding.ASCII.GetBytes(codeKey.Substring(count, 1));
                    byte bWordKey = sAscii[0];

                    // それぞれbitＸＯＲ演算を行います。その結果に暗号キー文字列の対応する文字をchar変換した数を引いたものが、暗号額となる。
                    cWord[iWordIndex] = (byte)((cWord[iWordIndex] ^ bWordKey) - bWordKey);
                }

                // １６進数値化した暗号額を格納する
                enWord.Append(String.Format("{0:x2}", cWord[iWordIndex]));
            }

            // The result is the concatenated two-digit hex of all 32 bytes, in order.
            return enWord.ToString();
        }

        /// <summary> 通信暗号化処理（SecureString） 
        /// </summary>
        /// <param name="codeKey:">暗号キー文字列</param>
        /// <param name="secureCodeWord:">暗号化された文字列</param>
        /// <returns>処理結果</returns>
        private static string crypt(string codeKey, SecureString secureCodeWord)
        {
            // The SecureString is decoded to a plain managed string and then goes through the same
            // 32-byte scrambling as the user name.
            string decodeWord = SecureStringConverter.Decode(secureCodeWord);
            string cryptCodeWord = crypt(codeKey, decodeWord);
            return cryptCodeWord;
        }

        /// <summary>
        /// WebExceptionエラー判定
        /// </summary>
        /// <param name="e">WebException</param>
        /// <returns>処理結果(0：エラーなし、1：証明書を信頼しない、2：証明書のチェーンが短すぎる、3：証明書の期限切れ、4：証明書のチェーンが誤り)</returns>
        private static int WebException_Error(WebException e)
        {
            // Returns 0 when the exception has no "errcode" entry or its code is not 1, 2, 4 or
            // 16; those four codes map to 1 to 4 in that order.
            int ret = 0;

            if (e?.Data.Contains("errcode") == true)
            {
                // The entry must hold a boxed int, because an unboxing cast of any other type
                // throws InvalidCastException.
                int statusCode = (int)e?.Data["errcode"];

                if (statusCode == 1) // 証明書を信頼しない
                {
                    ret = 1;
                }
                else if (statusCode == 2) // 証明書のチェーンが短すぎる
                {
                    ret = 2;
                }
                else if (statusCode == 4) // 証明書の期限切れ
                {
                    ret = 3;
                }
                else if (statusCode == 16) // 証明書のチェーンが誤り
                {
                    ret = 4;
                }
            }

            return ret;
        }

        #endregion
    }
}
