/*
 * Sends concurrent-access license requests and license checks over an HttpConnection supplied by
 * the caller, retrying when a call throws. Send builds the request code "1" or "2" and can append
 * an identifier made from the local MAC address. That address is cached in the static
 * LocalMacAddress after the first lookup and shared by all later calls. Both senders make up to
 * retryCount + 1 attempts, log each exception, can wait three seconds, and return null if no
 * attempt succeeds.
 */
using System;
using System.Net;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 同時アクセスライセンスのCGI送信クラス
    /// </summary>
    public static class ConcurrentAccessLicenseCgiSender
    {
        /// <summary>
        /// ローカルのMACアドレス
        /// </summary>
        public static string LocalMacAddress { get; set; } = string.Empty;

        /// <summary>
        /// CGI送受信処理
        /// </summary>
        /// <param name="conn">HTTP接続情報</param>
        /// <param name="retryCount">リトライ回数（リトライしない場合は0）</param>
        /// <param name="userRetrySleep">ユーザ操作発行の場合、リトライ前に待機する</param>
        /// <param name="isLicenseUse">true：ライセンス利用要求、false：ライセンス解放要求</param>
        /// <param name="isIdentifier">true：識別子を送る、false：識別子を送らない</param>
        /// <returns>HTTPステータスコード</returns>
        public static HttpStatusCode? Send(HttpConnection conn, int retryCount, bool userRetrySleep, bool isLicenseUse, bool isIdentifier)
        {
            // Stays null, and is returned as null, when the MAC address cannot be obtained or when
            // every attempt throws.
            HttpStatusCode? httpStateCode = null;

            // 送信情報設定
            string sendData = string.Empty;
            if (isLicenseUse)
            {
                // ライセンス利用要求
                sendData += "1";
            }
            else
            {
                // ライセンス解放要求
                sendData += "2";
            }

            if (isIdentifier)
            {
                // The address is looked up only while the cache is empty, and its hyphens are
                // removed. For example, "00-1A-2B-3C-4D-5E" becomes "001A2B3C4D5E", so the send
                // data reads "1&IDENTIFIER=001A2B3C4D5E".
                if (string.IsNullOrEmpty(LocalMacAddress))
                {
                    // ローカルMACアドレス取得
                    LocalMacAddress = NetworkAdapterSettingManager.Instance.MacAddr.Replace("-", "");
                    // With no usable address the request is not sent at all, and null is returned.
                    if (string.IsNullOrEmpty(LocalMacAddress))
                    {
                        return httpStateCode;
                    }
                }

                // 識別子を送る
                sendData += "&IDENTIFIER=" + LocalMacAddress;
            }

            // リトライ分ループ
            for (int i = 0; i <= retryCount; i++)
            {
                // Any exception counts as a failed attempt, including a result that cannot be cast
                // to HttpStatusCode. With retryCount 2 there are at most three attempts.
                try
                {
                    // CGI送受信処理
                    httpStateCode = (HttpStatusCode)CgiSender.Instance.CallCgi(conn, "ConcurrentAccessLicense_Cgi", new string[] { sendData, CgiSender.GetRandomValue });
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "Error:" + e);

                    // ユーザ操作発行の場合、３秒ウエイト
                    if (userRetrySleep)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }

                    continue;
                }

                // Reached only after a call succeeds, so the loop ends and no further request is
                // sent.
                break;
            }

            return httpStateCode;
        }

        /// <summary>
        /// ライセンスチェックのCGI送受信処理
        /// </summary>
        /// <param name="conn">HTTP接続情報</param>
        /// <param name="retryCount">リトライ回数（リトライしない場合は0）</param>
        /// <param name="userRetrySleep">ユーザ操作発行の場合、リトライ前に待機する</param>
        /// <returns>ライセンスチェック結果</returns>
        public static bool? SendLicenseCheck(HttpConnection conn, int retryCount, bool userRetrySleep)
        {
            bool? ret = null;

            // リトライ分ループ
            for (int i = 0; i <= retryCount; i++)
            {
                // The result must unbox to bool, so a null or non-bool result throws and is
                // retried like a failed call.
                try
                {
                    // CGI送受信処理
                    ret = (bool)CgiSender.Instance.CallCgi(conn, "ConcurrentAccessLicenseCheck_Cgi");
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "Error:" + e);

                    // ユーザ操作発行の場合、３秒ウエイト
                    if (userRetrySleep)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }

                    continue;
                }

                break;
            }

            return ret;
        }
    }
}
