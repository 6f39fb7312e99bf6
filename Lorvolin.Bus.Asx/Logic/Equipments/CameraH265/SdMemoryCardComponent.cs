/*
 * Reads the camera's SD card alarm or local log over FTP and parses each comma-separated line into
 * a display record. It also checks a local folder before files are written there. The component
 * keeps only the camera it was constructed with and reads that camera's host, FTP port, user name
 * and password on every call. The recording-related CGI members all throw NotSupportedException,
 * so SD recording UID, setting, summary and search requests cannot be served by this class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.CameraH265
{
    /// <summary>
    /// カメラのSDメモリカード操作コマンド("SDMemoryCardOperation")
    /// </summary>
    /// <remarks>
    /// ログ一覧はカメラのFTPから取得する: /mnt/sd/log/alarm.log(アラームログ)、/mnt/sd/log/local.log(ローカルログ)。
    /// 1行1件、カンマ区切り: ファイルパス,アラーム日時,録画開始日時,録画終了日時,アラーム種別,録画時間,イベント種別,ユーザー定義イベント名,SDデバイス
    /// (ログの場所と書式はリポジトリに無いため、この形式を使う)。
    /// SD録画のCGI操作(UID、設定値、録画期間、検索)のCGIはリポジトリに無いため、このコマンドは提供しない。
    /// </remarks>
    public class SdMemoryCardComponent : ICameraFtpDownload, ICommand
    {
        /// <summary>ログファイルのパス(ログ種別順)</summary>
        private static readonly string[] LOG_FILES = { "/mnt/sd/log/alarm.log", "/mnt/sd/log/local.log" };

        /// <summary>
        /// Source of the connection settings for every FTP request. It is set once in the
        /// constructor, and its host and credentials are read at call time.
        /// </summary>
        private readonly CameraH265Component _camera;

        public SdMemoryCardComponent(CameraH265Component camera)
        {
            _camera = camera;
        }

        /// <summary>
        /// Entries are appended to the caller's list rather than replacing it, so a reused list
        /// keeps earlier results, and lines parsed before a failure stay in the list. Returns 0 on
        /// success and -1 on a WebException or FormatException.
        /// </summary>
        public int GetLogFileList(int logType, ref List<FoFtpFileListInfoDisp> fileList)
        {
            string uri = "ftp://" + _camera.HostName + ":" + _camera.FtpPort + "/%2f" + LOG_FILES[logType].Substring(1);
            APLog.Print(CameraH265Component.LOG_NAME, APLog.LogLevel.INFORM, "SdMemoryCardComponent.GetLogFileList() " + uri);
            try
            {
                FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(new Uri(uri));
                ftpReq.Credentials = new NetworkCredential(_camera.UserName, SecureStringConverter.Decode(_camera.Password));
                ftpReq.Method = WebRequestMethods.Ftp.DownloadFile;
                // KeepAlive false closes the control connection after this single download, and
                // passive mode has the client open the data connection.
                ftpReq.KeepAlive = false;
                ftpReq.UseBinary = true;
                ftpReq.UsePassive = true;
                using (FtpWebResponse response = (FtpWebResponse)ftpReq.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] item = line.Split(',');
                        // Lines with fewer than nine fields are skipped without notice; this
                        // includes empty lines, which split into one field. Fields after the ninth
                        // are ignored.
                        if (item.Length < 9)
                        {
                            continue;
                        }
                        // Columns map by position. Only the event type and SD device columns are
                        // parsed as integers, and a non-numeric value in either one throws
                        // FormatException, which ends the whole read with -1.
                        fileList.Add(new FoFtpFileListInfoDisp
                        {
                            cFilePath = item[0],
                            cAlarmDate = item[1],
                            cCreateTD = item[2],
                            cLastWriteTD = item[3],
                            cSendCGIAlarmtype = item[4],
                            cRecTime = item[5],
                            lEventType = int.Parse(item[6]),
                            ivmdUserDeined = item[7],
                            sdDevice = int.Parse(item[8]),
                        });
                    }
                }
                return 0;
            }
            catch (Exception ex) when (ex is WebException || ex is FormatException)
            {
                APLog.Print(CameraH265Component.LOG_NAME, APLog.LogLevel.INFORM, "SdMemoryCardComponent.GetLogFileList() ex=" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Returns -1 when the folder has the read-only attribute, 1 as soon as any listed name
        /// already exists in it, and 0 otherwise, including for an empty list. The attribute is
        /// checked first, so a read-only folder reports -1 even when some of the files exist.
        /// </summary>
        public int CheckFileNameINFolder(Collection<string> fileNameList, string path)
        {
            if ((new DirectoryInfo(path).Attributes & FileAttributes.ReadOnly) != 0)
            {
                return -1;
            }
            foreach (string fileName in fileNameList)
            {
                if (File.Exists(Path.Combine(path, fileName)))
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// This member and the CGI members after it always throw NotSupportedException with the
        /// same message. None of them assigns its out or ref arguments before throwing.
        /// </summary>
        public bool setCameraUID(Mutex mutex, SharedMemoryName memName, ref bool workingFile, out int errCode)
        {
            throw new NotSupportedException("SDMemoryCardCgiOperation");
        }

        public bool getCameraUIDHealthCheck(Mutex mutex, SharedMemoryName memName, bool end, out int errCode)
        {
            throw new NotSupportedException("SDMemoryCardCgiOperation");
        }

        public HttpStatusCode GetSetData(ref Dictionary<string, string> setData, out int errCode)
        {
            throw new NotSupportedException("SDMemoryCardCgiOperation");
        }

        public bool getRecordingSummary(ref GetRecordingSummaryInfoCommon info, bool stream2)
        {
            throw new NotSupportedException("SDMemoryCardCgiOperation");
        }

        public void getSDRecordingSearchResult(string type, string from, string fromDate, string to, string toDate, string page,
            string channel, string device, Mutex mutex, SharedMemoryName memName, int cameraCh, ref GetRecSeqSearchResultsInfoCommon info)
        {
            throw new NotSupportedException("SDMemoryCardCgiOperation");
        }
    }
}
