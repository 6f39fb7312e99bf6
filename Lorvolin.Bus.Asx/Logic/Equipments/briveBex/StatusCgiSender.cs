/*
 * Sends the recorder status CGI through the shared CgiSender, in one variant that passes a
 * recorder UID and one that does not, and returns the StatusInfoData that CallCgi yields. Both
 * methods log, call CallCgi with a CGI name and an argument array ending in
 * CgiSender.GetRandomValue, and cast the result. A WebException becomes a StatusInfoData whose
 * StatusResultInfo GetStatusResultInfo picks from the error code stored in the exception's Data.
 * Other exceptions pass to the caller.
 */
using System;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// レコーダーステータス取得CGI送信クラス
    /// </summary>
    public static class StatusCgiSender
    {
        /// <summary>
        /// ステータス取得CGI 実行処理です(UID有り)
        /// </summary>
        /// <param name="recorderUId">録画システムUID</param>
        /// <param name="connect">HTTP通信情報</param>
        /// <param name="catalogName">メッセージカタログ</param>
        /// <returns>レコーダーステータス情報(UID有り)</returns>
        public static StatusInfoData SendStatusCgi(string recorderUId, HttpConnection connect, string catalogName)
        {
            // Created before the call so the catch block has an object to mark. If CallCgi throws,
            // the assignment below never runs, and this empty instance is returned with only its
            // result code set.
            StatusInfoData statusInfoData = new StatusInfoData();
            try
            {
                APLog.Print("briveBex", APLog.LogLevel.TRACE, "StatusCgiSender.SendStatusCgi()");

                // The direct reference cast throws InvalidCastException for a result of another
                // type, and the WebException handler does not catch that. The arguments are the
                // UID followed by the random value.
                statusInfoData = (StatusInfoData)CgiSender.Instance.CallCgi(connect, "briveBex_Status_Cgi", new string[] { recorderUId, CgiSender.GetRandomValue });

                return (statusInfoData);
            }
            catch (WebException exWeb)
            {
                APLog.Print("briveBex", APLog.LogLevel.TRACE, "StatusCgiSender.SendStatusCgi() ★WebException ex=" + exWeb.Message);
                // Only StatusResultInfo is set; every other field keeps the default of a new
                // StatusInfoData.
                statusInfoData.StatusResultInfo = GetStatusResultInfo(exWeb);
                return (statusInfoData);
            }
        }

        /// <summary>
        /// ステータス取得CGI 実行処理です(UID無し)
        /// </summary>
        /// <param name="connect">HTTP通信情報</param>
        /// <param name="catalogName">メッセージカタログ</param>
        /// <returns>レコーダーステータス情報(UID無し)</returns>
        public static StatusInfoData SendStatusCgiNoUseUID(HttpConnection connect, string catalogName)
        {
            // Pre-created for the same reason as in SendStatusCgi, so the catch block can return
            // it with just the error code set.
            StatusInfoData statusInfoData = new StatusInfoData();
            try
            {
                APLog.Print("briveBex", APLog.LogLevel.TRACE, "StatusCgiSender.SendStatusCgiNoUseUID()");

                // Same call pattern as the UID variant, but under its own CGI name and with the
                // random value as the only argument.
                statusInfoData = (StatusInfoData)CgiSender.Instance.CallCgi(connect, "briveBex_Status_Cgi_NoUseUID", new string[] { CgiSender.GetRandomValue });

                return (statusInfoData);
            }
            catch (WebException exWeb)
            {
                APLog.Print("briveBex", APLog.LogLevel.TRACE, "StatusCgiSender.SendStatusCgiNoUseUID() ★WebException ex=" + exWeb.Message);
                statusInfoData.StatusResultInfo = GetStatusResultInfo(exWeb);
                return (statusInfoData);
            }
        }

        /// <summary>
        /// WebExceptionの独自定義エラーコードをStatusResultInfoに変換する
        /// </summary>
        /// <param name="e">CGI実行時に発生した例外</param>
        /// <returns>変換したエラーコード</returns>
        private static StatusResultInfo GetStatusResultInfo(WebException e)
        {
            StatusResultInfo statusResultInfo = StatusResultInfo.HTTP_ERROR_NG;
            // The null-conditional operator makes a null exception, or one whose Data lacks
            // "errcode", fall through to the default HTTP_ERROR_NG.
            if (e?.Data.Contains("errcode") == true)
            {
                // The stored object is unboxed to ErrCode, so it must be of that enum type or the
                // cast throws. Codes not listed below also give HTTP_ERROR_NG.
                switch ((WebExceptionRemappingProvider.ErrCode)e.Data["errcode"])
                {
                    case WebExceptionRemappingProvider.ErrCode.ERR_CODE_HTTPTIMEOUT:
                        statusResultInfo = StatusResultInfo.HTTP_ERROR_TIMEOUT_CONNECTION;
                        break;
                    case WebExceptionRemappingProvider.ErrCode.ERR_CODE_REJECT:
                        statusResultInfo = StatusResultInfo.HTTP_ERROR_REJECT_CONNECTION;
                        break;
                    case WebExceptionRemappingProvider.ErrCode.ERR_CODE_CONNECTIONCLOSED:
                        statusResultInfo = StatusResultInfo.HTTP_ERROR_CONNECTION_CLOSED;
                        break;
                    // An HTTP error code is reported as HTTP_ERROR_OTHER_CONNECTION_CLOSED, not as
                    // a separate HTTP result value.
                    case WebExceptionRemappingProvider.ErrCode.ERR_CODE_HTTPERROR:
                        statusResultInfo = StatusResultInfo.HTTP_ERROR_OTHER_CONNECTION_CLOSED;
                        break;
                    default:
                        statusResultInfo = StatusResultInfo.HTTP_ERROR_NG;
                        break;
                }
            }

            return statusResultInfo;
        }
    }
}
