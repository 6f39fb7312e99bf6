/*
 * Downloads a recorder's set.bin settings file into a folder named after the recorder's address
 * under the temp directory, then loads it into a RecorderBinModel. The FTP route calls
 * GetRecorderUid first to get a log-on result and UID, and GetRecBinFile uses them to switch FTP
 * on through a CGI call before fetching the file by FTP RETR. ReleaseRecorderUId then logs that
 * UID out. The HTTP route fetches setbindl.cgi directly with Digest credentials and does not use a
 * UID. ReadBinFile takes the returned local path. Both download routes build the local path from
 * _binFileDirectryPath, and only the HTTP route uses _customSslPolicyError.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;


namespace Lorvolin.Bus.Asx.Logic.Setting
{
    #region Class:レコーダ情報取得類

    /// <summary>
    /// レコーダ情報取得
    /// </summary>
    public partial class RecorderBinFileComponent
    {
        #region Field

        /// <summary>
        /// パスワード暗号化関数用
        /// </summary>
        private const int CRYPTSIZ = 32;

        /// <summary>
        /// ビンファイル格納先ディレクトリ
        /// </summary>
        private string SET_BIN_PATH = RegistryMove.FileMoveInstallPass("Lorvolin\\ASM300\\set_bin\\", "garsaVik\\ASM300\\set_bin\\");
        /// <summary>
        /// Set in the constructor and used unchanged as the prefix of every local set.bin path and
        /// download folder.
        /// </summary>
        private string _binFileDirectryPath = "";

        /// <summary>
        /// A WebException with no response from the HTTP download gets this value under the Data
        /// key "errcode". A refused SSL connection sets it to 0x10 just before that, and the value
        /// stays on the instance for later calls.
        /// </summary>
        int _customSslPolicyError = 0;

        #endregion Field

        #region Property

        /// <summary>
        /// 予約録画時間リスト
        /// </summary>
        public List<TimeRangeDataModel> SchRecTimeList { get; set; }

        /// <summary>
        /// イベント録画時間リスト
        /// </summary>
        public List<TimeRangeDataModel> EveRecTimeList { get; set; }

        #endregion Property

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RecorderBinFileComponent( )
        {
            // Path.GetTempPath ends with a directory separator, so SET_BIN_PATH is appended
            // directly without adding one.
            _binFileDirectryPath = Path.GetTempPath() + SET_BIN_PATH;
        }
        #endregion Constructor

        #region Methd

        /// <summary>
        /// 対象のレコーダかどうかを判定する
        /// </summary>
        /// <param name="modelName">レコーダ型式</param>
        public bool IsTargetRecorder(string modelName)
        {
            bool result = false;
            // The check is a substring match anywhere in the name, not a prefix match: any model
            // name containing "NX4" or one of the other codes counts. Every branch gives true, so
            // the order of the tests does not change the result. A name matching none of them
            // gives false, and a null name throws.
            if (modelName.Contains(("ND4")))
            {
                result = true;
            }
            else if (modelName.Contains(("NV25")))
            {
                result = true;
            }
            else if (modelName.Contains(("NV3")))
            {
                result = true;
            }
            else if (modelName.Contains(("NX4")))
            {
                result = true;
            }
            else if (modelName.Contains(("NX5")))
            {
                result = true;
            }
            //NX2B追加
            else if (modelName.Contains(("NX2")))
            {
                result = true;
            }
            else if (modelName.Contains(("NX3")))
            {
                result = true;
            }
            else if (modelName.Contains(("NX1")))
            {
                result = true;
            }
            //NU1B追加
            else if (modelName.Contains(("NU1")))
            {
                result = true;
            }
            else if (modelName.Contains(("NU2")))
            {
                result = true;
            }
            else if (modelName.Contains(("NU3")))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// recのset.binファイルをダウンロードする
        /// </summary>
        /// <param name="conn">接続情報</param>
        /// <returns>recのset.binファイルのパス（例"[temp]/set_bin//ipAddress/setxx.bin"）</returns>
        public string GetRecBinFile(
            string ipAddr,
            string userName,
            SecureString recorderPass,
            string modelName,
            LogOnResult logOnResult,
            HttpConnection conn,
            string uid,
            out bool isOk,
            int ftpPortNo)
        {
            // The path stays "" and isOk stays false unless FTP was enabled and the download
            // finished.
            string downFileName = "";
            isOk = false;

            try
            {
                // FTP ON
                if (this.RecorderFtpOn(logOnResult, conn, uid) == "OK")
                {
                    // The argument list ending in ftpPortNo selects the FTP overload of
                    // GetRecorderBinFile.
                    downFileName = this.GetRecorderBinFile(ipAddr, userName, recorderPass, modelName, ftpPortNo);
                    isOk = true;
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed here, so callers must check isOk and
                // must not rely on an exception being thrown.
                APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "Error" + ex);
            }

            return downFileName;
        }

        public string GetRecBinFileHttp(
                    string ipAddr, int port,
                    string userName,
                    SecureString recorderPass,
                    string modelName, bool isSslMode, bool isProxy, string proxyAddr, int proxyPort, out bool isOk)
        {
            // Unlike GetRecBinFile, this route needs no UID and does not enable FTP first.
            string downFileName = "";
            isOk = false;

            try
            {
                downFileName = this.GetRecorderBinFile(ipAddr, port, userName, recorderPass, modelName, isSslMode, isProxy, proxyAddr, proxyPort);
                isOk = true;
            }
            catch (Exception ex)
            {
                // The WebException rethrown by the HTTP download ends here, so its "errcode" entry
                // only reaches the log and never reaches the caller.
                APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "Error" + ex);
            }
            return downFileName;
        }

        /// <summary>
        /// レコーダのUIDを取得する
        /// </summary>
        public LogOnResult GetRecorderUid(HttpConnection conn, string userName, SecureString recorderPass, out string uid)
        {
            // The fallback logic below has three cases. If dLogin already reports OK, its UID is
            // used. Otherwise Start is called, and if it asks for authentication, Login is called
            // with encrypted credentials. The UID is taken only from a response whose LoginResult
            // is OK. In every other case uid stays empty.
            RecorderLogOnInfoData logOnInfo = new RecorderLogOnInfoData();
            uid = string.Empty;
            try
            {
                // UID取得
                logOnInfo = (RecorderLogOnInfoData)CgiSender.Instance.CallCgi(conn, "GetBinFile_dLogin_Cgi", new string[] { CgiSender.GetRandomValue });

                if (logOnInfo != null && logOnInfo.LoginResult == LogOnResult.OK)
                {
                    uid = logOnInfo.RecUID;
                }
                else
                {
                    // The Start response supplies KeyCode, which both Crypt calls below use as the
                    // key.
                    logOnInfo = (RecorderLogOnInfoData)CgiSender.Instance.CallCgi(conn, "GetBinFile_Start_Cgi", new string[] { CgiSender.GetRandomValue });
                    if (logOnInfo != null)
                    {
                        if (logOnInfo.AttestationFlg)
                        {
                            // Crypt reads only ASCII, so a name or password longer than 32
                            // characters makes Array.Copy throw inside Crypt.
                            string encryptUserId = Crypt(logOnInfo.KeyCode, userName);
                            string encryptPassword = Crypt(logOnInfo.KeyCode, SecureStringConverter.Decode(recorderPass));

                            // 認証
                            logOnInfo
                                = (RecorderLogOnInfoData)CgiSender.Instance.CallCgi(conn, "GetBinFile_Login_Cgi", new string[] { encryptUserId, encryptPassword, logOnInfo.KeyCode, CgiSender.GetRandomValue });
                        }

                        // When AttestationFlg is false, the Start response's own LoginResult
                        // decides whether the UID is used.
                        if (logOnInfo.LoginResult == LogOnResult.OK)
                        {
                            uid = logOnInfo.RecUID;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.WARNING, conn.HostName + ", Error = " + ex);
                // Only a WebException is mapped to a log-on result here; any other exception goes
                // to the caller.
                return MakeLogOnResult(ex);
            }

            return logOnInfo.LoginResult;
        }

        /// <summary>
        ///  指定されたカメラ／レコーダのFTPをONにする
        /// </summary>
        /// <param name="logOnResult">ログイン結果のステータス</param>
        /// <param name="conn">HTTP通信情報</param>
        /// <param name="uid">取得したカメラ／レコーダ固有ID</param>
        /// <returns>処理結果
        /// OK: 成功</returns>
        private string RecorderFtpOn(LogOnResult logOnResult, HttpConnection conn, string uid)
        {
            // Starts as "NG", so a log-on result other than OK or SecretModeAdmin, or a
            // WebException, gives "NG" and no download.
            string result = "NG";

            if (logOnResult == LogOnResult.OK
                || logOnResult == LogOnResult.SecretModeAdmin)
            {
                try
                {
                    // FTP ON
                    result = (string)CgiSender.Instance.CallCgi(conn, "FTP_On_Cgi", new string[] { uid, CgiSender.GetRandomValue });
                }
                catch (WebException ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.WARNING, conn.HostName + ", Error = " + ex);
                }
            }
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, result);

            return result;
        }

        /// <summary>
        /// カメラ／レコーダのアカウントのログアウトを実行する
        /// </summary>
        /// <param name="conn">HTTP通信情報</param>
        /// <param name="recorderUId">同時アクセス制限用UID</param>
        public void ReleaseRecorderUId(HttpConnection conn, string recorderUId)
        {
            // A logout failure caused by a WebException is only logged; any other exception goes
            // to the caller.
            try
            {
                // UID削除
                CgiSender.Instance.CallCgi(conn, "GetBinFile_Logout_Cgi", new string[] { recorderUId, CgiSender.GetRandomValue });
            }
            catch (WebException ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.WARNING, conn.HostName + ", Error = " + ex);
            }
        }

        /// <summary>
        /// オプション情報を含むバイナリファイルを取得する
        /// </summary>
        private string GetRecorderBinFile(
                    string ipAddr, int port, string userName, SecureString recorderPass, string modelName,
                    bool isSslMode, bool isProxy, string proxyAddr, int proxyPort)
        {
            // The same set-bin name becomes the prefix of the local file name "set.bin", and in
            // the FTP route it also becomes the prefix of the remote file name.
            string setBinName = GetSetBinName(modelName);

            string httpProtocol = "";
            // The scheme follows isSslMode. For example, isSslMode true with port 443 gives https,
            // the host ipAddr, port 443 and the path /cgi-bin/setbindl.cgi.
            if (isSslMode)
            {
                httpProtocol = "https";
            }
            else
            {
                httpProtocol = "http";
            }
            string fileUrl
                = string.Format(@"{0}://{1}:{2}/cgi-bin/setbindl.cgi", httpProtocol, ipAddr, port);

            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, fileUrl);

            // ファイルパス取得
            string fPath = _binFileDirectryPath + ipAddr + "\\" + setBinName + "set.bin";

            // フォルダ作成
            Directory.CreateDirectory(_binFileDirectryPath + @"\" + ipAddr);

            // HTTP通信用オブジェクトの作成
            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(fileUrl);

            // A null Proxy makes the request bypass any system default proxy. The request goes
            // either through the given proxy or straight to the recorder.
            if (isProxy)
            {
                webReq.Proxy = new WebProxy(proxyAddr, proxyPort);
            }
            else
            {
                webReq.Proxy = null;
            }

            // The Digest credential is tied to this exact URL. With PreAuthenticate false, the
            // first request is sent without credentials, and the credential answers the server's
            // challenge.
            CredentialCache wc = new CredentialCache();
            wc.Add(new Uri(fileUrl), "Digest", new NetworkCredential(userName, SecureStringConverter.Decode(recorderPass)));
            webReq.Credentials = wc;
            webReq.PreAuthenticate = false;

            // 現時点で残っている証明書および未受信の証明書がないかの　チェック
            HttpWebResponse response = null;
            Stream strm = null;
            FileStream fs = null;
            try
            {
                // SecurityProtocol is process-wide in ServicePointManager, so setting it here also
                // affects every later connection in the process, not just this request.
                webReq.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                /// メモ：
                /// System.Net.ServicePointManager.SecurityProtocol = TLS1.2固定すると、recorderと接続できない事態が発生しました。
                /// setbiの通信は高いセキュリティが不要、static IP通信TLS1.2に設定すると、STUNでセットビンを失敗しました。
                /// よって、SecurityProtocolType.Systemにします
                /// SecurityProtocolType.Systemを使うのTLSバジョンをWindows側に任せるでSTUNでセットビンを成功しました。

                response = (HttpWebResponse)webReq.GetResponse();
                strm = response.GetResponseStream();

                // ファイルストリームを作る
                fs = new FileStream(fPath, FileMode.Create, FileAccess.Write);

                // 読込バイト数取得
                int readSize;
                // Read can return fewer bytes than requested. Only a return of 0 means the end of
                // the response, so each chunk is written with its own length.
                byte[] buf = new byte[1024];

                while (true)
                {
                    // データをバッファするのに十分なバイト数を読み込む(一度に正確な読み込みバイト数が取得できるとは限らない)
                    readSize = strm.Read(buf, 0, buf.Length);
                    if (readSize == 0)
                    {
                        // 終了
                        break;
                    }

                    // ファイルストリームに書き込む
                    fs.Write(buf, 0, readSize);
                }
            }
            catch (WebException ex)
            {
                fPath = "";
                //レコーダー側は最初からHTTPSに対応しなかったため、HTTPSで通信するときオフラインエラーも出ることがあります。　エラーコード：IE＝12175
                //レコーダー側がTLS1.2のみ提供すると、クライアント側はデフォルトでSSLとTLSを利用してるなので、正しい方法のほうがレコーダー側のエラーを判別できないです。
                //対応方法：苦肉の策を使い、エラーの切替はSSLかTLSかできないであり、TLSしかレコーダー側はサポートしないケースの完了枯渇を切り分けます。
                //          オフラインエラーが発生したら、WebExceptionが発生したとき、StackTraceを絞り、InnerExceptionを取る。
                //          最後、ErrorStatusがSecureChannalError、ErrorCodeが12175で、場合場合にStackTraceにWebExceptionStatus.SecureChannalErrorの時、SSLとTLS通信がエラーになります。
                //          そして、setbindを迂回し、infoでポート番号を取ります。
                APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "ex=" + ex.ToString());

                // Only failures without an HTTP response, such as refused or broken connections,
                // get the "errcode" entry. HTTP error replies such as an authentication failure
                // are rethrown without it.
                if (ex.Response == null)
                {
                    // レコーダーのHTTPSポート番号を間違った場合、PCがポート番号を取得することができないケースがあります。
                    if (ex.InnerException != null && ex.InnerException is SocketException)
                    {
                        // The 0x10 code is set only when SSL was requested and the socket
                        // connection was refused. Other socket errors keep the current field
                        // value.
                        if (isSslMode && ((SocketException)ex.InnerException).SocketErrorCode == SocketError.ConnectionRefused)
                        {
                            this._customSslPolicyError = 0x10;
                        }
                    }

                    // Data.Add throws if the key already exists, so "errcode" is added only once
                    // per exception.
                    ex.Data.Add("errcode", this._customSslPolicyError);
                }

                // 例外を再スロー
                throw;
            }
            finally
            {
                // 各データは使ったならClose処理する
                if (fs != null)
                {
                    // The file is closed before the response stream and the response. On a failure
                    // partway through, a partial file can remain at the local path.
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
                if (strm != null)
                {
                    strm.Close();
                    strm.Dispose();
                    strm = null;
                }
                if (response != null)
                {
                    // The status line is logged whenever a response was received, including when
                    // writing the file failed.
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, response.StatusCode.ToString() + " : " + response.StatusDescription);

                    response.Close();
                    response.Dispose();
                    response = null;
                }
            }

            return fPath;
        }


        /// <summary>
        /// オプション情報を含むバイナリファイルを取得する
        /// </summary>
        private string GetRecorderBinFile(string ipAddr, string userName, SecureString recorderPass, string modelName, int ftpPortNo)
        {
            // This FTP route has no catch block, so every error, including a malformed URI,
            // reaches GetRecBinFile, which logs it and sets isOk false.
            string setBinName = GetSetBinName(modelName);
            // FTPサーバから取得するファイルのURI

            string uri = "ftp://" + ipAddr + ":" + ftpPortNo.ToString() + @"/%2fmnt/setup/" + setBinName + "set.bin";
            // In an FTP URL, "%2f" encodes a leading slash, so the path resolves from the server
            // root (/mnt/setup) and not from the login directory.
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, uri);
            Uri fileUrl = new Uri(uri);

            // ファイルパス取得
            string fPath = _binFileDirectryPath + ipAddr + "\\" + setBinName + "set.bin";

            // フォルダ作成
            Directory.CreateDirectory(_binFileDirectryPath + @"\" + ipAddr);

            // FTP通信用オブジェクトの作成
            FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(fileUrl);
            // ログインIDとパスワードをセット
            ftpReq.Credentials = new NetworkCredential(userName, SecureStringConverter.Decode(recorderPass));
            // ダウンロードの準備をする
            ftpReq.Method = "RETR";
            // false=レコーダへ要求ごとにセッションするので、コンセントレーターサーバも私達のダウンロードしたことがセットビンファイル合わない。
            ftpReq.KeepAlive = false;
            // Binary mode copies bytes unchanged; ASCII mode could alter line endings in the
            // binary file. Passive mode makes the client open the data connection.
            ftpReq.UseBinary = true;
            /// モード変更
            ftpReq.UsePassive = true;

            FtpWebResponse response = null;
            Stream strm = null;
            FileStream fs = null;
            try
            {
                // GetResponse sends the login and RETR, so a wrong user, a wrong password or a
                // missing file fails here before any local file is created.
                response = (FtpWebResponse)ftpReq.GetResponse();
                strm = response.GetResponseStream();

                // ファイルストリームを作る
                fs = new FileStream(fPath, FileMode.Create, FileAccess.Write);

                // 読込バイト数取得
                int readSize;
                byte[] buf = new byte[1024];

                while (true)
                {
                    // データをバッファするのに十分なバイト数を読み込む(一度に正確な読み込みバイト数が取得できるとは限らない)
                    readSize = strm.Read(buf, 0, buf.Length);
                    if (readSize == 0)
                    {
                        // 終了
                        break;
                    }

                    ///メモ４：
                    /// FTPは接続保証です。FTP通信を利用しSETBINのときコネクションの保留は対応しません
                    /// 無理に対応したら、転送の途中にタイムアウトが発生します

                    // ファイルストリームに書き込む
                    fs.Write(buf, 0, readSize);
                }
            }
            finally
            {
                // 各データは使ったならClose処理する
                if (fs != null)
                {
                    // The same close order as the HTTP route is used, so a partly downloaded file
                    // can also stay behind here.
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
                if (strm != null)
                {
                    strm.Close();
                    strm.Dispose();
                    strm = null;
                }
                if (response != null)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBUG,
                                    response.StatusCode.ToString() + " : " + response.StatusDescription);
                    response.Close();
                    response.Dispose();
                    response = null;
                }
            }

            return fPath;
        }

        /// <summary>
        /// パスワードを暗号化する
        /// </summary>
        private string Crypt(string codeKey, string codeWord)
        {
            // Both inputs are ASCII bytes; characters outside ASCII become '?'. The word is
            // zero-padded to 32 bytes, each byte is first XORed with the previous output byte, and
            // then each key character c turns wk into (wk ^ c) - c, wrapping modulo 256. For
            // example, with word "A" and key "B": 0x41^0x42=0x03, then 0x03-0x42 wraps to 0xC1.
            // The next padding byte gives 0^0xC1=0xC1, then 0xC1^0x42=0x83, and 0x83-0x42=0x41, so
            // the output starts "c141".
            byte[] key = new byte[CRYPTSIZ];
            byte[] data = new byte[CRYPTSIZ];

            byte[] buf = Encoding.ASCII.GetBytes(codeWord);
            // A word longer than CRYPTSIZ bytes makes Array.Copy throw, and shorter words keep the
            // zero padding.
            Array.Copy(buf, data, buf.Length);
            buf.Initialize();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < CRYPTSIZ; i++)
            {
                byte wk = data[i];
                if (i != 0)
                {
                    wk ^= key[i - 1];
                }

                // An empty key skips this loop, so the output is just the chained XOR of the
                // padded word.
                for (int j = 0; j < codeKey.Length; j++)
                {
                    buf = Encoding.ASCII.GetBytes(codeKey.Substring(j, 1));
                    byte work = buf[0];
                    wk = (byte)((wk ^ work) - work);
                }
                key[i] = wk;
                // The result is always 64 lowercase hex characters, two for each of the 32 bytes.
                sb.Append(string.Format(null, "{0:x2}", key[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 指定したファイル名にある設定情報ファイルを取得し、構成情報に変換する
        /// </summary>
        public RecorderBinModel ReadBinFile(string dispCatalogName, string version, string downFileName, out bool isOk)
        {
            // isOk becomes true only when a reader and properties are found and Load succeeds. A
            // model is always returned, so callers must check isOk rather than null.
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, dispCatalogName + ", " + version + ", " + downFileName);

            RecorderBinModel recorderBinModel = new RecorderBinModel();
            string tmpDispCatalogName = dispCatalogName;
            isOk = false;

            double aSMVersion = 0;
            NumberStyles styles = NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;
            CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
            // The version is parsed with a point as the decimal separator and commas allowed as
            // thousands separators, for example "1,200.5" gives 1200.5. Any parse failure gives
            // version 0.
            if (!Double.TryParse(EquipmentManager.AdjustVersion(version), styles, provider, out aSMVersion))
            {
                aSMVersion = 0;
            }
            if (dispCatalogName.Contains("-"))
            {
                // Only the text after the first "-" is used to pick the reader, for example
                // "AB-CD1" becomes "CD1". A name with no "-" is used whole.
                tmpDispCatalogName = dispCatalogName.Substring(dispCatalogName.IndexOf("-") + 1);
            }

            // ファイルリーダーの取得
            recorderBinModel.BinFileReader = this.GetDataFileCtrl(tmpDispCatalogName, aSMVersion);
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "BinFileReader = " + recorderBinModel.BinFileReader);
            if (recorderBinModel.BinFileReader != null)
            {
                // Properties are looked up only when a reader exists, so a model with no reader
                // comes back with null properties and no file path.
                recorderBinModel.BinProperties = GetRecPropaties(tmpDispCatalogName, aSMVersion);
                APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "BinProperties = " + recorderBinModel.BinProperties);
                if (recorderBinModel.BinProperties != null)
                {
                    // ビンファイル読込・データセット
                    bool result = recorderBinModel.BinFileReader.Load(0x01, downFileName, recorderBinModel.BinProperties);
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBUG,
                        "BinFileReader.Load() = " + result);
                    // 指定ファイル記憶
                    recorderBinModel.BinFilePath = downFileName;

                    // 失敗
                    if (result == false)
                    {
                        // On a failed Load, the reader and BinFilePath stay set, but the
                        // properties are cleared.
                        recorderBinModel.BinProperties = null;
                    }
                    else
                    {
                        isOk = true;
                    }
                }
            }
            return recorderBinModel;
        }

        #endregion Method
    }
    #endregion Class
}
