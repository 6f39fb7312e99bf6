/*
 * Writes recorder settings back into a bin file and sends it to a recorder, either over FTP or as
 * a multipart HTTP(S) POST to a CGI on the recorder. It also holds version-gated feature checks
 * and TLS certificate handling. SendRecBinFile saves the properties through the file's reader and
 * then uploads with the FTP overload. The HTTP(S) overload installs
 * OnRemoteCertificateValidationCallback, which reads CgiSender's policy bits and records the kind
 * of failure in the shared _customSslPolicyError field. On a WebException without a response, that
 * value is attached to the exception as "errcode", which MakeLogOnResult turns into a LogOnResult.
 */
using System;
using System.IO;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System.Text;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.FW.Common;
using System.Globalization;
using Lorvolin.Bus.Asx.FW.CgiLib;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// レコーダbinファイル書き出しコンポーネント
    /// </summary>
    public partial class RecorderBinFileComponent
    {
        /// <summary>
        /// SSLポリシーモード：すべての検証を行う
        /// </summary>
        private const int SslPolicyModeIgnoredAll = 1;

        /// <summary>
        /// SSLポリシーモード：有効期限を検証する
        /// </summary>
        private const int SslPolicyModeIgnoredExpiredDate = 2;

        /// <summary>
        /// SSLポリシーモード：名前の不一致を検証する
        /// </summary>
        private const int SslPolicyModeIgnoredNameMismatch = 4;

        /// <summary>
        /// SSLポリシーモード：IPアドレス指定時は名前の不一致を検証しない
        /// </summary>
        private const int SslPolicyModeIgnoredIpAddressOnly = 8;

        /// <summary>
        /// 設定情報をbinファイルに書き出し、レコーダにFTPでアップロードする
        /// </summary>
        /// <param name="recorderBinInfo">ReadBinFileで読み込んだ設定情報</param>
        /// <returns>true:成功</returns>
        public bool SendRecBinFile(RecorderBinModel recorderBinInfo, string ipAddr, int recModelID, int ftpPort, string user, SecureString pass)
        {
            // Only WebException is caught; an IOException or other failure from Save or from
            // reading the file propagates to the caller.
            try
            {
                // 読み込んだファイルに設定情報を書き戻してから送る
                if (!recorderBinInfo.BinFileReader.Save(0x01, recorderBinInfo.BinFilePath, recorderBinInfo.BinProperties))
                {
                    // When writing back fails, nothing is uploaded, so the recorder never receives
                    // a partly written file.
                    return false;
                }
                // BinFilePath は "\\" 区切りで作られるため、ファイル名は最後の区切り文字の後ろ
                string fileName = recorderBinInfo.BinFilePath.Substring(recorderBinInfo.BinFilePath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                // The upload runs only after Save has succeeded, so the recorder receives the
                // written-back content; overload resolution by argument types selects the FTP
                // version.
                UploadRecorderBinFile(recorderBinInfo.BinFilePath, ipAddr, fileName, recModelID, ftpPort, user, pass);
                return true;
            }
            catch (WebException ex)
            {
                // The exception text goes only to the log; callers receive just false, with no
                // error detail.
                APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, ipAddr + " : " + recorderBinInfo.BinFilePath + ", ex=" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコーダにbinファイルをアップロード
        /// </summary>
        /// <param name="binFilePath">アップロードするbinファイルパス</param>
        private void UploadRecorderBinFile(string binFilePath, string ipAddr, string fileName, int recModelID, int ftpPort, string user, SecureString pass)
        {
            APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, ipAddr + " : " + binFilePath);

            string strSourceURL = binFilePath;  //アップロードするbinファイルのフルパス
            // The remote name is the part before the first underscore with every "set" replaced by
            // "save": "set1_x.bin" → "save1"; a name without an underscore keeps its extension.
            string strDestURL = fileName.Split('_')[0].Replace("set", "save");  //レコーダにアップロードするbinファイルの名前
            string uploadURL = string.Empty; //アップロード先のインターネットアドレス

            // ND400 uploads go to the ND400 folder and every other model goes to the HDR folder;
            // the "%2f" makes FtpWebRequest treat the path as starting at the server root rather
            // than the login directory.
            switch (recModelID)
            {
                case (int)FW.Common.ConstantManager.RecorderModelID.ND400:
                    uploadURL = "ftp://" + ipAddr + ":" + ftpPort + "/%2fuser/ND400/USER_DATA/" + strDestURL;
                    break;
                default:
                    uploadURL = "ftp://" + ipAddr + ":" + ftpPort + "/%2fuser/HDR/USER_DATA/" + strDestURL;
                    break;
            }

            APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, ipAddr + " : " + strDestURL);

            // KeepAlive false closes the control connection after this one transfer, UseBinary
            // sends the bytes unchanged and UsePassive lets the client open the data connection.
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new System.Uri(uploadURL));
            ftpRequest.Credentials = new NetworkCredential(user, pass);
            ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpRequest.KeepAlive = false;
            ftpRequest.UseBinary = true;
            ftpRequest.UsePassive = true;

            //接続開始
            Stream requestStream = ftpRequest.GetRequestStream();

            //ソースファイルを読み込む
            FileStream fileStream = new FileStream(strSourceURL, FileMode.Open, FileAccess.Read);
            // The file is copied in 1024-byte chunks until Read returns 0; only readSize bytes are
            // written because the last chunk is usually partial.
            byte[] buffer = new byte[1024];

            while (true)
            {
                int readSize = fileStream.Read(buffer, 0, buffer.Length);
                if (readSize == 0)
                    break;

                requestStream.Write(buffer, 0, readSize);
            }

            //終了処理
            fileStream.Close();
            fileStream.Dispose();
            fileStream = null;
            // Closing the request stream ends the data transfer; GetResponse below then returns
            // the server's final reply for the upload.
            requestStream.Close();
            requestStream.Dispose();
            requestStream = null;

            //受信キャプチャ
            FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();
            // The status is only logged; FtpWebRequest reports a failed upload as a WebException
            // from GetRequestStream or GetResponse, which SendRecBinFile catches.
            System.Net.FtpStatusCode statusCode = response.StatusCode;
            string statusDescription = response.StatusDescription;

            APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, statusCode + " : " + statusDescription);

            response.Close();
            response.Dispose();
        }

        /// <summary>
        /// レコーダにbinファイルをアップロード
        /// </summary>
        /// <param name="binFilePath">アップロードするbinファイルパス</param>
        private void UploadRecorderBinFile(
            string binFilePath,
            string ipAddr,
            int port,
            string user,
            SecureString pass,
            string fileName,
            int recModelID,
            bool isUseHttps,
            int httpsPort,
            bool isProxy,
            string proxyAddr,
            int proxyPort,
            bool ssl)
        {
            APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, ipAddr + " : " + binFilePath);

            string strSourceURL = binFilePath;  //アップロードするbinファイルのフルパス
            // The name is the part before the first underscore, with dots turned into underscores
            // and then uppercased: "ab.c_d.bin" → "AB_C".
            string strDestURL = fileName.Split('_')[0].Replace(".", "_").ToUpper();  //HDD20000, eHDD20000の場合は大文字でなければならない（コード修正：20200811）【B-人1-2-0005】
            string uploadURL = string.Empty; //アップロード先のインターネットアドレス

            string postData = "";

            // The recorder model selects the form field name the CGI expects, and several models
            // share one; any model not listed returns at once, with nothing sent and nothing
            // logged.
            switch (recModelID)
            {
                case (int)FW.Common.ConstantManager.RecorderModelID.HDD20000:
                    postData = "NX400SAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.HDD20050:
                    postData = "NX200SAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.HDD20070:
                    postData = "NX300SAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.HDD20090:
                    postData = "NX100SAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.eHDD20000:
                    postData = "NUEHLSAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.eHDD20030:
                    postData = "NUEHLSAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.eHDD20060:
                    postData = "NUEHLSAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.eHDD20090:
                    postData = "NUEHLSAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.eHDD200:
                    postData = "NXADLSAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.HDD200L:
                    postData = "NXADLSAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.HDD200L4K:
                    postData = "NXADLSAVE_BIN";
                    break;
                case (int)FW.Common.ConstantManager.RecorderModelID.HDD200L8M:
                    postData = "NXADLSAVE_BIN";
                    break;
                default:
                    return;
            }

            string protcol = "";
            int applyPort = 0;
            if (isUseHttps)
            {
                protcol = "https";
                // For HTTPS, ssl true keeps the given port and false uses httpsPort; plain HTTP
                // always uses port.
                applyPort = ssl ? port : httpsPort;
            }
            else
            {
                protcol = "http";
                applyPort = port;
            }

            // The URL ends with "?" and carries no query parameters; all data goes in the POST
            // body.
            uploadURL = string.Format("{0}://{1}:{2}/cgi-bin/fileupload.cgi?", protcol, ipAddr, applyPort);

            APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, ipAddr + " : " + strDestURL);

            //http(s)認証:httpダイジェスト認証
            System.Uri u = new System.Uri(uploadURL);

            // The boundary is the text of the current tick count; it separates the multipart
            // parts, so those exact bytes must not appear inside the file content.
            string boundary = Environment.TickCount.ToString();
            //リクエストの作成
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(u);
            if (isProxy)
            {
                req.Proxy = new WebProxy(proxyAddr, proxyPort);
            }
            else
            {
                // Null disables proxy use entirely, including any system default proxy.
                req.Proxy = null;
            }

            CredentialCache myCache = new CredentialCache();
            // The credentials answer only Digest challenges for this URI. With PreAuthenticate
            // false, the first request goes out without them and authentication follows the
            // server's challenge.
            myCache.Add(new System.Uri(uploadURL), "Digest", new NetworkCredential(user, pass));
            req.Credentials = myCache;
            req.Method = "POST";//送信方法をPOSTに
            // With Expect100Continue off, the body is sent without waiting for a 100 Continue
            // reply.
            req.ServicePoint.Expect100Continue = false;
            req.KeepAlive = false;
            req.PreAuthenticate = false;
            //ContentType:POSTデータの形式に、multipart/form-dataを指定
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            try
            {
                // The callback is set per request, but SecurityProtocol is a process-wide setting
                // and also affects every other connection made by the process.
                req.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                //"form-data"を指定して、サーバーが受ける引数の名前を指定. 戻り値は、Stringクラス
                string sendFileName = "--" + boundary + "\n" + "Content-Disposition: form-data; name=\"" + postData + "\"\nContent-Type: application/octet-stream\n\n";
                // The body is a header part naming the form field, then the raw file bytes, then
                // this closing delimiter; the leading CRLF puts the closing boundary on its own
                // line.
                string lastData = "\r\n--" + boundary + "--\r\n";
                //送信するファイルのファイルストリームを作成
                FileStream fs = new FileStream(strSourceURL, FileMode.Open, FileAccess.Read);
                //送信するデータをStringからBite配列に変換
                byte[] sendFileNameData = Encoding.UTF8.GetBytes(sendFileName);
                //最後のバウンダリの部分の文字列を取得
                byte[] lastDataData = Encoding.UTF8.GetBytes(lastData);
                //Request.ContentLength = "送信するデータの長さ" + "送信するファイルの長さ" + "最後の文字列の長さ" を指定 
                req.ContentLength = sendFileNameData.Length + fs.Length + lastDataData.Length;
                //Stream型にデータを書き込むためにHttpWebRequestクラスのGetRequestStreamメソッドを使用
                Stream reqStream = req.GetRequestStream();
                //Streamクラスに書き込む。送信するデータの書き込み
                reqStream.Write(sendFileNameData, 0, sendFileNameData.Length);
                //バッファ領域のサイズを1Kbyteに指定
                byte[] fileBuff = new byte[1024];
                // ContentLength was set before GetRequestStream to header bytes + file length +
                // trailer bytes, so exactly those bytes must be written; the loop writes only the
                // counts Read returns, and a mismatch would fail the request.
                while (true)
                {
                    //バッファ(fileBuff)のサイズを超えないように送信するデータを読み込む
                    int len = fs.Read(fileBuff, 0, fileBuff.Length);
                    //読み込むデータがなくなったら終了
                    if (len == 0)
                        break;
                    //Streamクラスに書き込む。送信するファイルの書き込み
                    reqStream.Write(fileBuff, 0, len);
                }
                //Streamクラスに書き込む。最後の文字列の書き込み
                reqStream.Write(lastDataData, 0, lastDataData.Length);
                //FileStreamを閉じる
                fs.Close();
                // Both streams are closed before GetResponse; the request is completed only once
                // the request stream is closed.
                fs.Dispose();
                fs = null;
                //Streamを閉じる
                reqStream.Close();
                reqStream.Dispose();
                reqStream = null;
                //HTTPレスポンス用のクラス
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                // The status is only logged; an HTTP error status makes GetResponse throw a
                // WebException, which lands in the catch below.
                System.Net.HttpStatusCode statusCode = res.StatusCode;
                string statusDescription = res.StatusDescription;

                APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, statusCode + " : " + statusDescription);

                res.Close();
                res.Dispose();
            }
            catch (WebException ex)
            {
                APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, ipAddr + " : " + binFilePath + ", ex=" + ex.ToString());
                // Only failures without an HTTP response get an "errcode". For HTTPS with a
                // refused socket connection the code is set to 16 first; otherwise it carries
                // whatever value _customSslPolicyError already holds, such as one the certificate
                // callback recorded. The bare throw keeps the original stack trace.
                if (ex.Response == null)
                {
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException is System.Net.Sockets.SocketException)
                        {
                            if (isUseHttps)
                            {
                                if (((System.Net.Sockets.SocketException)ex.InnerException).SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                                {
                                    _customSslPolicyError = 16;
                                }
                            }
                        }
                    }

                    ex.Data.Add("errcode", _customSslPolicyError);
                }
                throw;
            }
        }

        /// <summary>
        /// スマートコードリーダー可かどうか判定する
        /// </summary>
        /// <param name="recModelID">レコーダモデルID</param>
        /// <param name="version">レコーダバージョン</param>
        public static bool IsSmartCodeReader(int recModelID, string version)
        {
            // The version is parsed before the model is checked, so an unparseable version returns
            // false even for models that need no version. The number style allows a decimal point
            // and thousands separators in the en-US format, so "1,200.5" → 1200.5, but a sign or
            // spaces make parsing fail.
            double ver;

            const NumberStyles myNumberStyles = (NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);
            CultureInfo myCultureInfo = CultureInfo.CreateSpecificCulture("en-US");

            bool compared = double.TryParse(EquipmentManager.AdjustVersion(version), myNumberStyles, myCultureInfo, out ver);
            if (!compared)
            {
                return false;
            }

            // The listed models qualify at any version; HDD20000 qualifies only at or above the
            // Ver200 threshold, and every other model is rejected.
            if (recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD20050 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD20070 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD20090 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.eHDD20000 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.eHDD20030 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.eHDD20060 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.eHDD20090 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.eHDD200 ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD200L ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD200L4K ||
                recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD200L8M)
            {
                return true;
            }
            else if (recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD20000 &&
                ver >= Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver200))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// マイクリーダー可かどうか判定する
        /// </summary>
        /// <param name="recModelID">レコーダモデルID</param>
        /// <param name="version">レコーダバージョン</param>
        public static bool IsMicReader(int recModelID, string version)
        {
            // The version is parsed first as in IsSmartCodeReader; a parse failure returns false.
            double ver;

            const NumberStyles myNumberStyles = (NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);
            CultureInfo myCultureInfo = CultureInfo.CreateSpecificCulture("en-US");

            bool compared = double.TryParse(EquipmentManager.AdjustVersion(version), myNumberStyles, myCultureInfo, out ver);
            if (!compared)
            {
                return false;
            }

            // Only three models qualify, each with its own minimum version; every other model is
            // rejected.
            if ((recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD20050) &&
                ver >= Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver110))
            {
                return true;
            }
            else if ((recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD20070) &&
                ver >= Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver100))
            {
                return true;
            }
            else if ((recModelID == (int)FW.Common.ConstantManager.RecorderModelID.HDD20000) &&
                ver >= Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver200))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// RemoteCertificateValidationCallbackデリゲート
        /// </summary>
        /// <param name="sender">HttpWebRequestがnullでないことを確認する</param>
        /// <param name="certificate">不正な証明書はnullか、Subjectが空</param>
        /// <param name="chain">不正な証明書はnullの時がある</param>
        private bool OnRemoteCertificateValidationCallback(object sender
            , X509Certificate certificate, X509Chain chain
            , SslPolicyErrors sslPolicyErrors)
        {
            APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback");

            // With no certificate or no chain, the connection is rejected with CertificateErrors
            // only when policy bit 1 is set; otherwise it is accepted.
            if (certificate == null
                || chain == null)
            {
                if ((CgiSender.Instance.SslPlocyMode & SslPolicyModeIgnoredAll) ==
                    SslPolicyModeIgnoredAll)
                {
                    APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback CertificateErrors3");
                    _customSslPolicyError = (int)CgiSender.CustomSslPolicyErrors.CertificateErrors;
                    return false;
                }

                APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback　nullの為trueを返す");
                return true;
            }

            // When bit 1 is clear, none of the checks below run and the certificate is accepted.
            // Each check runs only while certResult is still true, so the code recorded in
            // _customSslPolicyError is that of the first failing check.
            bool certResult = true;

            if ((CgiSender.Instance.SslPlocyMode & SslPolicyModeIgnoredAll) ==
                SslPolicyModeIgnoredAll)
            {
                if (certResult &&
                    (sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) ==
                    SslPolicyErrors.RemoteCertificateChainErrors)
                {
                    // A chain error whose statuses are all NotTimeValid counts as a time error,
                    // while any other status or an empty chain counts as CertificateErrors. A
                    // time-only error is rejected only when bit 2 is set. Example: ChainStatus
                    // [NotTimeValid] with mode 1 → accepted; with mode 3 → ExpiredDate.
                    bool bTm = false;
                    bool bOtherError = false;
                    if (chain.ChainElements.Count >= 1)
                    {
                        foreach (X509ChainStatus x509CS in chain.ChainStatus)
                        {
                            if (x509CS.Status == X509ChainStatusFlags.NotTimeValid)
                            {
                                bTm = true;
                            }
                            else
                            {
                                bOtherError = true;
                            }
                        }
                    }
                    else
                    {
                        bOtherError = true;
                    }

                    if (bOtherError)
                    {
                        APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback CertificateErrors");
                        _customSslPolicyError = (int)CgiSender.CustomSslPolicyErrors.CertificateErrors;
                        certResult = false;
                    }
                    else if (bTm &&
                        (CgiSender.Instance.SslPlocyMode & SslPolicyModeIgnoredExpiredDate) ==
                        SslPolicyModeIgnoredExpiredDate)
                    {
                        APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback ExpiredDate2");
                        _customSslPolicyError = (int)CgiSender.CustomSslPolicyErrors.ExpiredDate;
                        certResult = false;
                    }
                }

                if (certResult &&
                    (sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) ==
                    SslPolicyErrors.RemoteCertificateNotAvailable)
                {
                    // A missing remote certificate is recorded as a general certificate error, not
                    // as a separate code.
                    APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback CertificateErrors2");
                    _customSslPolicyError = (int)CgiSender.CustomSslPolicyErrors.CertificateErrors;
                    certResult = false;
                }

                // The date check from validationServerCertificate rejects the certificate only
                // when bit 2 is set; with bit 2 clear, an out-of-range date passes.
                if (certResult &&
                    !validationServerCertificate(certificate, chain) &&
                    (CgiSender.Instance.SslPlocyMode & SslPolicyModeIgnoredExpiredDate) ==
                    SslPolicyModeIgnoredExpiredDate)
                {
                    APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback ExpiredDate");
                    _customSslPolicyError = (int)CgiSender.CustomSslPolicyErrors.ExpiredDate;
                    certResult = false;
                }

                // Name mismatches are checked only when bit 4 is set. If bit 8 is also set, the
                // check is skipped when the request host parses as an IPv4 literal. A sender that
                // is not an HttpWebRequest is always checked.
                if (certResult &&
                    (CgiSender.Instance.SslPlocyMode & SslPolicyModeIgnoredNameMismatch) ==
                    SslPolicyModeIgnoredNameMismatch)
                {
                    bool isCheckName = false;
                    if ((CgiSender.Instance.SslPlocyMode & SslPolicyModeIgnoredIpAddressOnly) ==
                        SslPolicyModeIgnoredIpAddressOnly)
                    {
                        HttpWebRequest request = sender as HttpWebRequest;
                        isCheckName = request == null ||
                          !(Uri.CheckHostName(request
                          .Address.Host) == UriHostNameType.IPv4);
                    }
                    else
                    {
                        isCheckName = true;
                    }

                    if (isCheckName &&
                        (sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) ==
                        SslPolicyErrors.RemoteCertificateNameMismatch)
                    {
                        APLog.Print("RecorderBinFileComponent", APLog.LogLevel.Info, "OnRemoteCertificateValidationCallback NameMismatch");
                        _customSslPolicyError = (int)CgiSender.CustomSslPolicyErrors.NameMismatch;
                        certResult = false;
                    }
                }
            }

            return certResult;
        }

        /// <summary>
        /// The chain policy's VerificationTime is compared with the effective and expiration dates
        /// parsed from the certificate's strings. A parse failure sets false, and the unparsed date
        /// stays DateTime.MinValue: an unparsed expiration therefore also fails the range test.
        /// </summary>
        private bool validationServerCertificate(X509Certificate certificate, X509Chain chain)
        {
            if (certificate == null
                || chain == null)
            {
                APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, "validationServerCertificate nullの為trueを返す");
                return true;
            }

            bool result = true;

            var now = chain.ChainPolicy.VerificationTime;
            DateTime effective;
            DateTime expiration;
            if (!DateTime.TryParse(certificate.GetEffectiveDateString(), out effective))
            {
                result = false;
            }

            if (!DateTime.TryParse(certificate.GetExpirationDateString(), out expiration))
            {
                result = false;
            }

            if (now < effective || now > expiration)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The result defaults to CustomSslPolicyErrors_NG and stays so for a null exception, a
        /// missing "errcode" or an unknown code. The cast needs a boxed int, which is what the
        /// upload's catch stores. Only exceptions from connection-level failures carry the key.
        /// </summary>
        private LogOnResult MakeLogOnResult(WebException e)
        {
            LogOnResult eLogOnResult =
                                    LogOnResult.CustomSslPolicyErrors_NG;

            if (e != null
                && e.Data.Contains("errcode"))
            {
                int errCode = (int)e.Data["errcode"];
                if (errCode == (int)CgiSender.CustomSslPolicyErrors.CertificateErrors)
                {
                    eLogOnResult = LogOnResult.CustomSslPolicyErrors_CertificateErrors;
                }
                else if (errCode == (int)CgiSender.CustomSslPolicyErrors.ExpiredDate)
                {
                    eLogOnResult = LogOnResult.CustomSslPolicyErrors_ExpiredDate;
                }
                else if (errCode == (int)CgiSender.CustomSslPolicyErrors.NameMismatch)
                {
                    eLogOnResult = LogOnResult.CustomSslPolicyErrors_NameMismatch;
                }
                else if (errCode == (int)CgiSender.CustomSslPolicyErrors.ConnectionRefused)
                {
                    eLogOnResult = LogOnResult.CustomSslPolicyErrors_ConnectionRefused;
                }
            }

            return eLogOnResult;
        }

    }
}
