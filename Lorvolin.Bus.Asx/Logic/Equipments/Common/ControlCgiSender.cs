/*
 * Sends device control CGIs (pan/tilt, zoom, presets and the like) through the shared CgiSender.
 * The long overloads build an HttpConnection from the connection settings on every call and skip
 * sending while the health check is NG. They absorb web, argument and format errors, returning
 * null and reporting certificate problems through the error number. The overload that takes a
 * ready HttpConnection lets every exception reach the caller and can receive a binary reply. Every
 * path builds its argument list with CgiArgs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 機器制御CGI送信クラス(カメラのパンチルト、ズーム、プリセット...)
    /// </summary>
    /// <remarks>
    /// 接続情報からHttpConnectionを作り、CgiSenderのCGI表で送信する。
    /// CGI引数はUID(あれば)、呼出し元の引数、キャッシュ回避の乱数の順。
    /// 証明書エラーは機器のCertificate_Errorの番号(1:証明書 2:期限切れ 3:名前不一致 4:HTTPS接続拒否)で返す。
    /// </remarks>
    public class ControlCgiSender
    {
        /// <summary>
        /// ログ名
        /// </summary>
        private const string LOG_NAME = "Common";

        private static readonly object _syncRoot = new object();

        private static ControlCgiSender _instance;

        /// <summary>
        /// インスタンスを取得する。
        /// </summary>
        public static ControlCgiSender Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only while no instance exists, and the
                // second check stops two threads that both saw null from each creating one.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new ControlCgiSender();
                        }
                    }
                }
                return _instance;
            }
        }

        private ControlCgiSender()
        {
        }

        /// <summary>
        /// 機器に制御CGIを送信する(応答は使わない)
        /// </summary>
        /// <param name="hostName">機器IPアドレス</param>
        /// <param name="httpPort">ポート番号</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="proxySetting">プロキシ設定</param>
        /// <param name="proxyName">プロキシサーバ名/IPアドレス</param>
        /// <param name="proxyPort">プロキシポート番号</param>
        /// <param name="healthCheckResult">Healthチェック結果(NGの間は送信しない)</param>
        /// <param name="cgiName">CGIキー</param>
        /// <param name="uid">UID(カメラ直接制御はnull)</param>
        /// <param name="args">引数</param>
        /// <param name="ssl">HTTPS</param>
        /// <param name="authentication">認証タイプ</param>
        /// <param name="error">証明書エラー番号(なしは0)</param>
        public void PostEquipmentCgi(string hostName, int httpPort, string userName, SecureString password, bool proxySetting, string proxyName, int proxyPort,
            HealthCheckStatus healthCheckResult, string cgiName, string uid, string[] args, bool ssl, HttpConnection.AuthenticationType authentication, ref int error)
        {
            // Has the same checks and error handling as PostEquipmentCgiRet; the parsed reply is
            // discarded and only the error number reaches the caller.
            PostEquipmentCgiRet(hostName, httpPort, userName, password, proxySetting, proxyName, proxyPort, healthCheckResult, cgiName, uid, args, ssl, authentication, ref error);
        }

        /// <summary>
        /// 機器に制御CGIを送信し、応答の解析結果を返す
        /// </summary>
        /// <returns>解析クラスの結果(解析クラスのないCGIは応答文字列)、送信できなければnull</returns>
        public object PostEquipmentCgiRet(string hostName, int httpPort, string userName, SecureString password, bool proxySetting, string proxyName, int proxyPort,
            HealthCheckStatus healthCheckResult, string cgiName, string uid, string[] args, bool ssl, HttpConnection.AuthenticationType authentication, ref int error)
        {
            // Cleared first so that a health-check skip or a non-web failure reports 0, not a
            // value left over from an earlier call.
            error = 0;
            if (healthCheckResult == HealthCheckStatus.NG)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "ControlCgiSender.PostEquipmentCgiRet() HealthCheck NG cgi=" + cgiName);
                // Returns before any connection is built, so nothing is sent to a device whose
                // health check is NG.
                return null;
            }
            // A new connection is built on each call; no connection state is kept between calls.
            HttpConnection connection = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, password, ssl, authentication);
            try
            {
                return CgiSender.Instance.CallCgi(connection, cgiName, CgiArgs(uid, args));
            }
            catch (WebException e)
            {
                // Only a WebException can set a nonzero error number; argument and format errors
                // return null with error 0.
                error = CertificateError(e);
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "ControlCgiSender.PostEquipmentCgiRet() ★WebException cgi=" + cgiName + " error=" + error + " ex=" + e.Message);
            }
            catch (ArgumentException e)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "ControlCgiSender.PostEquipmentCgiRet() ★ArgumentException cgi=" + cgiName + " ex=" + e.Message);
            }
            catch (FormatException e)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "ControlCgiSender.PostEquipmentCgiRet() ★FormatException cgi=" + cgiName + " ex=" + e.Message);
            }
            return null;
        }

        /// <summary>
        /// 接続済みのHttpConnectionでCGIを送信し、応答を返す
        /// </summary>
        /// <param name="connection">接続</param>
        /// <param name="cgiName">CGIキー</param>
        /// <param name="uid">UID</param>
        /// <param name="args">引数</param>
        /// <param name="binary">応答をバイト列(画像など)で受け取るか</param>
        /// <returns>解析クラスの結果(解析クラスのないCGIは応答)</returns>
        public object PostEquipmentCgiRet(HttpConnection connection, string cgiName, string uid, string[] args, bool binary)
        {
            string[] cgiArgs = CgiArgs(uid, args);
            if (binary)
            {
                // Binary replies such as images go through CallDlCgi instead of CallCgi, using the
                // same argument list.
                return CgiSender.Instance.CallDlCgi(connection, cgiName, 1, 10000, null, cgiArgs);
            }
            // Nothing is caught in this overload, so WebException and any other exception
            // propagate to the caller.
            return CgiSender.Instance.CallCgi(connection, cgiName, cgiArgs);
        }

        /// <summary>
        /// CGI引数を並べる: UID(あれば)、引数、乱数
        /// </summary>
        private static string[] CgiArgs(string uid, string[] args)
        {
            List<string> list = new List<string>();
            // A null or empty UID adds nothing, which is how direct camera control leaves it out.
            // For example, uid U1 with args {5} gives {U1, 5, random}, while a null uid and null
            // args give just {random}.
            if (!string.IsNullOrEmpty(uid))
            {
                list.Add(uid);
            }
            if (args != null)
            {
                list.AddRange(args);
            }
            // The random value is always the last argument.
            list.Add(CgiSender.GetRandomValue);
            return list.ToArray();
        }

        /// <summary>
        /// HttpConnectionの証明書エラー(errcode 1,2,4,16)をCertificate_Errorの番号(1,2,3,4)にする
        /// </summary>
        private static int CertificateError(WebException e)
        {
            // Only a WebException that carries an errcode entry counts as a certificate error; any
            // other maps to 0.
            if (!e.Data.Contains("errcode"))
            {
                return 0;
            }
            switch ((int)e.Data["errcode"])
            {
                // Each known CustomSslPolicyErrors value gets its own number; an unrecognised code
                // gives 0, the same as no error.
                case (int)CgiSender.CustomSslPolicyErrors.CertificateErrors:
                    return 1;
                case (int)CgiSender.CustomSslPolicyErrors.ExpiredDate:
                    return 2;
                case (int)CgiSender.CustomSslPolicyErrors.NameMismatch:
                    return 3;
                case (int)CgiSender.CustomSslPolicyErrors.ConnectionRefused:
                    return 4;
                default:
                    return 0;
            }
        }
    }
}
