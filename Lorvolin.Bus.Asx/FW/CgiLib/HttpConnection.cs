using System;
using System.Net;
using System.Net.Security;
using System.Security;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    /// <summary>
    /// ネット設定を端末に対して行います。
    /// HTTP/HTTPS通信の処理を行います。
    /// </summary>
    public class HttpConnection
    {
        /// <summary>
        /// SSL証明書検証ポリシーモード(ビットフラグ)
        /// </summary>
        public int SslPlocyMode { get; set; }
        /// <summary>
        /// カメラ証明書発布日
        /// </summary>
        public DateTime? CertificateEffectiveTime { get; set; }
        /// <summary>
        /// カメラ証明書有効期限
        /// </summary>
        public DateTime? CertificateExpirationTime { get; set; }
        /// <summary>
        /// 証明書の有効期限終了フレーズに使用する日付[日]
        /// </summary>
        public int? BeforeCertificateExpirationDate { get; set; }
        /// <summary>
        /// 証明書の有効期限終了あと通信を確立してよい日付[日](BeforeCertificateExpirationDateとUntilCertificateExpirationDateは両方設定すると機能する)
        /// </summary>
        public int? UntilCertificateExpirationDate { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="port">ポート番号</param>
        /// <param name="ssl">SSL使用</param>
        /// <param name="authenticationType">リクエスト認証</param> 
        /// <param name="preAuthenticate">リクエスト認証前の認証</param> 
        /// <remarks>
        /// コンストラクタ
        /// </remarks>     
        public HttpConnection(string hostName, int port, bool ssl, AuthenticationType authenticationType, bool preAuthenticate = false)
            : this(hostName, port, null, 0, false, null, null, ssl, authenticationType, preAuthenticate)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="port">ポート番号</param>
        /// <param name="proxyHostName">プロキシホスト名</param>
        /// <param name="proxyPort">プロキシポート番号</param>
        /// <param name="useProxy">プロキシ使用フラグ</param>
        /// <param name="userID">ユーザーID</param>
        /// <param name="ssl">SSL使用</param>
        /// <param name="preAuthenticate">リクエスト認証前の認証</param> 
        /// <remarks>
        /// コンストラクタ
        /// </remarks>     
        public HttpConnection(string hostName, int port, string proxyHostName, int proxyPort, bool useProxy, string userID, bool ssl, bool preAuthenticate = false)
            : this(hostName, port, proxyHostName, proxyPort, useProxy, userID, null, ssl, AuthenticationType.Digest, preAuthenticate)
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="port">ポート番号</param>
        /// <param name="proxyHostName">プロキシホスト名</param>
        /// <param name="proxyPort">プロキシポート番号</param>
        /// <param name="useProxy">プロキシ使用フラグ</param>
        /// <param name="ssl">SSL使用</param>
        /// <param name="preAuthenticate">リクエスト認証前の認証</param> 
        /// <remarks>
        /// コンストラクタ
        /// </remarks>     
        public HttpConnection(string hostName, int port, string proxyHostName, int proxyPort, bool useProxy, bool ssl, bool preAuthenticate = false)
            : this(hostName, port, proxyHostName, proxyPort, useProxy, null, null, ssl, AuthenticationType.Digest, preAuthenticate)
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="port">ポート番号</param>
        /// <param name="proxyHostName">プロキシホスト名</param>
        /// <param name="proxyPort">プロキシポート番号</param>
        /// <param name="useProxy">プロキシ使用フラグ</param>
        /// <param name="userID">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <param name="ssl">SSL使用</param>
        /// <param name="authenticationType">認証タイプ</param>
        /// <param name="preAuthenticate">リクエスト認証前の認証</param> 
        /// <remarks>
        /// コンストラクタ
        /// </remarks>     
        public HttpConnection(string hostName, int port, string proxyHostName, int proxyPort, bool useProxy, string userID, SecureString password, bool ssl, AuthenticationType authenticationType, bool preAuthenticate = false)
            : this(hostName, port, proxyHostName, proxyPort, useProxy, userID, password, ssl, false, null, authenticationType, preAuthenticate)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="port">ポート番号</param>
        /// <param name="proxyHostName">プロキシホスト名</param>
        /// <param name="proxyPort">プロキシポート番号</param>
        /// <param name="useProxy">プロキシ使用フラグ</param>
        /// <param name="userID">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <param name="ssl">SSL使用</param>
        /// <param name="cal">CAL使用</param>
        /// <param name="decKey">復号キー</param>
        /// <param name="authenticationType">認証タイプ</param>
        /// <param name="preAuthenticate">リクエスト認証前の認証</param> 
        /// <remarks>
        /// コンストラクタ
        /// </remarks>     
        public HttpConnection(string hostName, int port, string proxyHostName, int proxyPort, bool useProxy, string userID, SecureString password, bool ssl, bool cal, SecureString decKey, AuthenticationType authenticationType, bool preAuthenticate = false)
        {
            // Every Send call later reads these fields. The password is kept as the same
            // SecureString reference the caller passed in, so the caller must not dispose it while
            // this instance is in use.
            _hostName = hostName;
            _port = port;
            _userId = userID;
            _password = password;
            _useProxy = useProxy;
            _proxyHostName = proxyHostName;
            _proxyPort = proxyPort;
            _authenticationType = authenticationType;
            _cal = cal;
            _preAuthenticate = preAuthenticate;

            try
            {
                // The WebProxy constructor builds a URI from host and port. If the host is not a
                // valid name, UriFormatException is logged and _proxy stays null; Send then throws
                // "Bad proxy" on every call because _useProxy is true and _proxy is null.
                if (_useProxy)
                {
                    _proxy = new WebProxy(proxyHostName, proxyPort);
                }
            }
            catch (UriFormatException ex)
            {
                APLog.Print("HttpConnection", APLog.LogLevel.Critical, "HttpConnection() ex=" + ex.Message);
            }

            _ssl = ssl;
            if (_ssl)
            {
                _urlPrefix = "https://" + _hostName + ":" + _port.ToString();
            }
            else
            {
                _urlPrefix = "http://" + _hostName + ":" + _port.ToString();
            }
        }
        #region メンバ
        /// <summary>
        /// URLの接頭文字
        /// </summary>
        private string _urlPrefix;

        /// <summary>
        /// プロキシ設定の情報を持つオブジェクト
        /// </summary>
        private IWebProxy _proxy;

        /// <summary>
        /// 接続先ホスト名，又はIP
        /// </summary>
        private string _hostName;

        /// <summary>
        /// 接続先TCPポート番号
        /// </summary>
        private int _port;

        /// <summary>
        /// /CGI-BIN/NphAS60.cgiに渡す'cmd'の二文字目
        /// タイマー待受けにはE、即時待受けにはD、PCリモートカメラの時にはHを指定してください。
        /// 指定しない（既定値）場合、自動判別されます。
        /// </summary>
        private string _crypt_mode = "";
        /// <summary>
        /// Each new HsSecurity in Send is seeded with this value through AS60ERR. After a
        /// successful response it is replaced by HsSecurity.AS60ERR, so the value carries from one
        /// call on this instance to the next.
        /// </summary>
        private string _as60_err = "\"99\"";

        /// <summary>
        /// ユーザーID
        /// </summary>
        private string _userId;

        /// <summary>
        /// パスワード
        /// </summary>
        private SecureString _password;

        /// <summary>
        /// プロキシ使用フラグ
        /// </summary>
        private bool _useProxy;

        /// <summary>
        /// プロキシのホスト名又はIP
        /// </summary>
        private string _proxyHostName;

        /// <summary>
        /// プロキシのTCPポート番号
        /// </summary>
        private int _proxyPort;

        /// <summary>
        /// WWW-Authenticate Header の取得ユーティリティ.
        /// </summary>
        private AuthenticationType _authenticationType;

        /// <summary>
        /// 暗号化されたHTTPボディ
        /// </summary>
        private byte[] _httpBody;

        /// <summary>
        /// 暗号化有/無
        /// </summary>
        private bool _ssl;

        /// <summary>
        /// CAL有/無
        /// </summary>
        private bool _cal;

        /// <summary>
        /// リクエスト認証前の認証
        /// </summary>
        private bool _preAuthenticate;

        /// <summary>
        /// Httpから返却された結果
        /// </summary>
        private HttpStatusCode _statusCode = HttpStatusCode.InternalServerError;

        /// <summary>
        /// Httpから返却された結果の文章
        /// </summary>
        private string _cgiRetSentence = string.Empty;

        /// <summary>
        /// Httpに入力する文章
        /// </summary>
        private string _cgiSentence = string.Empty;

        /// <summary>
        /// カスタム証明書検証モード
        /// </summary>
        private int customSslPolicyError = 0;

        /// <summary>
        /// 証明書の失効期限内最大日 [日]
        /// </summary>
        private const int MAX_BEFORE_CERTIFICATE_EXPIRATION_DATE = 30;

        /// <summary>
        /// 認証エラーフラグ 
        /// </summary>
        private bool _authenticationErr = false;

        /// <summary>
        /// エラーフラグ(スレッド間)
        /// </summary>
        private bool _isErr = false;

        /// <summary>
        /// エクセプション(スレッド間)
        /// </summary>
        private Exception _exeption;

        /// <summary>
        /// タイムアウト値
        /// </summary>
        private int _timeout = 3000;

        /// <summary>
        /// リトライ回数
        /// </summary>
        private int _retryFrequency = 0;

        /// <summary>
        /// URI格納先(スレッド間)
        /// ★CAL-72260対策_Fw.26.01_140620
        /// 彩Lv2でタイムアウトエラー発生回数の多いCGI向けのプレフィックス抜きの_prefixを、例外回避できるように_prefixに変換する前の_prefixとして_prefixをコピーするために追加(スレッド間)。
        /// </summary>
        private Uri _prefix;

        /// <summary>
        /// URI格納先(スレッド間)
        /// ★CAL-72260対策_Fw.26.01_140620
        /// 彩Lv2でタイムアウトエラー発生回数の多いCGI向けのプレフィックス抜きの_prefixを、例外回避できるように_prefixに変換する前の_prefixとして_prefixをコピーするために追加(スレッド間)。
        /// </summary>
        private Uri _orgUri;

        /// <summary>
        /// 試行モード(スレッド間)
        /// </summary>
        private bool _threadActionMode;

        /// <summary>
        /// セキュリティクラス(スレッド間) 
        /// ★CAL-72260対策_Fw.26.01_140620
        /// 彩Lv2でタイムアウトエラー発生回数の多いCGI向けのプレフィックス抜きの_prefixを、例外回避できるように
        /// _prefixに変換する前の_prefixとして_prefixをコピーすることをするｈめに_securityをｽﾚｯﾄﾞ間で共有するために追加(スレッド間)。
        /// </summary>
        private HsSecurity _security;

        /// <summary>
        /// リトライさせない時にTrue
        /// </summary>
        private bool _notRetryAtStatusNG = false;
        /// <summary>
        /// -1 means no ReadWriteTimeout is set, because AsyncSender applies it only when it is
        /// greater than 0. Only the byte-array Send overload changes it, and that overload puts -1
        /// back afterwards.
        /// </summary>
        private int readWriteTimeout = -1;
        /// <summary>
        /// Milliseconds to sleep between a failed attempt and the next one. Each Send call
        /// overwrites it, and 0 means the next attempt starts at once.
        /// </summary>
        private int _retryWaitingTime = 1000;
        #endregion

        #region プロパティ

        /// <summary>
        /// プロキシ情報
        /// </summary>
        public IWebProxy Proxy
        {
            get
            {
                return _proxy;
            }
        }

        /// <summary>
        /// プロキシ使用フラグ
        /// </summary>
        public bool UseProxy
        {
            get
            {
                return _useProxy;
            }
        }

        /// <summary>
        /// ホスト名
        /// </summary>
        public string HostName
        {
            get
            {
                return _hostName;
            }
        }

        /// <summary>
        /// ポート番号
        /// </summary>
        public int Port
        {
            get
            {
                return _port;
            }
        }

        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserId
        {
            get
            {
                return _userId;
            }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public SecureString Password
        {
            get
            {
                return _password;
            }
        }

        /// <summary>
        /// プロキシホスト名
        /// </summary>
        public string ProxyHostName
        {
            get
            {
                return _proxyHostName;
            }
        }

        /// <summary>
        /// プロキシポート番号
        /// </summary>
        public int ProxyPort
        {
            get
            {
                return _proxyPort;
            }
        }

        /// <summary>
        /// WWW-Authenticate Header の取得ユーティリティ
        /// </summary>
        public AuthenticationType Authentication
        {
            get
            {
                return _authenticationType;
            }
        }

        /// <summary>
        /// /CGI-BIN/NphAS60.cgiに渡す'cmd'の二文字目
        /// </summary>
        public string CryptMode
        {
            get
            {
                return _crypt_mode;
            }
            set
            {
                // HsSecurity copies this value when Send creates it, so a change takes effect from
                // the next Send call.
                _crypt_mode = value;
            }
        }

        /// <summary>
        /// 暗号変数
        /// </summary>
        public bool SSL
        {
            get
            {
                return _ssl;
            }
        }

        /// <summary>
        /// CAL変数
        /// </summary>
        public bool IsCAL
        {
            get
            {
                return _cal;
            }
        }
        /// <summary>
        /// リクエスト認証前の認証
        /// </summary>
        public bool PreAuthenticate
        {
            get
            {
                return _preAuthenticate;
            }
        }

        #endregion

        /// <summary>
        /// 認証タイプ
        /// </summary>
        public enum AuthenticationType
        {
            /// <summary>
            /// Basic認証
            /// </summary>
            Basic,
            /// <summary>
            /// Digest認証
            /// </summary>
            Digest,
            /// <summary>
            /// なし
            /// </summary>
            None,
            /// <summary>
            /// プロトコル依存
            /// </summary>
            ProtocolDependency,
            /// <summary>
            /// 自動
            /// </summary>
            Auto,
            /// <summary>
            /// NTLM認証
            /// </summary>
            Ntlm,
            /// <summary>
            /// Basic認証（別名）
            /// </summary>
            BASIC = Basic,
            /// <summary>
            /// Digest認証（別名）
            /// </summary>
            SIMPLE_DIGEST = Digest
        }
        /// <summary>
        /// 同期
        /// </summary>
        /// <param name="cgiSentence">CGI文</param>
        /// <param name="timeout">タイムアウト</param>
        /// <param name="retryFrequency">リトライ回数</param>
        /// <param name="retryWaitingTime">リトライ時の待機時間</param>
        /// <param name="readWriteTimeout">ReadWriteTimeout</param>
        /// <param name="statusCode">応答ステータスコード</param>
        /// <param name="cgiRetSentence">応答文字列</param>
        /// <param name="httpBody">byte配列でのデータボディ部</param>
        /// <param name="authenticationErr">認証エラー</param>
        /// <remarks>
        /// byte配列の形式でデータを取得したいときに使用。通常は前者のメソッドを使用する。
        /// </remarks>     
        public void Send(string cgiSentence, int timeout, int retryFrequency, int retryWaitingTime, int readWriteTimeout, out HttpStatusCode statusCode, out string cgiRetSentence, out byte[] httpBody, out bool authenticationErr)
        {
            // Set before delegating, because AsyncSender reads the field rather than taking an
            // argument. It is reset to -1 afterwards so that calls through the other overloads run
            // without a read/write timeout.
            this.readWriteTimeout = readWriteTimeout;
            // Calls with notRetryAtStatusNG and threadActionMode both false, so every failure is
            // retried up to retryFrequency times and the response is read synchronously.
            Send(cgiSentence, timeout, retryFrequency, retryWaitingTime, false, out statusCode, out cgiRetSentence, false, out authenticationErr);
            // _httpBody holds the raw response bytes that AsyncSender copied before decoding. It
            // is the same data that was turned into cgiRetSentence.
            httpBody = _httpBody;
            this.readWriteTimeout = -1;
        }

        /// <summary>
        /// 同期
        /// </summary>
        /// <param name="cgiSentence">CGI文</param>
        /// <param name="timeout">タイムアウト</param>
        /// <param name="retryFrequency">リトライ回数</param>
        /// <param name="retryWaitingTime">リトライ時の待機時間</param>
        /// <param name="statusCode">応答ステータスコード</param>
        /// <param name="cgiRetSentence">応答文字列</param>
        /// <param name="authenticationErr">認証エラー</param>
        public void Send(string cgiSentence, int timeout, int retryFrequency, int retryWaitingTime, out HttpStatusCode statusCode, out string cgiRetSentence, out bool authenticationErr)
        {
            // Uses the same defaults as the byte-array overload, with no retry stop on error
            // status and no trial mode, but leaves readWriteTimeout at its current value.
            Send(cgiSentence, timeout, retryFrequency, retryWaitingTime, false, out statusCode, out cgiRetSentence, false, out authenticationErr);
        }

        /// <summary>
        /// 同期
        /// </summary>
        /// <param name="cgiSentence">CGI文</param>
        /// <param name="timeout">タイムアウト</param>
        /// <param name="retryFrequency">リトライ回数</param>
        /// <param name="retryWaitingTime">リトライ時の待機時間</param>
        /// <param name="notRetryAtStatusNG">エラーステータス時はリトライを行わない場合は"true"(default="false")</param>
        /// <param name="statusCode">応答ステータスコード</param>
        /// <param name="cgiRetSentence">応答文字列</param>
        /// <param name="threadActionMode">試行モード</param>
        /// <param name="authenticationErr">認証エラー</param>
        /// <remarks>
        /// StatusCodeは内部で取得している。処理の返り値として受取るには用途に合わせて例外処理等を行ってください。
        /// </remarks>     
        public void Send(string cgiSentence, int timeout, int retryFrequency, int retryWaitingTime, bool notRetryAtStatusNG, out HttpStatusCode statusCode, out string cgiRetSentence, bool threadActionMode, out bool authenticationErr)
        {
            // 引数チェック
            if (string.IsNullOrEmpty(cgiSentence))
            {
                // Null and empty strings are both rejected here, and both are reported as
                // ArgumentNullException.
                throw new ArgumentNullException("cgiSentence");
            }

            // Only 0 is rejected. Negative values are passed on to HttpWebRequest.Timeout, where
            // -1 means no limit and any other negative value throws inside the attempt and is
            // retried like other failures.
            if (timeout == 0)
            {
                throw new ArgumentException("タイムアウト値に無効な値が含まれています。");
            }

            // retryFrequency is the number of extra attempts: 0 means a single attempt, and 2
            // means up to three.
            if (retryFrequency < 0)
            {
                throw new ArgumentException("リトライ回数に無効な値が含まれています。");
            }

            // プロキシを使用する際にプロキシが取得できないときは例外を返す
            if (_useProxy == true && _proxy == null)
            {
                // Reported with status Timeout, so a proxy that could not be created looks the
                // same to callers as other failures this method raises.
                throw new WebException("Bad proxy", WebExceptionStatus.Timeout);
            }

            // A new HsSecurity is created for each call. It starts from the current CryptMode and
            // the _as60_err value left by the previous successful response.
            HsSecurity hsSecurity = new HsSecurity();
            hsSecurity.CryptMode = CryptMode;
            hsSecurity.AS60ERR = this._as60_err;

            Uri prefix = null;
            Uri orgUri = null;

            try
            {
                // ★CAL-72260対策_Fw.26.01_140620
                // 彩Lv2でタイムアウトエラー発生回数の多いCGI向けのプレフィックス抜きの_prefixを、例外回避できるように_prefixに変換する前の_orgUriに_prefixをコピーする (GetUriでは最終的に変換する変数に置く)。
                orgUri = new Uri(_urlPrefix + cgiSentence);

                // The request is sent to the URI that GetUri returns. orgUri keeps the plain
                // prefix+sentence form, and its Host is what DecodResponse and UidCtl receive
                // later.
                prefix = hsSecurity.GetUri(_urlPrefix + cgiSentence);
            }
            catch (Exception e)
            {
                // Any failure while building either URI is logged and turned into a WebException
                // with status Timeout, so this step gives callers no other exception type.
                APLog.Print("HttpConnection", APLog.LogLevel.Critical, "Send() ex=" + e.ToString());
                throw new WebException("Bad URI:" + _urlPrefix + cgiSentence, WebExceptionStatus.Timeout);
            }

            // AsyncSender takes no parameters, so every input it needs is stored in instance
            // fields before the thread starts. All of these fields must be set before
            // thread.Start.
            _retryFrequency = retryFrequency;

            _prefix = prefix;

            _cgiSentence = cgiSentence;

            _timeout = timeout;

            _threadActionMode = threadActionMode;

            _security = hsSecurity;
            _orgUri = orgUri;

            _notRetryAtStatusNG = notRetryAtStatusNG;

            _retryWaitingTime = retryWaitingTime;

            // 非同期送信
            var thread = new System.Threading.Thread(AsyncSender)
            {
                IsBackground = true,
            };

            APLog.Print("HttpConnection", APLog.LogLevel.Critical, "Send() Async Start");
            // Join has no time limit, so the caller waits until every attempt has finished.
            // Example: with timeout 3000, retryFrequency 2 and retryWaitingTime 1000, three failed
            // connections take about 3×3000 + 2×1000 = 11000 ms.
            thread.Start();
            thread.Join();
            APLog.Print("HttpConnection", APLog.LogLevel.Critical, "Send() Async End");
            // 応答値の受取り
            statusCode = _statusCode;
            authenticationErr = _authenticationErr;
            cgiRetSentence = _cgiRetSentence;

            // エラー判定
            if (_isErr)
            {
                // エラー発生
                if (_exeption.GetType() != typeof(WebException))
                {
                    // The check compares exact types, so subclasses of WebException are also
                    // wrapped here. The original exception becomes the InnerException, and the
                    // status is always Timeout.
                    APLog.Print("HttpConnection", APLog.LogLevel.Critical, "Send() ★NotWebException ex=" + _exeption.ToString());

                    // 元の例外に含まれるメッセージだけ設定した WebException を新たにスローするため、StackTraceは新規にスローされるため、エラー箇所の特定には使えないため、スローされる WebException がもつ InnerException に元の例外を含める。
                    throw new WebException(_exeption.Message, _exeption, WebExceptionStatus.Timeout, null);
                }
                else
                {
                    // Reached only when the last attempt failed with a WebException. Connection
                    // failures without a response carry Data["errcode"], the value of
                    // customSslPolicyError, for the caller to inspect.
                    APLog.Print("HttpConnection", APLog.LogLevel.Critical, "Send() ★WebException ex=" + _exeption.ToString());
                    throw _exeption;
                }
            }
        }

        /// <summary>
        /// 非同期に送信を行うスレッド
        /// Send時に送信出来ない場合に所要時間がタイムアウト設定値より長い時間になる現象防止
        /// </summary>
        /// <param name="req">送信準備済みのリクエスト</param>
        private void AsynchronousSend(WebRequest req)
        {
            // Used only in trial mode: BeginGetResponse returns without waiting, and the request
            // itself is passed as the state that AsynchronousResponse reads back.
            try
            {
                APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsynchronousSend() ☆スレッドCGI送信開始 CGI:" + req.RequestUri.ToString());
                var cb = new AsyncCallback(AsynchronousResponse);
                req.BeginGetResponse(cb, req);
            }
            catch (Exception ex)
            {
                // Failures here are only logged. Send has already received a result by this time,
                // so it never sees them.
                APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsynchronousSend() ★スレッドCGI送信開始失敗 ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// 非同期の送信結果の応答時に使用するメソッド
        /// Send時に送信出来ない場合に所要時間がタイムアウト設定値より長い時間になる現象防止
        /// </summary>
        /// <param name="result">送信接続先</param> 
        private void AsynchronousResponse(IAsyncResult result)
        {
            try
            {
                // AsyncState is the HttpWebRequest given to BeginGetResponse. EndGetResponse
                // throws WebException for error status codes, and the catch below only logs it.
                HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)result.AsyncState).EndGetResponse(result);
                APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsynchronousResponse() ☆スレッドCGI送信応答 Http StatusCode:" + response.StatusCode.ToString() + " 応答CGI:" + response.ResponseUri.ToString());
                // Closing the response frees the connection. Its status and body are never copied
                // into the result fields.
                response.Close();
            }
            catch (Exception ex)
            {
                APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsynchronousResponse() ★スレッドCGI送信応答失敗 ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// 証明書検証メソッド
        /// Send時に送信出来ない場合に所要時間がタイムアウト設定値より長い時間になる現象防止
        /// </summary>
        /// <param name="sender">未使用</param> 
        /// <param name="certificate">証明書</param> 
        /// <param name="chain">証明書チェーン</param> 
        /// <param name="sslPolicyErrors">証明書ポリシーエラー</param> 
        /// <returns>検証結果</returns>
        private bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // When any argument is null, the connection is accepted without any of the checks
            // below.
            if (sender == null || certificate == null || chain == null)
            {
                APLog.Print("HttpConnection", APLog.LogLevel.Critical, "OnRemoteCertificateValidationCallback　nullの為trueを返す");
                return true;
            }

            // 取得した証明書の有効期限終了日を取得し保存
            DateTime notAfter = ((certificate as X509Certificate2).NotAfter);
            this.CertificateExpirationTime = notAfter;

            // 取得した証明書が使用開始できる期日を取得し保存
            DateTime notBefore = ((certificate as X509Certificate2).NotBefore);
            this.CertificateEffectiveTime = notBefore;

            // 設定変数に開始前日付が入っていた場合の処理
            if ((this.SslPlocyMode & 1) == 1 && (this.SslPlocyMode & 2) == 2)
            {
                if (this.BeforeCertificateExpirationDate != null && this.BeforeCertificateExpirationDate > 0 && this.BeforeCertificateExpirationDate <= MAX_BEFORE_CERTIFICATE_EXPIRATION_DATE)
                {
                    // 証明書の失効日と終了フレーズで使用する日付差
                    TimeSpan timeSpan = notAfter.Date - chain.ChainPolicy.VerificationTime.Date;
                    if (this.BeforeCertificateExpirationDate >= timeSpan.Days)
                    {
                        this.UntilCertificateExpirationDate = timeSpan.Days < 0 ? 0 : timeSpan.Days;
                    }
                }
            }

            // retVal starts true. When bit 1 is clear and CAL is off, the block below is skipped
            // and the certificate is accepted whatever sslPolicyErrors holds.
            bool retVal = true;
            // Each check runs only while retVal is still true, so the first failing check decides
            // customSslPolicyError: 1 for chain errors other than expiry or a missing certificate,
            // 2 for expiry or a date problem, 4 for a name mismatch.
            if ((this.SslPlocyMode & 1) == 1 || this._cal)
            {
                // サーバー証明書が無効または期限切れ
                if (retVal && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors)) == SslPolicyErrors.RemoteCertificateChainErrors)
                {
                    bool isOnlyTimeValidError = false;
                    bool isNotTimeValidError = false;
                    // When ChainElements is empty, neither flag is set, so a chain error alone
                    // does not reject the certificate.
                    if (chain.ChainElements.Count > 0)
                    {
                        foreach (X509ChainStatus chainStatus in chain.ChainStatus)
                        {
                            // Each ChainStatus entry is compared for equality with NotTimeValid.
                            // Any other status, including an entry that combines NotTimeValid with
                            // other flags, counts as a non-expiry error.
                            if (chainStatus.Status == X509ChainStatusFlags.NotTimeValid)
                            {
                                //期限切れエラー
                                isOnlyTimeValidError = true;
                            }
                            else
                            {
                                //その他エラー
                                isNotTimeValidError = true;
                            }
                        }
                    }
                    // 期限切れ以外のエラーが発生していた場合は通信エラーとする
                    if (isNotTimeValidError)
                    {
                        // Nothing in this class resets customSslPolicyError to 0, so the errcode
                        // attached to a later failure is the last value set on this instance.
                        this.customSslPolicyError = 1;
                        retVal = false;
                    }
                    // 証明書が期限切れで、ビットが立っていた場合は通信エラーとする
                    else if (isOnlyTimeValidError && (this.SslPlocyMode & 2) == 2)
                    {
                        this.customSslPolicyError = 2;
                        retVal = false;
                    }
                }

                // サーバー証明書を使用できない
                if (retVal && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable)) == SslPolicyErrors.RemoteCertificateNotAvailable)
                {
                    this.customSslPolicyError = 1;
                    retVal = false;
                }

                // サーバー証明書発行が確認できなかった
                if (retVal && validationServerCertificate(certificate, chain) == false && (this.SslPlocyMode & 2) == 2)
                {
                    this.customSslPolicyError = 2;
                    retVal = false;
                }

                // CNマッチング
                if (retVal && (this.SslPlocyMode & 4) == 4 && !this._cal)
                {
                    bool cnCheckResult = false;
                    if ((this.SslPlocyMode & 8) == 8)
                    {
                        cnCheckResult = Uri.CheckHostName((sender as HttpWebRequest).Address.Host) != UriHostNameType.IPv4;
                    }
                    else
                    {
                        cnCheckResult = true;
                    }

                    // サーバー証明書の名前が正しくない
                    if (cnCheckResult && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch)) == SslPolicyErrors.RemoteCertificateNameMismatch)
                    {
                        this.customSslPolicyError = 4;
                        retVal = false;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// CAL証明書検証メソッド
        /// Send時に送信出来ない場合に所要時間がタイムアウト設定値より長い時間になる現象防止
        /// 現時点では証明書の有効期間と検証日を確認しているだけ。
        /// </summary>
        /// <param name="certificate">証明書</param> 
        /// <param name="chain">証明書チェーン</param> 
        /// <returns>検証結果</returns>
        private bool validationServerCertificate(X509Certificate certificate, X509Chain chain)
        {
            // With a null argument the result is true, so this check does not reject the
            // certificate.
            if (certificate == null || chain == null)
            {
                APLog.Print("HttpConnection", APLog.LogLevel.Critical, "validationServerCertificate　nullの為trueを返す");
                return true;
            }

            bool retVal = true;

            // 証明書の有効期限開始日
            DateTime datDateGet;

            // 証明書の有効期限終了日
            DateTime datDateEnd;

            // 証明書の検証日
            DateTime datDate = chain.ChainPolicy.VerificationTime;

            // 証明書の開始日終了日
            if (DateTime.TryParse(certificate.GetEffectiveDateString(), out datDateGet) == false)
            {
                retVal = false;
            }
            if (DateTime.TryParse(certificate.GetExpirationDateString(), out datDateEnd) == false)
            {
                retVal = false;
            }

            // 検証日の日付チェック
            if (datDate < datDateGet || datDate > datDateEnd)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// スレッド上で実行させるメソッド
        /// スレッド化した事によりHttp応答接続拒否(ICMPエラー)が起きた場合にverboseで解決
        /// </summary>
        private void AsyncSender()
        {
            try
            {
                // The result fields are reset before the first attempt, so nothing from the
                // previous call is returned. _httpBody is not reset here and changes only when a
                // body is read.
                this._statusCode = HttpStatusCode.InternalServerError;
                this._cgiRetSentence = string.Empty;
                this._isErr = false;
                this._exeption = null;
                this._authenticationErr = false;

                // Runs retryFrequency + 1 times. Each pass either breaks after a response, returns
                // in trial mode, or throws into the attempt catch, which either sleeps and
                // continues or, on the last pass, records the error.
                for (int retryCount = 0; retryCount < (this._retryFrequency + 1); retryCount++) // 初回分 + リトライ回数ｘ1
                {
                    using (StreamReader _streamReader = null)
                    {
                        try
                        {
                            // A new request is created for each attempt. KeepAlive false closes
                            // the connection after each request, so no attempt reuses another's
                            // socket.
                            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(this._prefix);
                            //TCPコネクションを再利用してのコマンド発行処理を無効化
                            httpRequest.KeepAlive = false;

                            APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsyncSend() cgi:" + this._urlPrefix + this._cgiSentence);

                            // Basic/Digest認証
                            if (this._userId != null)
                            {
                                var cache = new CredentialCache();
                                var password = new SecureString();
                                if (this._password != null)
                                {
                                    password = this._password;
                                }

                                // Only Basic selects Basic credentials. Every other
                                // AuthenticationType value, including None, Ntlm and Auto,
                                // registers Digest credentials.
                                if (this._authenticationType == AuthenticationType.Basic)
                                {
                                    cache.Add(new Uri(this._urlPrefix + this._cgiSentence), "Basic", new NetworkCredential(this._userId, password));
                                }
                                else
                                {
                                    cache.Add(new Uri(this._urlPrefix + this._cgiSentence), "Digest", new NetworkCredential(this._userId, password));
                                }

                                httpRequest.PreAuthenticate = this._preAuthenticate;
                                httpRequest.Credentials = cache;
                            }

                            // The callback is set on this request, so its checks and its
                            // customSslPolicyError value belong to this instance.
                            httpRequest.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;

                            // ServicePointManager.SecurityProtocol is a process-wide setting.
                            // Setting it to SystemDefault here leaves the protocol choice to the
                            // operating system for every request in the process.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

                            // Timeout limits the wait for GetResponse. Reading the body is limited
                            // only by ReadWriteTimeout, which is applied just below when it is
                            // positive.
                            httpRequest.Timeout = this._timeout;

                            httpRequest.Proxy = this._proxy;

                            if (readWriteTimeout > 0)
                            {
                                httpRequest.ReadWriteTimeout = readWriteTimeout;
                            }

                            // 応答データの受取り
                            // 正常時:Http StatusCode : OK
                            // リセット時:Http StatusCode : InternalServerError(サーバーＮＧ)（500）
                            // 認証NG時:Http StatusCode : Unauthorized(認証NG)（401） / HTTPリクエストの認証エラー(+ヘッダに付加された認証情報を下に送る)
                            System.Net.HttpWebResponse returnWebResponse = null;

                            // 試行モード
                            if (this._threadActionMode)
                            {
                                AsynchronousSend(httpRequest);
                                return;
                            }
                            else
                            {
                                try
                                {
                                    // GetResponse throws WebException for error status codes, so
                                    // this path handles only success responses.
                                    returnWebResponse = (HttpWebResponse)httpRequest.GetResponse();

                                    /* Get StatusCode */
                                    this._statusCode = returnWebResponse.StatusCode;

                                    APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsyncSend() Http StatusCode:" + this._statusCode.ToString());

                                    // ストリームリーダーで送信データー(byte)を受取る
                                    System.IO.BinaryReader binReader = new System.IO.BinaryReader(returnWebResponse.GetResponseStream(), Encoding.UTF8);

                                    MemoryStream stream = new MemoryStream();
                                    byte[] buffer = new byte[32768];
                                    int readIndex = 0;
                                    while (0 < (readIndex = binReader.Read(buffer, 0, buffer.Length)))
                                    {
                                        stream.Write(buffer, 0, readIndex);
                                    }
                                    this._httpBody = stream.ToArray();
                                    stream.Close();

                                    // 暗号化ﾓｰﾄﾞ判定
                                    this._cgiRetSentence = this._security.DecodResponse(this._httpBody, this._orgUri.Host, Encoding.UTF8);

                                    // 上ﾃﾞｰﾀを見てSIDをﾁｪｯｸ
                                    this._security.UidCtl(this._orgUri, this._cgiRetSentence);
                                    this._as60_err = this._security.AS60ERR;
                                    // Video and camera-image requests are logged only by kind,
                                    // while every other response is written to the log in full.
                                    if (this._cgiSentence.Contains("get_mp4_file") || this._cgiSentence.Contains("get_mov"))
                                    {
                                        APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsyncSend() mp4 File Data.");
                                    }
                                    else if (this._cgiSentence.Contains("/cgi-bin/camera"))
                                    {
                                        APLog.Print("HttpConnection", APLog.LogLevel.Warning, "Send() Camera Image Data.");
                                    }
                                    else
                                    {
                                        APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsyncSend() " + this._cgiRetSentence);
                                    }
                                }
                                catch (WebException ex)
                                {
                                    // No response means the connection itself failed, for example
                                    // refused, timed out or rejected by the certificate callback,
                                    // so there is no status code.
                                    if (ex.Response == null)
                                    {
                                        APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsyncSend() ex.Response=null");
                                        // A refused socket connection on an SSL connection sets
                                        // code 16, which is added together with any earlier
                                        // certificate code as Data["errcode"] before the exception
                                        // is rethrown for a retry.
                                        if (ex.InnerException != null && ex.InnerException is System.Net.Sockets.SocketException && this._ssl && ((System.Net.Sockets.SocketException)ex.InnerException).SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                                        {
                                            // SSLConの接続拒否であることが確定した。
                                            customSslPolicyError = 16;
                                        }

                                        ex.Data.Add("errcode", customSslPolicyError);
                                        throw;
                                    }
                                    else
                                    {
                                        // The server returned an error status. Its
                                        // WWW-Authenticate headers decide whether to report an
                                        // authentication error.
                                        List<string> authenticateHeader = new List<string>();
                                        HttpWebResponse response = (HttpWebResponse)ex.Response;
                                        returnWebResponse = response;
                                        WebHeaderCollection headerCollection = response.Headers;

                                        if (Array.IndexOf<String>(headerCollection.AllKeys, "WWW-Authenticate") >= 0)
                                        {
                                            var wwwAuthenticateValues = headerCollection.GetValues("WWW-Authenticate");
                                            foreach (string str in wwwAuthenticateValues)
                                            {
                                                authenticateHeader.Add(str);
                                            }

                                            // 2.26.04 v2.89 WWWAuthenticateが2行目が送られてきた場合は判定を中止する。(認証OK)
                                            if (authenticateHeader.Count < 2)
                                            {
                                                //認証エラー判定
                                                if (authenticateHeader.Count == 1)
                                                {
                                                    if (this._authenticationType == AuthenticationType.Basic)
                                                    {
                                                        if (!authenticateHeader[0].Contains("Basic"))
                                                        {
                                                            _authenticationErr = true;
                                                        }
                                                    }
                                                    else //Digest
                                                    {
                                                        if (!authenticateHeader[0].Contains("Digest"))
                                                        {
                                                            _authenticationErr = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        /* Get StatusCode */
                                        this._statusCode = response.StatusCode;
                                        APLog.Print("HttpConnection", APLog.LogLevel.Warning, "AsyncSend() Http StatusCode:" + this._statusCode.ToString());

                                        // NotRetryならリトライのループを抜ける
                                        if (this._notRetryAtStatusNG)
                                        {
                                            break;
                                        }

                                        // Before the last attempt, the WebException is rethrown so
                                        // the attempt catch can wait and retry. On the last
                                        // attempt it is not rethrown, and the status code is
                                        // returned as the result.
                                        if (retryCount != this._retryFrequency)
                                        {
                                            throw;
                                        }
                                    }
                                }
                                finally
                                {
                                    try
                                    {
                                        // The response, whether successful or taken from the
                                        // exception, is closed on every path, including break and
                                        // throw.
                                        if (returnWebResponse != null)
                                        {
                                            returnWebResponse.Close();
                                        }
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                }
                                // Reached after a successful read or an error status on the last
                                // attempt, and ends the retry loop.
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.Print("HttpConnection", APLog.LogLevel.Critical, "AsyncSend() ex=" + ex.ToString());

                            // 初回以外の時は待つ
                            // retryWaitingTime=0のとき即時リトライ
                            if (this._retryFrequency + 1 != 1 && retryCount != this._retryFrequency)
                            {
                                Thread.Sleep(this._retryWaitingTime);
                            }
                            // リトライ分終わっていたら抜ける
                            if (retryCount == this._retryFrequency)
                            {
                                APLog.Print("HttpConnection", APLog.LogLevel.Critical, "AsyncSend() リトライ失敗");
                                // 上の階層に伝えるためのトリガを用意。
                                this._isErr = true;
                                this._exeption = ex;
                                if (ex.GetType() != typeof(WebException))
                                {
                                    APLog.Print("HttpConnection", APLog.LogLevel.Critical, "AsyncSend() ★NotWebException ex=" + ex.ToString());
                                }
                                throw;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches the exception rethrown on the last attempt so that it does not leave the
                // background thread. The caller learns of the failure only through _isErr and
                // _exeption.
                APLog.Print("HttpConnection", APLog.LogLevel.Critical, "AsyncSend() ★Exception ex=" + ex.ToString());
            }
        }
    }
}
