/*
 * Downloads recorded video clips from a networked recorder over HTTP or HTTPS and saves them under
 * a local folder. StartDownloadFiles turns each requested name into a save path and a request
 * name, then starts Mp4DownloadThread asynchronously with both arrays, which must line up index by
 * index. For each file, the thread parses the camera number, start time and duration from the name
 * and logs on to get a UID. It then sends a raw GET for httpdl.cgi over a direct or
 * proxy-tunnelled socket and splits the response at header and boundary markers into temp files,
 * renaming each finished temp file to its prev name. System log ids are written once per run
 * through _strErrorList, and a policy-driven certificate callback decides whether TLS connections
 * are accepted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;

using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// MP4/N3Rダウンロードを行うメソッドを提供するクラスです。
    /// </summary>
    public class Mp4DownloadComponent : DownloadComponent
    {
        #region 定数

        /// <summary>
        /// システムログ「ダウンロードエラー」
        /// </summary>
        private const string SYS_LOG_DOWNLOAD_ERR = "SYS_LOG_DOWNLOAD_ERR";

        /// <summary>
        /// システムログ「非対応バージョンエラー」
        /// </summary>
        private const string SYS_LOG_DOWNLOAD_NOT_COMPATIBLE_VER_ERR = "SYS_LOG_DOWNLOAD_NOT_COMPATIBLE_VER_ERR";

        //証明書エラー
        private const string SYS_LOG_CERTIFICATE_ERR = "SYS_LOG_CERTIFICATE_ERR";
        //証明書エラー(期限切れ)
        private const string SYS_LOG_CERTIFICATE_ERR_EXPIRED_DATE = "SYS_LOG_CERTIFICATE_ERR_EXPIRED_DATE";
        //証明書エラー(名前不一致)
        private const string SYS_LOG_CERTIFICATE_ERR_NAME_MISMATCH = "SYS_LOG_CERTIFICATE_ERR_NAME_MISMATCH";
        //証明書エラー(HTTP形式エラー)
        private const string SYS_LOG_CERTIFICATE_ERR_HTTP = "SYS_LOG_CERTIFICATE_ERR_HTTP";

        /// <summary>
        /// MP4
        /// </summary>
        private const string MP4 = "MP4";
        /// <summary>
        /// MP4(映像のみ)
        /// </summary>
        private const string MP4_VIDEO_ONLY = "MP4VO";
        /// <summary>
        /// N3R
        /// </summary>
        private const string N3R = "N3";
        /// <summary>
        /// N3R(映像のみ)
        /// </summary>
        private const string N3R_VIDEO_ONLY = "N3VO";

        #endregion

        #region フィールド

        /// <summary>
        /// The response is matched against these byte patterns exactly, so the text must match what
        /// the recorder sends byte for byte. The boundary ends one file's data. The two filename
        /// keys carry the temp and prev names. Each status key includes the blank line "\r\n\r\n",
        /// so a match also means the header block is complete.
        /// </summary>
        private readonly Byte[] SEARCH_KEY_BOUNDARY = Encoding.UTF8.GetBytes("--myboundary\r\n");
        /// <summary>
        /// GetFileName takes everything between this key and the prev key as the temp name, so this
        /// key must come first in a header.
        /// </summary>
        private readonly Byte[] SEARCH_KEY_TEMP_FILE_NAME = Encoding.UTF8.GetBytes("X-Temp-FileName: filename = ");
        /// <summary>
        /// The prev name is the text between this key and the status 0 line, so this key must sit
        /// between the temp key and the status line.
        /// </summary>
        private readonly Byte[] SEARCH_KEY_PREV_FILE_NAME = Encoding.UTF8.GetBytes("X-Prev-Filename: filename = ");
        /// <summary>
        /// Status 0 is the only status that GetFileName accepts as the end of a header; the file
        /// data starts right after it.
        /// </summary>
        private readonly Byte[] SEARCH_KEY_STATUS_OK = Encoding.UTF8.GetBytes("X-RecData-Satus: 0\r\n\r\n");
        /// <summary>
        /// Status 1 makes the thread stop with DownloadStatus.Warning instead of Error.
        /// </summary>
        private readonly Byte[] SEARCH_KEY_STATUS_ERROR_1 = Encoding.UTF8.GetBytes("X-RecData-Satus: 1\r\n\r\n");
        /// <summary>
        /// Status 2 and status 3 both stop the thread with DownloadStatus.Error.
        /// </summary>
        private readonly Byte[] SEARCH_KEY_STATUS_ERROR_2 = Encoding.UTF8.GetBytes("X-RecData-Satus: 2\r\n\r\n");
        private readonly Byte[] SEARCH_KEY_STATUS_ERROR_3 = Encoding.UTF8.GetBytes("X-RecData-Satus: 3\r\n\r\n");

        /// <summary>
        /// エラーログリスト
        /// </summary>
        private List<String> _strErrorList = new List<String>();
        #endregion

        /// <summary>
        /// Mp4DownloadComponent クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="equipment"></param>
        public Mp4DownloadComponent(IEquipment equipment) : base(equipment)
        {
        }

        /// <summary>
        /// MP4/N3Rファイルのダウンロードを指示します。
        /// </summary>
        /// <param name="downloadFileNameList">ダウンロードするMP4/N3Rファイル名のリスト</param>
        /// <param name="path">ダウンロードするパス</param>
        /// <param name="viewerCheck">ビューワCopyCheck</param>
        /// <param name="sdCheck">SD-VIDEOFormatCheck</param>
        /// <param name="audioCheck">Audio Check</param>
        public override void StartDownloadFiles(Collection<String> downloadFileNameList, String path, Boolean viewerCheck, Boolean sdCheck, Boolean audioCheck)
        {
            APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadComponent.StartDownloadFiles()");

            // A null list or an empty path throws before any work is queued. An empty list is
            // accepted: the thread then only does the viewer copy and loops over nothing.
            if (downloadFileNameList == null || String.IsNullOrEmpty(path))
                throw new ArgumentNullException("StartDownloadFiles ParameterErr");

            // The filter text goes before the extension of each request name only, never the save
            // name. The thread later strips "_.._.._.." matches from the request name, so the name
            // it parses depends on that removal.
            String wFilterDateString = DownloadFiltering;
            String wDefString = String.Empty;

            // Both arrays are filled in the same loop order, so saveFileName[i] and
            // downloadFileName[i] always describe the same file when Mp4DownloadThread pairs them.
            String[] saveFileName = new String[downloadFileNameList.Count];
            String[] downloadFileName = new String[downloadFileNameList.Count];
            Int32 i = 0;
            // Only the folder of the last name handled survives the loop, and that value is passed
            // as subFolder for every event of the run.
            String wFolder = null;

            foreach (String wkString in downloadFileNameList)
            {
                String wHostName = "";
                // Three LastIndexOf calls find the third underscore from the end. For
                // "abc_1_D_0130.mp4" (D a 12-digit yyMMddHHmmss field), index is 3, so wHostName
                // is "1_D_0130.mp4" and the folder is "abc".
                int index = wkString.LastIndexOf("_");
                index = wkString.LastIndexOf("_", index - 1);
                index = wkString.LastIndexOf("_", index - 1);
                // When that underscore is not found past position 0, the whole name is used both
                // as the short name and, in folder mode, with the equipment host name as the
                // folder.
                if (index > 0)
                {
                    wHostName = wkString.Substring(index + 1);
                }
                else
                {
                    wHostName = wkString;
                }

                // Setting 0 saves every file flat under path; any other value puts each file in a
                // subfolder named from its prefix, creating the folder on demand.
                if (ConstantManager.Instance.GetAsInt("MultiDownloadFolder") == 0)
                {
                    // The name must contain a dot, because Insert with LastIndexOf returning -1
                    // throws. EndFileName is appended after the extension.
                    saveFileName[i] = path + "/" + wkString.Insert(wkString.LastIndexOf("."), wDefString) + EndFileName;
                }
                else
                {
                    if (index > 0)
                    {
                        wFolder = wkString.Substring(0, index);
                    }
                    else
                    {
                        // Without a prefix in the name, the equipment's HostName becomes the
                        // subfolder.
                        wFolder = ((IndependEquipment)_equipment).HostName;
                    }

                    if (!Directory.Exists(path + "/" + wFolder))
                    {
                        Directory.CreateDirectory(path + "/" + wFolder);
                    }

                    // In folder mode the saved file uses the short name without the prefix,
                    // because the prefix already names the folder.
                    saveFileName[i] = path + "/" + wFolder + "/" + wHostName.Insert(wHostName.LastIndexOf("."), wDefString) + EndFileName;
                }

                // The request name keeps only the camera, date and duration part plus the filter
                // text; the thread parses these fields back out of it.
                downloadFileName[i] = wHostName.Insert(wHostName.LastIndexOf("."), wFilterDateString);
                i = i + 1;
            }

            // The list is emptied per run, so each system log id can be written again once for the
            // new batch.
            _strErrorList.Clear();
            Mp4ConnectionDelegate mp4 = new Mp4ConnectionDelegate(Mp4DownloadThread);
            // BeginInvoke runs Mp4DownloadThread on a pool thread and returns at once. The handle
            // is kept in _asynResult, and progress reaches the caller only through the download
            // events.
            _asynResult = mp4.BeginInvoke(saveFileName, wFolder, downloadFileName, (briveBexComponent)_equipment, path, viewerCheck, audioCheck, null, null);
        }

        #region Private

        /// <summary>
        /// MP4/N3Rファイルをダウンロードするデリゲートマルチスレッド
        /// </summary>
        /// <param name="saveFileName"></param>
        /// <param name="folder"></param>
        /// <param name="downloadFileName"></param>
        /// <param name="equipment"></param>
        /// <param name="path">ダウンロードするパス</param>
        /// <param name="viewerCheck">ビューワCopyCheck</param>
        /// <param name="auddioCheck">Audio Check</param>
        protected delegate void Mp4ConnectionDelegate(
                String[] saveFileName,
                String folder,
                String[] downloadFileName,
                briveBexComponent equipment,
                String path,
                Boolean viewerCheck,
                Boolean auddioCheck);

        /// <summary>
        /// MP4/N3Rファイルをダウンロードするメソッド
        /// </summary>
        /// <param name="saveFileName">保存ファイル名配列</param>
        /// <param name="subFolder"></param>
        /// <param name="downloadFileName">ダウンロード指示ファイル名配列</param>
        /// <param name="equipment">対象のCamera</param>
        /// <param name="path">ダウンロードするパス</param>
        /// <param name="viewerCheck">ビューワCopyCheck</param>
        /// <param name="audioCheck">Audio Check</param>
        private void Mp4DownloadThread(string[] saveFileName, string subFolder, string[] downloadFileName, briveBexComponent equipment, string path, Boolean viewerCheck, Boolean audioCheck)
        {
            APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() START");

            // errorCode is not reset between files. The outer finally reads the value left by the
            // last attempt to decide whether tracked temp files are deleted.
            DownloadStatus errorCode = DownloadStatus.Error;
            //ダウンロード領域のファイル名
            List<string> tempFileNameLists = new List<string>();
            //n3vsetup.exeコピー結果
            ViewerCopyResult viewerResult = ViewerCopyResult.NO_ERROR;

            // The viewer copy runs before any download. Its result is reported later through
            // FtpDownloadFinalEvent after each download attempt, not here.
            if (viewerCheck == true)
            {
                try
                {
                    //国際化対応
                    string culture = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault");
                    // The drive type is read from the root of the target path; a CD-ROM target
                    // gets the full viewer tree just like the "ja" language setting.
                    DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(path));
                    if ((culture == "ja") || (driveInfo.DriveType == DriveType.CDRom))
                    {
                        // All files under the viewer directory are copied, including those in
                        // subdirectories.
                        string[] files = Directory.GetFiles(ConstantManager.GetAssemblyPath() + ViewerDir,
                                                "*",
                                                System.IO.SearchOption.AllDirectories);

                        // The bin folder under the target is created before the copy loop, so
                        // files placed under bin have a folder to land in.
                        Directory.CreateDirectory(path + "/bin");
                        foreach (string filePass in files)
                        {
                            // The part of each source path after the last occurrence of ViewerDir
                            // is appended to path, keeping the layout below the viewer directory.
                            int len = filePass.LastIndexOf(ViewerDir);
                            string fileName = filePass.Substring(len + ViewerDir.Length);
                            File.Copy(filePass, path + fileName, true);
                        }
                    }
                    else
                    {
                        // In the other case, only the single ViewerName file is copied, and the
                        // result is marked BINARY_COPY_ONLY.
                        string wCopyto = path + ViewerName;
                        File.Copy(ConstantManager.GetAssemblyPath() + ViewerName, wCopyto, true);
                        viewerResult = ViewerCopyResult.BINARY_COPY_ONLY;
                    }
                }
                catch (Exception exeCopyexcep)
                {
                    //ビューワ(n3vsetup.exe)コピーエラー                        
                    APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                        "HttpDownloadComponent.HttpDownloadThread() ★Exception n3vsetupCopyエラー：" + exeCopyexcep);
                    //コピーエラー表示
                    viewerResult = ViewerCopyResult.ERROR;
                }
            }

            try
            {
                //ダウンロードファイル群を順次ダウンロードする
                for (Int32 i = 0; i < downloadFileName.Length; i++)
                {
                    // A stop request is checked before each file. Returning here passes through
                    // the outer finally, which deletes tracked temp files because _stopFlg is set.
                    if (_stopFlg == true)
                        return;

                    // These values are reset for every file. The catch below logs them, so they
                    // show how far parsing got before a failure.
                    String tempFileName = String.Empty;
                    String preFileName = String.Empty;
                    String wfileDir = String.Empty;
                    Int32 wCam = 1;
                    String wStartDate = String.Empty;
                    String wEndDate = String.Empty;
                    String wKind = String.Empty;

                    try
                    {
                        //ダウンロードしようとしているファイル名
                        preFileName = Regex.Replace(Path.GetFileName(downloadFileName[i]), "_.._.._..", "");
                        //保存先ディレクトリ
                        wfileDir = Path.GetDirectoryName(saveFileName[i]) + @"\";
                        //保存先ファイル名
                        tempFileName = Path.GetFileNameWithoutExtension(saveFileName[i]).Replace(preFileName, "");
                        //rec日時
                        string[] wFileString = preFileName.Split('_');
                        // The 12-digit date field is expanded by inserting from the right, so
                        // earlier offsets stay valid. "20"+yyMMddHHmmss is 14 chars; the inserts
                        // at 12, 10, 8, 6 and 4 give "20yy/MM/dd HH:mm:ss". A shorter field makes
                        // Insert throw, which the catch below reports.
                        string wDateString = "20" + wFileString[1];
                        wDateString = wDateString.Insert(12, ":");
                        wDateString = wDateString.Insert(10, ":");
                        wDateString = wDateString.Insert(8, " ");
                        wDateString = wDateString.Insert(6, "/");
                        wDateString = wDateString.Insert(4, "/");

                        DateTime wDateTime;
                        //国際化対応
                        string culture = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
                        // With language setting "th" the date string is parsed with the current
                        // culture; with any other setting it is parsed with the invariant culture.
                        if (culture == "th")
                        {
                            wDateTime = DateTime.Parse(wDateString);
                        }
                        else
                        {
                            wDateTime = DateTime.Parse(wDateString, CultureInfo.InvariantCulture);
                        }

                        // The parsed local time is converted for this equipment id, and its Gmt
                        // value becomes the request start time.
                        AsDateTime WStartDate = EquipmentManager.ToAsDateTime(((IndependEquipment)_equipment).EquipmentId, wDateTime);
                        // The third field before the dot is the duration: its first two characters
                        // are minutes and the rest are seconds. "0130" gives 1 min 30 s, so
                        // ENDTIME is start plus 90 seconds.
                        string timeZone = wFileString[2].Split('.')[0];
                        int minute = int.Parse(timeZone.Remove(2));
                        int second = int.Parse(timeZone.Remove(0, 2));

                        DateTime WEndDate = WStartDate.Gmt.Add(new TimeSpan(0, minute, second));

                        // The first field is the camera number sent as CAM; a non-numeric value
                        // throws into the catch below.
                        wCam = int.Parse(wFileString[0]);

                        // Both times are sent in GMT as yyMMddHHmmss.
                        wStartDate = WStartDate.Gmt.ToString("yyMMddHHmmss");
                        wEndDate = WEndDate.ToString("yyMMddHHmmss");
                    }
                    catch (Exception e)
                    {
                        // Any failure to parse a name reports Error for that file and returns from
                        // the whole method, so the later files in the batch are not tried.
                        APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                            $"Mp4DownloadThread() Invalid date time parse：{wfileDir}, start:{wStartDate}, end:{wEndDate}, Error:{e}");
                        FtpDownloadEvent(new DownloadEventArgs(preFileName, subFolder, DownloadStatus.Error, downloadFileName.Length));
                        return;
                    }

                    // The extension test is case-sensitive. Any name not ending in ".mp4" is
                    // treated as N3R. audioCheck false switches either kind to its video-only
                    // form.
                    if (preFileName.EndsWith(".mp4"))
                    {
                        wKind = MP4;
                        if (audioCheck == false)
                        {
                            APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() Video Only.");
                            wKind = MP4_VIDEO_ONLY;
                        }
                    }
                    else
                    {
                        wKind = N3R;
                        if (audioCheck == false)
                        {
                            APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() Video Only.");
                            wKind = N3R_VIDEO_ONLY;
                        }
                    }

                    APLog.Print("briveBex", APLog.LogLevel.DEBUG, $"Mp4DownloadThread() ダウンロード開始：{wfileDir}, start:{wStartDate}, end:{wEndDate}");

                    //リトライ回数	
                    for (Int32 j = 0; j <= _ftpDownloadMaxRetryCount; j++)
                    {
                        // The retry loop runs at most _ftpDownloadMaxRetryCount + 1 times. Only a
                        // failed logon continues to the next attempt; success and any exception
                        // break out.
                        LogOnResult logOnResult = LogOnResult.Non;
                        bool overWrieResult = false;
                        String uId = string.Empty;
                        string request = string.Empty;

                        //通信setup
                        try
                        {
                            //キャンセル？
                            if (_stopFlg == true)
                                return;

                            // The UID comes back through ref. The finally releases it only when
                            // the logon succeeded and it is not empty.
                            logOnResult = RecorderLogOnCgiSender.Instance.AcquireRecorderUId(equipment.HostName, equipment.HttpPort, equipment.UserName, equipment.Password, equipment.ProxySetting, equipment.ProxyName, equipment.ProxyPort, equipment.SslFlag, ref uId);
                            if (logOnResult != LogOnResult.Success)
                            {
                                // Each logon failure maps to its own system log id.
                                // AppendSystemLog writes each id once per run, so repeated retries
                                // do not repeat the entry.
                                if (LogOnResult.CertificateError == logOnResult)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "証明書エラーログ書き込み");
                                    errorCode = DownloadStatus.Error;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR, equipment.EquipmentId, equipment.UserName);
                                }
                                else if (LogOnResult.CertificateHasExpired == logOnResult)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "証明書エラーログ書き込み(証明書期限切れエラー)");
                                    errorCode = DownloadStatus.Error;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR_EXPIRED_DATE, equipment.EquipmentId, equipment.UserName);
                                }
                                else if (LogOnResult.CertificateMismatch == logOnResult)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "証明書エラーログ書き込み(証明書アクセス先違いエラー)");
                                    errorCode = DownloadStatus.Error;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR_NAME_MISMATCH, equipment.EquipmentId, equipment.UserName);
                                }
                                else if (LogOnResult.HTTPError == logOnResult)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "証明書エラーログ書き込み(HTTPエラー)");
                                    errorCode = DownloadStatus.Error;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR_HTTP, equipment.EquipmentId, equipment.UserName);
                                }
                                else
                                {
                                    errorCode = DownloadStatus.Error;
                                    AppendSystemLog(SYS_LOG_DOWNLOAD_ERR, equipment.EquipmentId, equipment.UserName);
                                }
                                // continue still runs the finally, so each failed logon attempt
                                // raises the final and completion events with Error.
                                continue;
                            }

                            // Running is reported only after a successful logon and before the
                            // socket is opened.
                            FtpDownloadEvent(new DownloadEventArgs(preFileName, subFolder, DownloadStatus.Running, downloadFileName.Length));

                            if (wKind == MP4 || wKind == MP4_VIDEO_ONLY)
                            {
                                // The request is written as raw HTTP/1.1 text on the socket. TEMP
                                // takes a random value from CgiSender, and the Host header uses
                                // the equipment host name.
                                request = "GET /cgi-bin/httpdl.cgi?UID=" + uId +
                                                                "&STARTTIME=" + wStartDate +
                                                                "&ENDTIME=" + wEndDate +
                                                                "&KIND=" + wKind +
                                                                "&ALTER=0" +
                                                                "&TEMP=" + CgiSender.GetRandomValue +
                                                                "&CAM=" + wCam.ToString() +
                                                                "&PC=AS60 HTTP/1.1\r\nHost: " + equipment.HostName + "\r\n\r\n";
                            }
                            else if (wKind == N3R || wKind == N3R_VIDEO_ONLY)
                            {
                                // The N3R request differs from the MP4 one only by the added
                                // PRE=OFF parameter.
                                request = "GET /cgi-bin/httpdl.cgi?UID=" + uId +
                                                                "&STARTTIME=" + wStartDate +
                                                                "&ENDTIME=" + wEndDate +
                                                                "&KIND=" + wKind +
                                                                "&ALTER=0" +
                                                                "&TEMP=" + CgiSender.GetRandomValue +
                                                                "&CAM=" + wCam.ToString() +
                                                                "&PC=AS60" +
                                                                "&PRE=OFF" +
                                                                " HTTP/1.1\r\nHost: " + equipment.HostName + "\r\n\r\n";
                            }

                            Byte[] wRequestByte = Encoding.UTF8.GetBytes(request);
                            // TCPクライアント生成
                            using (TcpClient client = GetTcpClient(equipment.HostName, equipment.HttpPort, equipment.ProxySetting, equipment.ProxyName, equipment.ProxyPort))
                            {
                                // A client that is not connected ends the whole method without
                                // retrying; the finally still releases the UID and raises the
                                // events with Error.
                                if (client.Connected == false)
                                {
                                    APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() Disconnect");
                                    errorCode = DownloadStatus.Error;
                                    client.Close();
                                    return;
                                }

                                APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() Send : " + request);

                                //コマンド送信
                                Stream stream = null;

                                // Without SSL the request goes straight on the socket's
                                // NetworkStream, with 30-second timeouts when the stream supports
                                // them.
                                if (equipment.SslFlag == false)
                                {
                                    NetworkStream netstream = client.GetStream();
                                    if (netstream.CanTimeout == true)
                                    {
                                        netstream.ReadTimeout = 30000;
                                        netstream.WriteTimeout = 30000;
                                    }
                                    netstream.Write(wRequestByte, 0, wRequestByte.Length);
                                    stream = netstream;
                                }
                                else
                                {
                                    // With SSL the socket is wrapped in an SslStream that uses the
                                    // certificate callback below. AuthenticateAsClient checks
                                    // names against HostName, and a rejected certificate throws
                                    // into the catches.
                                    SslStream sslstream = new SslStream(client.GetStream(), false, new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback));
                                    sslstream.AuthenticateAsClient(equipment.HostName);
                                    if (sslstream.CanTimeout == true)
                                    {
                                        sslstream.ReadTimeout = 30000;
                                        sslstream.WriteTimeout = 30000;
                                    }
                                    sslstream.Write(wRequestByte, 0, wRequestByte.Length);
                                    stream = sslstream;
                                }

                                //ストリーム読み出し
                                List<Byte> wByteList = new List<Byte>();
                                // Per connection, currentFileName is the temp file being written,
                                // the two buffers hold names from the last header, and
                                // wDataTransfer is true between a header and the next boundary.
                                string currentFileName = String.Empty;
                                string tmpFileNamwBufe = String.Empty;
                                string prevFileNameBufe = String.Empty;
                                bool wDataTransfer = false;
                                Int32 wEndIndex = 0;
                                // wDate times the status request that is sent every 10 seconds
                                // during the read loop.
                                DateTime wDate = DateTime.Now;

                                // The 1 MB buffer is reused for each Read; only the first wLength
                                // bytes of each read are copied out.
                                Byte[] _buffer = new Byte[1024 * 1024];  //1MB

                                // レスポンス読み込みループ
                                while (true)
                                {
                                    // Stopping leaves the loop and is then recorded as Success,
                                    // but the next file check returns and the outer finally
                                    // deletes the tracked files.
                                    if (_stopFlg == true)
                                        break;

                                    Int32 wLength;
                                    try
                                    {
                                        //受け取ったデータのサイズを取得する
                                        wLength = stream.Read(_buffer, 0, _buffer.Length);
                                    }
                                    catch
                                    {
                                        // Any read failure, including a timeout, is rethrown as a
                                        // plain Exception, so it ends as Error rather than
                                        // NetworkErr.
                                        throw new Exception("stream.Read Error");
                                    }

                                    //ブラウザ側からの切断要求、通信エラー
                                    if (wLength == 0)
                                    {
                                        //最終Read
                                        APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() No data");

                                        // At end of stream, a header may still sit in the buffer.
                                        // With none there, an N3R response that contains a
                                        // boundary counts as a normal end; any other N3R response
                                        // is logged as an incompatible version.
                                        if (GetFileName(wByteList, ref tmpFileNamwBufe, ref prevFileNameBufe) == false)
                                        {
                                            //ヘッダ読込
                                            if ((wKind == N3R) || (wKind == N3R_VIDEO_ONLY))
                                            {
                                                if (Encoding.UTF8.GetString(wByteList.ToArray()).Contains("--myboundary") == true)
                                                {
                                                    break;
                                                }

                                                //非対応ファームウェアを接続 n2r非対応ファームウェアを接続
                                                APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                                                        "Mp4DownloadComponent.HttpDownloadThread() Header area No data error. IP=" + equipment.HostName);
                                                // This return ends the whole batch; the finally
                                                // reports Error for the current file.
                                                AppendSystemLog(SYS_LOG_DOWNLOAD_NOT_COMPATIBLE_VER_ERR, equipment.EquipmentId, equipment.UserName);
                                                errorCode = DownloadStatus.Error;
                                                stream.Close();
                                                client.Close();
                                                return;
                                            }
                                            else
                                            {
                                                // For MP4 kinds, an end of stream without a new
                                                // header simply finishes the file.
                                                break;
                                            }
                                        }

                                        // When a trailing header names a prev file, the finished
                                        // temp file is renamed to tempFileName plus that name,
                                        // replacing any file already there.
                                        if (!string.IsNullOrEmpty(currentFileName) &&
                                            File.Exists(wfileDir + currentFileName) == true)
                                        {
                                            if (File.Exists(wfileDir + tempFileName + prevFileNameBufe) == true)
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                                                    "Mp4DownloadComponent.HttpDownloadThread() Prev file" + prevFileNameBufe + " was been same file name in " + wfileDir + ".");
                                                // Replacing an existing file later changes the
                                                // result from Success to FileAlreadyExistsPlace.
                                                overWrieResult = true;
                                                File.Delete(wfileDir + tempFileName + prevFileNameBufe);
                                            }

                                            File.Move(wfileDir + currentFileName, wfileDir + tempFileName + prevFileNameBufe);
                                        }

                                        // Both the new temp name and the prev name are tracked, so
                                        // they can be deleted on error and listed in the
                                        // completion event.
                                        currentFileName = tmpFileNamwBufe;

                                        if (!string.IsNullOrEmpty(currentFileName))
                                        {
                                            tempFileNameLists.Add(wfileDir + currentFileName);
                                        }

                                        if (string.IsNullOrEmpty(prevFileNameBufe))
                                        {
                                            break;
                                        }

                                        tempFileNameLists.Add(wfileDir + tempFileName + prevFileNameBufe);
                                        break;
                                    }

                                    // wEndIndex is the buffer size before this read. With no
                                    // boundary found, only those older bytes are written, so a
                                    // boundary split across two reads is still found in the next
                                    // round.
                                    wEndIndex = wByteList.Count;

                                    // Only the bytes actually read are appended, because the
                                    // buffer still holds older data past wLength.
                                    List<Byte> wBufList = new List<Byte>(_buffer).GetRange(0, wLength);

                                    //リストにバイト配列を追加
                                    wByteList.AddRange(wBufList);

                                    //バウンダリーをまだみつけていない場合
                                    if (wDataTransfer == false)
                                    {
                                        // GetFileName removes the header through the status 0 line
                                        // when it succeeds, leaving the buffer at the start of
                                        // file data.
                                        if (GetFileName(wByteList, ref tmpFileNamwBufe, ref prevFileNameBufe) == false)
                                        {
                                            // Error statuses are only checked while no complete
                                            // header has been found.
                                            if (IndexOf(wByteList.ToArray(), SEARCH_KEY_STATUS_ERROR_1) != -1)
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                                                    "Mp4DownloadComponent.HttpDownloadThread() No data");
                                                errorCode = DownloadStatus.Warning;

                                                stream.Close();
                                                client.Close();

                                                return;
                                            }
                                            else if ((IndexOf(wByteList.ToArray(), SEARCH_KEY_STATUS_ERROR_2) != -1) ||
                                                     (IndexOf(wByteList.ToArray(), SEARCH_KEY_STATUS_ERROR_3) != -1))
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                                                    "Mp4DownloadComponent.HttpDownloadThread() JPEG or Exec Over");
                                                errorCode = DownloadStatus.Error;

                                                stream.Close();
                                                client.Close();

                                                return;
                                            }

                                            //ヘッダファイル名がみつからない場合

                                            //作業エリアのオーバーフロー対策
                                            if (wByteList.Count <= (1024 * 1024 * 10))//10MB
                                                continue;

                                            //ヘッダ領域が10MBオーバーでファイル名がみつからなかった場合→エラー
                                            APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                                                "Mp4DownloadComponent.HttpDownloadThread() Header area 10MB over error.");
                                            // Without a complete header, bytes keep piling up to
                                            // 10 MB (10,485,760 bytes); past that, the download
                                            // fails with Error.
                                            errorCode = DownloadStatus.Error;

                                            stream.Close();
                                            client.Close();

                                            return;
                                        }

                                        //前のtempファイルがあれば、
                                        //prevファイル名にリネームする
                                        if (!string.IsNullOrEmpty(currentFileName) &&
                                            File.Exists(wfileDir + currentFileName) == true)
                                        {
                                            // The same rename as at end of stream: the finished
                                            // temp file takes its prev name, replacing any file
                                            // with that name.
                                            if (File.Exists(wfileDir + tempFileName + prevFileNameBufe) == true)
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                                                    "Mp4DownloadComponent.HttpDownloadThread() Prev file" + prevFileNameBufe + " was been same file name in " + wfileDir + ".");
                                                overWrieResult = true;
                                                File.Delete(wfileDir + tempFileName + prevFileNameBufe);
                                            }
                                            File.Move(wfileDir + currentFileName, wfileDir + tempFileName + prevFileNameBufe);
                                        }

                                        // An existing file with the new temp name is deleted
                                        // first. Data is appended with FileMode.Append, so old
                                        // content would otherwise stay at its start.
                                        if (!string.IsNullOrEmpty(tmpFileNamwBufe) &&
                                            File.Exists(wfileDir + tmpFileNamwBufe) == true)
                                        {
                                            APLog.Print("briveBex", APLog.LogLevel.DEBUG,
                                                "Mp4DownloadComponent.HttpDownloadThread() Temp file" + tmpFileNamwBufe + " was been same file name in " + wfileDir + ".");
                                            overWrieResult = true;
                                            File.Delete(wfileDir + tmpFileNamwBufe);
                                        }

                                        // From here on the new temp file is the one to be renamed
                                        // when the next header or the end of stream arrives.
                                        currentFileName = tmpFileNamwBufe;

                                        if (!string.IsNullOrEmpty(currentFileName))
                                        {
                                            tempFileNameLists.Add(wfileDir + currentFileName);
                                        }

                                        if (!string.IsNullOrEmpty(prevFileNameBufe))
                                        {
                                            tempFileNameLists.Add(wfileDir + tempFileName + prevFileNameBufe);
                                        }

                                        APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadComponent.HttpDownloadThread() Data start");
                                        // The next reads write data instead of looking for a
                                        // header.
                                        wDataTransfer = true;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(tmpFileNamwBufe))
                                        {
                                            // The boundary is searched in the whole buffer,
                                            // including the newest chunk, so its exact position
                                            // can be used as the write limit.
                                            int next = IndexOf(wByteList.ToArray(), SEARCH_KEY_BOUNDARY);

                                            if (next != -1)
                                            {
                                                //バウンダリがみつかったindex
                                                wEndIndex = next;

                                                // Bytes from the boundary onward stay buffered. With
                                                // wDataTransfer false, the next read parses the
                                                // following header, and GetFileName drops the
                                                // boundary together with the header.
                                                wDataTransfer = false;

                                                APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadComponent.HttpDownloadThread() Data end");
                                            }

                                            //File書き込み
                                            //Byteの配列に変換し、そのサイズ
                                            using (FileStream wStream = new FileStream(wfileDir + tmpFileNamwBufe, FileMode.Append, FileAccess.Write))
                                            {
                                                Byte[] wByteArray = wByteList.ToArray();

                                                // Exactly wEndIndex bytes are written, then removed
                                                // from the front of the buffer, so no byte is
                                                // written twice.
                                                wStream.Write(wByteArray, 0, wEndIndex);

                                                wByteList.RemoveRange(0, wEndIndex);
                                            }
                                        }
                                        else
                                        {
                                            //ここにくる場合は、ありえないのでログを殘す方向で
                                            APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadComponent.HttpDownloadThread() No File Name : Data List = " + Encoding.UTF8.GetString(wByteList.ToArray()));
                                        }
                                    }

                                    //CGI送信チェック
                                    //定時間で送信
                                    if ((DateTime.Now - wDate) > new TimeSpan(0, 0, 10))
                                    {
                                        // Every 10 seconds a status request with the same UID is
                                        // sent over a separate HttpConnection while the stream
                                        // stays open.
                                        HttpConnection connection = new HttpConnection(equipment.HostName, equipment.HttpPort, equipment.ProxyName, equipment.ProxyPort, equipment.ProxySetting, equipment.SslFlag, true);
                                        // ステータスコマンド送信
                                        StatusCgiSender.SendStatusCgi(uId, connection, _equipment.EquipmentType.CatalogName);

                                        wDate = DateTime.Now;
                                    }
                                }

                                //ソケットクローズ
                                stream.Close();
                                client.Close();
                            }

                            //ダウンロード完了
                            errorCode = DownloadStatus.Success;

                            // A replaced file is the only case in which a completed download does
                            // not report Success.
                            if (overWrieResult == true)
                            {
                                errorCode = DownloadStatus.FileAlreadyExistsPlace;
                            }

                            // A completed download ends the retry loop.
                            break;//リトライ終了
                        }
                        catch (System.IO.IOException e)
                        {
                            // An IOException sets NetworkErr and does not retry.
                            APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() ★IOException ダウンロードエラー：" + e);

                            //ダウンロードエラー
                            errorCode = DownloadStatus.NetworkErr;
                            break;
                        }
                        catch (Exception e)
                        {
                            // Any other exception sets Error and also stops retrying this file.
                            APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() ★Exception ダウンロードエラー：" + e);

                            //ダウンロードエラー
                            errorCode = DownloadStatus.Error;
                            break;
                        }
                        finally
                        {
                            // The UID is released after every attempt that got one, whatever the
                            // outcome.
                            if (logOnResult == LogOnResult.Success && !string.IsNullOrEmpty(uId))
                            {
                                RecorderLogOnCgiSender.Instance.ReleaseRecorderUId(((IndependEquipment)_equipment).HostName, ((IndependEquipment)_equipment).HttpPort, ((IndependEquipment)_equipment).ProxySetting, ((IndependEquipment)_equipment).ProxyName, ((IndependEquipment)_equipment).ProxyPort, ((IndependEquipment)_equipment).SslFlag, uId);
                            }

                            // The viewer result is reported after every attempt unless a stop was
                            // requested.
                            if (!_stopFlg)
                            {
                                //ビューワコピー結果イベントを発生させる
                                FtpDownloadFinalEvent(new DownloadFinalEventArgs(viewerResult));
                            }

                            // The completion event lists only .MP4, .N3R and .N3A names, compared
                            // in upper case. Names still tracked from earlier files are included
                            // when the list was not cleared.
                            var copyToFiles = tempFileNameLists.Where(data => Path.GetExtension(data).ToUpper() == ".MP4" || Path.GetExtension(data).ToUpper() == ".N3R" || Path.GetExtension(data).ToUpper() == ".N3A").Select(data => Path.GetFileName(data)).ToList();

                            //ダウンロード完了イベント
                            FtpDownloadEvent(new DownloadEventArgs(preFileName, subFolder, errorCode, downloadFileName.Length, copyToFiles));
                        }
                    }
                    // After a file that did not end in Error or NetworkErr, its names are dropped
                    // from tracking, so the cleanup below keeps them and later events do not list
                    // them again.
                    if (errorCode != DownloadStatus.Error && errorCode != DownloadStatus.NetworkErr)
                    {
                        tempFileNameLists.Clear();
                    }
                    APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread ダウンロード終了：" + preFileName);
                }

                return;
            }
            catch (Exception ex)
            {
                //例外発生処理
                ExceptionManager.Instance.ThrowException(ex);
                return;
            }
            finally
            {
                //エラーが発生した時に一時ファイルを削除する
                if (_stopFlg == true || (errorCode == (DownloadStatus.Error)) || (errorCode == (DownloadStatus.NetworkErr)))
                {
                    // On stop, or when the last errorCode is Error or NetworkErr, every file still
                    // tracked is deleted if it exists.
                    foreach (string tempName in tempFileNameLists)
                    {
                        if (!string.IsNullOrEmpty(tempName) && File.Exists(tempName) == true)
                        {
                            File.Delete(tempName);
                        }
                    }
                }
                APLog.Print("briveBex", APLog.LogLevel.DEBUG, "Mp4DownloadThread() END");
            }
        }


        /// <summary>
        /// SSLサーバー証明書の検証のコールバック
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            //設定された証明書ポリシーで検証する
            return OnRemoteCertificateValidationCallback2(sender, certificate, chain, sslPolicyErrors);
        }

        /// <summary>
        /// 同一エラー防止処理
        /// </summary>
        /// <param name="log_info"></param>
        /// <param name="EquipmentId"></param>
        /// <param name="UserName"></param>
        private void AppendSystemLog(String log_info, Int32 EquipmentId, String UserName)
        {
            // An empty or null id writes nothing and is not recorded.
            if (!String.IsNullOrEmpty(log_info))
            {
                Boolean overWriteFlag = false;

                // The search looks only at the id; the same id for a different equipment or user
                // is still treated as written.
                for (Int32 index = 0; index < _strErrorList.Count; index++)
                {
                    if (log_info == _strErrorList[index])
                    {
                        overWriteFlag = true;
                        break;
                    }
                }

                if (overWriteFlag == false)
                {
                    // Without a user name the entry is only written to the debug log, yet the id
                    // is still recorded, so it is not tried again this run.
                    if (UserName != null && UserName != "")
                    {
                        ASDBRemoteObjectWrapper.AddSystemErrorLogExt(log_info, EquipmentId, 0, UserName);
                    }
                    else
                    {
                        //UserName未設定によるエラーをログ出力
                        APLog.Print("briveBex", APLog.LogLevel.INFO, $"システムログ 出力エラー logId = {log_info}");
                    }
                    _strErrorList.Add(log_info);
                }
            }
        }

        /// <summary>
        /// Looks for the temp key, the prev key and the status 0 line anywhere in the buffer and
        /// returns false, leaving the buffer unchanged, unless all three are found. The names are
        /// the text between the keys, with quotes and CRLF removed, "_.._.._.." matches removed,
        /// and any directory part dropped by Path.GetFileName. The search starts at index 0, so
        /// with two headers buffered the first one wins. The keys must appear in order, or the
        /// computed lengths go negative.
        /// </summary>
        private bool GetFileName(List<Byte> byteList, ref String tempFileName, ref String prevFileName)
        {
            Int32 iTempFileName = IndexOf(byteList.ToArray(), SEARCH_KEY_TEMP_FILE_NAME);
            Int32 iPrevFileName = IndexOf(byteList.ToArray(), SEARCH_KEY_PREV_FILE_NAME);
            Int32 iStatusOk = IndexOf(byteList.ToArray(), SEARCH_KEY_STATUS_OK);

            if (iTempFileName == -1 || iPrevFileName == -1 || iStatusOk == -1)
            {
                return false;
            }

            Byte[] filebuf = null;

            //tempファイル名の取得
            filebuf = GetBytesRange(byteList.ToArray(), iTempFileName + SEARCH_KEY_TEMP_FILE_NAME.Length, iPrevFileName - (iTempFileName + SEARCH_KEY_TEMP_FILE_NAME.Length));
            tempFileName = Path.GetFileName(Regex.Replace(Encoding.UTF8.GetString(filebuf).Replace("\"", "").Replace("\r\n", ""), "_.._.._..", ""));

            //prefファイル名の取得
            filebuf = GetBytesRange(byteList.ToArray(), iPrevFileName + SEARCH_KEY_PREV_FILE_NAME.Length, iStatusOk - (iPrevFileName + SEARCH_KEY_PREV_FILE_NAME.Length));
            prevFileName = Path.GetFileName(Regex.Replace(Encoding.UTF8.GetString(filebuf).Replace("\"", "").Replace("\r\n", ""), "_.._.._..", ""));

            //list整理
            Int32 pos = iStatusOk + SEARCH_KEY_STATUS_OK.Length;
            // Everything up to the end of the status line is removed, so the buffer then starts
            // with file data.
            byteList.RemoveRange(0, pos);

            return true;
        }

        /// <summary>
        /// Without a proxy, the TcpClient constructor connects directly and sets 35-second socket
        /// timeouts. With a proxy, an HTTP CONNECT request is sent through a WebProxy, and the
        /// socket behind the response stream is reached through the non-public Connection,
        /// NetworkStream and Socket properties. That socket, already tunnelled to the target, is
        /// wrapped in a new TcpClient.
        /// </summary>
        private TcpClient GetTcpClient(string targetHost, int targetPort, bool isProxy, string httpProxyHost, int httpProxyPort)
        {
            // 非プロキシ
            if (isProxy == false)
            {
                return new TcpClient(targetHost, targetPort)
                {
                    ReceiveTimeout = 35000,
                    SendTimeout = 35000
                };
            }

            // プロキシ
            var proxyUri = new UriBuilder { Scheme = Uri.UriSchemeHttp, Host = httpProxyHost, Port = httpProxyPort }.Uri;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + targetHost + ":" + targetPort);
            // With SslFlag the target URI uses https; the same certificate policy callback is
            // attached to this request.
            if (((IndependEquipment)_equipment).SslFlag == true)
            {
                request = (HttpWebRequest)WebRequest.Create("https://" + targetHost + ":" + targetPort);
            }
            WebProxy proxy = new WebProxy(proxyUri);
            request.Proxy = proxy;
            request.Method = "CONNECT";
            request.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback2);

            // SecurityProtocol is a process-wide static, so this setting applies to every later
            // request in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

            // GetResponse sends the CONNECT. A failure there throws a WebException, which the
            // caller handles as Error, not NetworkErr.
            Stream dataStream = request.GetResponse().GetResponseStream();
            object connection = dataStream.GetType().GetProperty("Connection",
                                                                 BindingFlags.NonPublic |
                                                                 BindingFlags.Instance).GetValue(dataStream, null);
            object networkStream = connection.GetType().GetProperty("NetworkStream",
                                                                    BindingFlags.NonPublic |
                                                                    BindingFlags.Instance).GetValue(connection, null);
            var socket = (Socket)networkStream.GetType().GetProperty("Socket",
                                                       BindingFlags.NonPublic |
                                                       BindingFlags.Instance).GetValue(networkStream, null);
            // The returned client owns the tunnelled socket, so disposing it in the caller closes
            // the tunnel.
            return new TcpClient
            {
                Client = socket,
                ReceiveTimeout = 35000,
                SendTimeout = 35000
            };
        }

        /// <summary>
        /// Returns true to accept the certificate. Bit 1 of SslPlocyMode turns on all checks, and
        /// without it every certificate is accepted. Bit 2 makes expiry fatal, bit 4 turns on the
        /// host name check, and bit 8 skips that check for IPv4 hosts. With mode 1, an expired
        /// certificate with no other chain problem is accepted; with mode 3 it is rejected.
        /// </summary>
        private bool OnRemoteCertificateValidationCallback2(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sender == null || certificate == null || chain == null)
            {
                APLog.Print("briveBex", APLog.LogLevel.DEBUG, "OnRemoteCertificateValidationCallback　nullの為証明書チェック設定に従い結果を返す");
                // With a null sender, certificate or chain, the result follows bit 1 alone:
                // rejected when checking is on, accepted when it is off.
                return (CgiSender.Instance.SslPlocyMode & 1) != 1;
            }

            bool ret = true;

            // 証明書チェックありの場合
            if ((CgiSender.Instance.SslPlocyMode & 1) == 1)
            {
                // 証明書チェーンエラーの確認
                if (ret == true && (sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors)
                {
                    bool isCertExpired = false;
                    bool others = false;

                    // Chain statuses are read only when the chain has elements. An empty chain
                    // leaves both flags false, so chain errors alone do not reject it.
                    if (chain.ChainElements.Count > 0)
                    {
                        foreach (X509ChainStatus xcs in chain.ChainStatus)
                        {
                            if (xcs.Status == X509ChainStatusFlags.NotTimeValid)
                            {
                                isCertExpired = true;
                            }
                            else
                            {
                                others = true;
                            }
                        }
                    }

                    // Any chain status other than NotTimeValid rejects the certificate, whatever
                    // the other bits are.
                    if (others == true)
                    {
                        // 有効期限切れ以外のエラー
                        ret = false;
                    }
                    else if (isCertExpired == true && (CgiSender.Instance.SslPlocyMode & 2) == 2)
                    {
                        // 有効期限切れ
                        ret = false;
                    }
                }

                // A missing server certificate is always rejected when checking is on.
                if (ret == true && (sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable)
                {
                    ret = false;
                }

                // The date check in validationServerCertificate only rejects when bit 2 is set.
                if (ret == true && !validationServerCertificate(certificate, chain) && (CgiSender.Instance.SslPlocyMode & 2) == 2)
                {
                    //有効期限の検証
                    ret = false;
                }

                // サーバ証明書のホスト名チェック
                if (ret == true && (CgiSender.Instance.SslPlocyMode & 4) == 4)
                {
                    bool isIPAddressCHK = false;

                    if ((CgiSender.Instance.SslPlocyMode & 8) == 8)
                    {
                        // On the proxy path the sender is the HttpWebRequest, whose address gives
                        // the host; for an SslStream the equipment host name is used.
                        HttpWebRequest webRequest = sender as HttpWebRequest;
                        string host = (webRequest != null) ? webRequest.Address.Host : ((IndependEquipment)_equipment).HostName;
                        // Only IPv4 hosts skip the name check; IPv6 addresses and DNS names are
                        // still checked.
                        isIPAddressCHK = Uri.CheckHostName(host) != UriHostNameType.IPv4;
                    }
                    else
                    {
                        isIPAddressCHK = true;
                    }

                    if (isIPAddressCHK == true && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch))
                    {
                        ret = false;
                    }
                }
            }

            return ret;

        }

        /// <summary>
        /// 証明書の検証の実装
        ///
        /// 有効期限を確認
        /// </summary>
        private bool validationServerCertificate(X509Certificate certificate, X509Chain chain)
        {
            // Null inputs pass this check.
            if (certificate == null || chain == null)
            {
                APLog.Print("briveBex", APLog.LogLevel.DEBUG, "validationServerCertificate　nullの為trueを返す");
                return true;
            }

            bool ret = true;

            //日付チェック
            DateTime effectiveDate;
            DateTime expirationDate;
            // Both dates are compared against the chain policy's verification time.
            DateTime vtime = chain.ChainPolicy.VerificationTime;

            // The date strings are parsed with the current culture. A failed parse sets ret false
            // and leaves the date at DateTime.MinValue.
            if (DateTime.TryParse(certificate.GetEffectiveDateString(), out effectiveDate) == false)
            {
                ret = false;
            }

            if (DateTime.TryParse(certificate.GetExpirationDateString(), out expirationDate) == false)
            {
                ret = false;
            }

            // A verification time before the effective date or after the expiration date fails the
            // check.
            if (vtime < effectiveDate || vtime > expirationDate)
            {
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// 文字列または配列内でパターンに一致する部分の
        /// 位置 (0 から始まるインデックス) を報告します。
        /// </summary>
        /// <typeparam name="T">比較配列データ型</typeparam>
        /// <param name="source">比較対象配列</param>
        /// <param name="pattern">比較対象パターン配列</param>
        /// <returns>比較結果配列位置（0から始まるインデックス）</returns>
        private Int32 IndexOf<T>(T[] source, T[] pattern)
        {
            // A new shift table is built for each call. The search always starts at index 0 and
            // returns the first match, or -1.
            Dictionary<T, Int32> table = MakeTable<T>(pattern);

            return QuickSearch<T>(table, source, pattern, 0);
        }

        /// <summary>
        /// シフトテーブルを作成する
        /// </summary>
        /// <typeparam name="T">配列データ型</typeparam>
        /// <param name="pattern">パターン配列</param>
        /// <returns>作成したテーブル</returns>
        private Dictionary<T, Int32> MakeTable<T>(T[] pattern)
        {
            // Each pattern element maps to the distance from its position to one past the pattern
            // end.
            Dictionary<T, Int32> result = new Dictionary<T, Int32>(pattern.Length);

            for (Int32 i = 0; i < pattern.Length; i++)
            {
                // A later occurrence overwrites an earlier one, so the last one wins and gives the
                // smallest shift. In "--myboundary\r\n" (14 bytes), '-' maps to 13 and '\n' to 1.
                result[pattern[i]] = pattern.Length - i;
            }

            return result;
        }

        /// <summary>
        /// パターンの一致位置を検索する
        /// </summary>
        /// <typeparam name="T">配列データ型</typeparam>
        /// <param name="table">シフトテーブル</param>
        /// <param name="source">比較対象配列</param>
        /// <param name="pattern">比較対象パターン配列</param>
        /// <param name="offset">検索開始位置</param>
        /// <returns>一致位置（見つからない場合は-1）</returns>
        private Int32 QuickSearch<T>(Dictionary<T, Int32> table, T[] source, T[] pattern, Int32 offset)
        {
            // EqualityComparer<T>.Default compares elements by value, so byte patterns match by
            // content.
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;

            Int32 sourceLength = source.Length;
            Int32 patternLength = pattern.Length;

            // After each window compare, the shift is taken from the element just past the window,
            // source[skip + patternLength]. A source shorter than the pattern skips the loop and
            // returns -1.
            for (Int32 skip = offset; skip <= sourceLength - patternLength; skip += Shift(table, patternLength, source[skip + patternLength]))
            {
                Int32 j = 0;

                for (; j < patternLength; j++)
                {
                    if (!comparer.Equals(source[skip + j], pattern[j]))
                        break;
                }

                if (j == patternLength)
                    return skip;
                // At the last window the element past it would be out of range, so the loop stops
                // before computing the shift.
                if (skip == sourceLength - patternLength)
                    break;
            }

            return -1;
        }

        /// <summary>
        /// シフト量を返す
        /// </summary>
        /// <param name="table">シフトテーブル</param>
        /// <param name="patternLength">パターン長</param>
        /// <param name="next">次の要素</param>
        /// <returns>シフト量</returns>
        private Int32 Shift<T>(Dictionary<T, Int32> table, Int32 patternLength, T next)
        {
            Int32 shiftSize;
            if (!table.TryGetValue(next, out shiftSize))
            {
                // An element absent from the pattern cannot be part of any match, so the window
                // jumps fully past it.
                return patternLength + 1;
            }
            else
            {
                return shiftSize;
            }
        }

        /// <summary>
        /// バイト配列から配列を取得する
        /// </summary>
        /// <param name="bytes">抽出するバイト配列</param>
        /// <param name="startindex">返却文字列開始位置</param>
        /// <param name="length">返却文字列までの増分値</param>
        /// <returns>抽出したバイト配列</returns>
        private Byte[] GetBytesRange(Byte[] bytes, Int32 startindex, Int32 length)
        {
            // length must be non-negative and startindex + length must stay within bytes.
            // GetFileName computes both from key positions found by IndexOf.
            Byte[] result = new Byte[length];

            for (Int32 i = 0; i < length; i++)
            {
                result[i] = bytes[startindex + i];
            }

            return result;
        }

        #endregion
    }
}
