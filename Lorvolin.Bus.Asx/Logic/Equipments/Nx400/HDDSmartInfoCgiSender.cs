/*
 * Fetches HDD SMART data from an NX400 recorder through CGI calls that share a CSID:
 * AcquireRecorderCSID must run first, and the CSV and recording-info calls pass the CSID it
 * returns. Each call opens a Digest-authenticated HttpConnection with the recorder's user name and
 * password, optional proxy and SSL. It sends a named CGI through CgiSender and casts the reply to
 * HDDSmartInfoCgiManager. A WebException becomes HDDSmartResult.Error, and any other exception,
 * including a failed cast, is not caught here.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    /// <summary>
    /// HDD Smart情報通信クラス（NX400系）
    /// NU・NXハイエンド系（HDDSmartInfoCgiSenderForNu）と異なり、キーコードによる暗号化を行わず、
    /// 録画機のユーザー名・パスワードでHTTP認証してCSIDを取得します。
    /// </summary>
    public static class HDDSmartInfoCgiSender
    {
        #region region:パブリックメソッド

        /// <summary>
        /// 録画機CSID取得
        /// </summary>
        /// <returns>処理結果</returns>
        public static HDDSmartResult AcquireRecorderCSID(string hostName, int httpPort, string userName, SecureString recorderPass, bool proxySetting,
            string proxyName, int proxyPort, bool ssl, out string csid, out int certificateError)
        {
            APLog.Print("Nx400", APLog.LogLevel.TRACE, "HDDSmartInfoCgiSender.AcquireRecorderCSID() Start");
            // Both outputs are set before anything can fail. On Error, csid stays empty, and
            // certificateError stays 0 unless the exception carried a code.
            csid = String.Empty;
            certificateError = 0;

            HDDSmartInfoCgiManager mgr;
            try
            {
                HttpConnection con = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, recorderPass, ssl, HttpConnection.AuthenticationType.Digest);
                // The cast is inside the try, but only WebException is caught, so a reply of
                // another manager type throws InvalidCastException to the caller.
                mgr = (HDDSmartInfoCgiManager)CgiSender.Instance.CallCgi(con, "briveBex_Get_SCID_Cgi", new string[] { CgiSender.GetRandomValue });
            }
            catch (WebException webEx)
            {
                if (webEx.Data.Contains("errcode"))
                {
                    // The code is copied only when the exception's Data holds errcode, and it is
                    // unboxed as int.
                    certificateError = (int)webEx.Data["errcode"];
                }
                APLog.Print("Nx400", APLog.LogLevel.TRACE, "HDDSmartInfoCgiSender.AcquireRecorderCSID() ★WebException ex=" + webEx.Message);
                return HDDSmartResult.Error;
            }

            // The CSID is filled only on Success. Any other result is returned as it is, with csid
            // left empty.
            if (mgr.Result == HDDSmartResult.Success)
            {
                csid = mgr.CSID;
            }
            return mgr.Result;
        }

        /// <summary>
        /// HDD取得情報(CSV)取得
        /// </summary>
        /// <returns>処理結果</returns>
        public static HDDSmartResult AcquireHDDSmartInfoCSV(string hostName, int httpPort, string userName, SecureString recorderPass, bool proxySetting,
            string proxyName, int proxyPort, bool ssl, string csid, out Dictionary<int, List<HDDSmartInfoCGIData>> hddSmartInfoCgiDataDic)
        {
            APLog.Print("Nx400", APLog.LogLevel.TRACE, "HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV() Start");
            // Stays null when a WebException occurs. Otherwise the manager's dictionary is passed
            // back whatever the result, so callers should check the result before using it.
            hddSmartInfoCgiDataDic = null;
            try
            {
                HttpConnection con = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, recorderPass, ssl, HttpConnection.AuthenticationType.Digest);
                // The csid argument is the value from AcquireRecorderCSID on the same recorder.
                HDDSmartInfoCgiManager mgr = (HDDSmartInfoCgiManager)CgiSender.Instance.CallCgi(con, "briveBex_Get_HDDSmartInfo_CSV_Cgi", new string[] { csid });
                hddSmartInfoCgiDataDic = mgr.HddSmartInfoCgiDataDic;
                return mgr.Result;
            }
            catch (WebException webEx)
            {
                APLog.Print("Nx400", APLog.LogLevel.TRACE, "HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV() ★WebException ex=" + webEx.Message);
                return HDDSmartResult.Error;
            }
        }

        /// <summary>
        /// HDD記録情報取得
        /// </summary>
        /// <returns>処理結果</returns>
        public static HDDSmartResult AcquireHDDSmartInfoRecordingInfo(string hostName, int httpPort, string userName, SecureString recorderPass, bool proxySetting,
            string proxyName, int proxyPort, bool ssl, string csid, out List<HDDRecordingInfoData> hddRecordingInfoDataList)
        {
            APLog.Print("Nx400", APLog.LogLevel.TRACE, "HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo() Start");
            // Same pattern as the CSV call: null on a WebException, and otherwise the manager's
            // list whatever the result.
            hddRecordingInfoDataList = null;
            try
            {
                HttpConnection con = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, recorderPass, ssl, HttpConnection.AuthenticationType.Digest);
                HDDSmartInfoCgiManager mgr = (HDDSmartInfoCgiManager)CgiSender.Instance.CallCgi(con, "briveBex_Get_HDDRecordingInfo_Cgi", new string[] { csid });
                hddRecordingInfoDataList = mgr.HddRecordingInfoDataList;
                return mgr.Result;
            }
            catch (WebException webEx)
            {
                APLog.Print("Nx400", APLog.LogLevel.TRACE, "HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo() ★WebException ex=" + webEx.Message);
                return HDDSmartResult.Error;
            }
        }

        #endregion
    }
}
