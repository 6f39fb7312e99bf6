/*
 * Downloads recorded video from a VI recorder through LibVIAPILight, one fixed-length time segment
 * per file. Callers first build segment file names with GetDownloadFileNames or
 * GetDownloadInfoFileNames and can check the target folder with CheckFileNameINFolder. They then
 * pass the names to StartDownloadFiles, which turns each name into a channel/time key and starts a
 * worker thread. The worker opens the API and converts each key back into a camera AllocID and a
 * UTC start/end range. It starts the download and polls a flag that the API's status event clears.
 * Progress and completion are raised through a hidden control, so subscribers run on the thread
 * that created the component, and a stop flag ends the loop between or during files.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using static Lorvolin.Bus.Asx.Logic.Equipments.VI.FTPCommunicationComponent;

namespace Lorvolin.Bus.Asx.Logic.Equipments.VI
{
    /// <summary>
    /// Holds one job at a time: StartDownloadFiles writes the name arrays, path and flags that
    /// DownloadThread reads on each iteration, so a second start while a worker runs replaces them
    /// under that worker.
    /// </summary>
    public class DownloadComponent : IFtpDownload, Lorvolin.Bus.Asx.FW.Common.ICommand, IDisposable
    {
        #region メンバ変数

        /// <summary>
        /// 非同期処理結果の格納先
        /// 全データ完了を確認するためのHandlerを内包している
        /// </summary>
        private IAsyncResult _asynResult;

        /// <summary>
        /// FTP通信で使用する機器情報
        /// </summary>
        private VIComponent _equipment;

        /// <summary>
        /// 処理中断処理用のフラグ
        /// (ダウンロード画面のキャンセルボタンが押下された場合に処理を中断させるために使用する)
        /// </summary>
        private bool _stopFlg;

        /// <summary>
        /// スレッドから呼び出すデリゲートを格納するクラス
        /// </summary>
        private EventControl _eventCtrl;

        #endregion

        #region EVAPI
        /// <summary>
        /// Created and configured once in the constructor; each worker run opens it before the
        /// first file and closes it after the loop, and its status event is what clears
        /// _downloading.
        /// </summary>
        ASM970.Lib.VIApi.LibVIAPILight _viAPI;
        /// <summary>
        /// Set true by the worker just before each Download call and cleared by
        /// EvApiControl_DownloadStatusEvent or by a failed call; the worker polls it to learn that
        /// the current file has finished.
        /// </summary>
        bool _downloading;
        #endregion

        #region デリゲート(内部)

        /// <summary>
        /// 非同期処理でのダウンロード情報通知時イベントデリゲート定義
        /// </summary>
        /// <param name="e">ダウンロードイベントクラス</param>
        private delegate void AsyncDownloadEvent(DownloadEventArgs e);

        /// <summary>
        /// 非同期処理でのダウンロード完了情報通知時イベントデリゲート定義
        /// </summary>
        /// <param name="e">ダウンロード完了イベントクラス</param>
        private delegate void AsyncDownloadFinalEvent(DownloadFinalEventArgs e);

        /// <summary>
        /// FTPコネクションデリゲート型定義
        /// </summary>
        /// <param name="saveFileName">ダウンロード格納ファイル名一覧</param>
        /// <param name="downloadFileName">ダウンロードファイル名一覧</param>
        /// <param name="equipment">ダウンロード対象機器</param>
        /// <param name="path">ダウンロード保存パス</param>
        /// <param name="viewerCheck">ビューア出力設定</param>
        private delegate void FTPConnectionDelegate(
            string[] saveFileName,
            string[] downloadFileName,
            ExistingRecorder equipment,
            string path,
            bool viewerCheck);

        #endregion

        #region イベント

        /// <summary>
        /// ダウンロードイベント
        /// </summary>
        public event EventHandler<DownloadEventArgs> DownloadEvent;

        /// <summary>
        /// ダウンロード完了イベント
        /// </summary>
        public event EventHandler<DownloadFinalEventArgs> DownloadFinalEvent;
        #endregion
        /// <summary>
        /// Rewritten by every name-generation call to the full segment length in MMSS form, e.g. 10
        /// minutes gives "1000"; the initial value equals the 10-minute fallback.
        /// </summary>
        string _maxDownLoadTime = "1000";
        const string EndFileName = ".tmp";
        const string ImageFileExtension = ".avi";
        const string AudioFileExtension = ".h3a";
        const string DownloadFiltering = "_00_00";
        const string DownloadDirectoryName = "/MASTER_DATA/";
        const string ViewerName = "/Viewer.exe";
        /// <summary>
        /// Downloaded files of 2048 bytes or less are treated as holding no data and are deleted.
        /// </summary>
        const long MinimumFileSize = 2 * 1024;
        /// <summary>
        /// Pattern for the start and end times handed to Download after conversion to UTC.
        /// </summary>
        const string DATE_TIME_PARAM_FORMAT_EVAPI = "yyyy/MM/dd HH:mm:ss";
        public DownloadComponent(Lorvolin.Bus.Asx.FW.Equipments.IEquipment equipment)
        {
            // A direct cast: any other IEquipment type throws InvalidCastException, while null
            // passes through and leaves the connection settings below unset.
            this._equipment = (VIComponent)equipment;
            this._eventCtrl = new EventControl();
            this._viAPI = new ASM970.Lib.VIApi.LibVIAPILight();

            // The status event is the signal DownloadThread waits on; without this handler only a
            // failed Download call or a stop request would end the wait for a file.
            this._viAPI.evDownloadStatus += new EventHandler<ASM970.Lib.VIApi.DownloadStatus>(EvApiControl_DownloadStatusEvent);
            this._viAPI.DownloadStatusEnable = 1;
            if (_equipment != null)
            {
                // Connection settings are copied from the equipment once, so later changes to the
                // equipment object are not seen by this instance.
                this._viAPI.IPAddr = this._equipment.HostName;
                this._viAPI.Port = (ushort)this._equipment.HttpPort;
                this._viAPI.UserName = this._equipment.UserName;
                // The stored password is decoded from its secure form before being given to the
                // API.
                this._viAPI.Password = FW.Common.SecureStringConverter.Decode(this._equipment.Password);
            }
        }

        #region 内部メソッド

        /// <summary>
        /// ダウンロード情報を通知する
        /// </summary>
        /// <param name="downloadEventArgs">ダウンロードイベントクラス</param>
        private void AsyncFtpDownloadEvent(DownloadEventArgs downloadEventArgs)
        {
            // Runs on the thread that owns _eventCtrl; the null check skips the call when nobody
            // has subscribed.
            if (DownloadEvent != null)
            {
                DownloadEvent(this, downloadEventArgs);
            }
        }

        /// <summary>
        /// ダウンロード完了情報を通知する
        /// </summary>
        /// <param name="downloadFinalEventArgs">ダウンロードFinal評比ントクラス</param>
        private void AsyncFtpDownloadFinalEvent(DownloadFinalEventArgs downloadFinalEventArgs)
        {
            if (DownloadFinalEvent != null)
            {
                DownloadFinalEvent(this, downloadFinalEventArgs);
            }
        }

        /// <summary>
        /// Event通知を行う。
        /// </summary>
        /// <param name="downloadEventArgs">ダウンロードイベントクラス</param>
        private void FtpDownloadEvent(DownloadEventArgs downloadEventArgs)
        {
            // Queues the notification on the thread that created _eventCtrl and returns at once,
            // so the worker never waits for subscribers; that thread has to pump messages for the
            // call to run.
            this._eventCtrl.BeginInvoke(new AsyncDownloadEvent(AsyncFtpDownloadEvent), downloadEventArgs);
        }

        /// <summary>
        /// Event通知を行う。
        /// </summary>
        /// <param name="downloadFinalEventArgs">ダウンロードFinal評比ントクラス</param>
        private void FtpDownloadFinalEvent(DownloadFinalEventArgs downloadFinalEventArgs)
        {
            // Same marshalling as FtpDownloadEvent, used once at the end of a worker run that was
            // not stopped.
            this._eventCtrl.BeginInvoke(new AsyncDownloadFinalEvent(AsyncFtpDownloadFinalEvent), downloadFinalEventArgs);
        }
        #endregion

        #region 外部メソッド
        /// <summary>
        /// 時間検索条件を取得
        /// </summary>
        public Collection<string> GetDownloadInfoFileNames(int[] chNo, AsDateTime startTime, AsDateTime endTime, int dir, EXTENSION extension, out int certificateError)
        {
            // Builds the same segment names as GetDownloadFileNames and sets certificateError to
            // 0. It logs any exception from the range or naming step and returns the names
            // collected so far instead of throwing, so a reversed range gives an empty list; the
            // null checks before the try still throw.
            FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.GetDownloadFileNames()");

            // Clears a stop request left over from an earlier run.
            this._stopFlg = false;
            certificateError = 0;

            Collection<string> downloadFileNameList = new Collection<string>();

            if ((chNo == null))
            {
                throw new ArgumentNullException("chNo");
            }
            if ((startTime == null))
            {
                throw new ArgumentNullException("startTime");
            }
            if ((endTime == null))
            {
                throw new ArgumentNullException("endTime");
            }

            try
            {
                DateTime Start_DateTime = startTime.LocalTime;
                DateTime End_DateTime = endTime.LocalTime;
                if (End_DateTime.CompareTo(Start_DateTime) < 0)
                {
                    throw new ArgumentException("開始日付、終了日付が不正");
                }

                // SecsValue joins whole minutes with two-digit seconds into an MMSS-style number:
                // a span of 25 min 30 s gives "2530", and spans of 100 minutes or more just gain
                // leading digits.
                TimeSpan tickSpan = End_DateTime - Start_DateTime;
                int totalTickSpan = (int)tickSpan.TotalMinutes;
                string SecsValue = totalTickSpan.ToString() + tickSpan.Seconds.ToString("00");

                // Configured segment length in minutes; values outside 1 to 60 fall back to 10.
                int DownLoadTimeInt = ConstantManager.Instance.GetAsInt("FTPDownloadTime");
                if (DownLoadTimeInt < 1 || DownLoadTimeInt > 60)
                {
                    DownLoadTimeInt = 10;
                }
                // multValue counts full segments, and the loop runs multValue + 1 times so the
                // last pass covers the remainder. Example: a 25:30 span with 10-minute segments
                // gives multValue 2 and passes j = 0, 1, 2.
                int multValue = totalTickSpan / DownLoadTimeInt;
                _maxDownLoadTime = DownLoadTimeInt.ToString("00") + "00";
                for (int i = 0; i < chNo.Length; i++)
                {
                    for (int j = 0; j <= multValue; j++)
                    {
                        // Start of segment j, stamped as yyMMddHHmmss with the invariant culture.
                        var m_dt = Start_DateTime.AddMinutes(DownLoadTimeInt * j).ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
                        var downloadlonTime = "";
                        if (j == multValue)
                        {
                            // Remainder in MMSS form: 2530 - 2 * 10 * 100 = 530, formatted "0530"
                            // (5 min 30 s). Subtracting minutes * 100 works because both sides
                            // encode minutes * 100 + seconds.
                            downloadlonTime = (int.Parse(SecsValue, CultureInfo.InvariantCulture) - (multValue * DownLoadTimeInt * 100)).ToString("0000");
                        }
                        else
                        {
                            downloadlonTime = _maxDownLoadTime;
                        }
                        // An exact multiple leaves "0000" (a 20:00 span gives 2000 - 2000), and
                        // that empty segment is skipped; an empty chNo also yields an empty list.
                        if (!downloadlonTime.Equals("0000"))
                        {
                            // Layout is HostName_CC_yyMMddHHmmss_MMSS.avi, looping over channels
                            // and, for each channel, over segments; StartDownloadFiles and
                            // DownloadThread parse this layout by underscore position, so changing
                            // it breaks both.
                            downloadFileNameList.Add(
                            this._equipment.HostName + "_"
                            + chNo[i].ToString("00") + "_"
                            + m_dt + "_"
                            + downloadlonTime + ImageFileExtension);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownLoadComponent.GetDownloadInfoFileNames() Exception ex=" + ex.ToString());
            }

            return downloadFileNameList;
        }

        /// <summary>
        /// ダウンロードファイル名を指定の条件で取得する
        /// </summary>
        public Collection<string> GetDownloadFileNames(int[] chNo, AsDateTime startTime, AsDateTime endTime, bool audioCheck, EXTENSION extension)
        {
            // Same segmentation as GetDownloadInfoFileNames, but null-argument and reversed-range
            // errors propagate to the caller.
            FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.GetDownloadFileNames()");

            this._stopFlg = false;

            if ((chNo == null))
            {
                throw new ArgumentNullException("chNo");
            }
            if ((startTime == null))
            {
                throw new ArgumentNullException("startTime");
            }
            if ((endTime == null))
            {
                throw new ArgumentNullException("endTime");
            }
            Collection<string> downloadFileNameList = new Collection<string>();
            DateTime Start_DateTime = startTime.LocalTime;
            DateTime End_DateTime = endTime.LocalTime;

            // A reversed range throws. An equal start and end gives span 0 and remainder "0000",
            // and therefore an empty list; a 45-second span gives one name ending "_0045.avi".
            if ((End_DateTime.CompareTo(Start_DateTime)) < 0)
            {
                throw (new ArgumentException("開始日付、終了日付が不正"));
            }
            TimeSpan tickSpan = End_DateTime - Start_DateTime;
            int totalTickSpan = (int)tickSpan.TotalMinutes;
            string SecsValue = totalTickSpan.ToString() + tickSpan.Seconds.ToString("00");

            int DownLoadTimeInt = ConstantManager.Instance.GetAsInt("FTPDownloadTime");
            if (DownLoadTimeInt < 1 || DownLoadTimeInt > 60)
            {
                DownLoadTimeInt = 10;
            }
            int multValue = totalTickSpan / DownLoadTimeInt;
            _maxDownLoadTime = DownLoadTimeInt.ToString("00") + "00";
            for (int i = 0; i < chNo.Length; i++)
            {
                for (int j = 0; j <= multValue; j++)
                {
                    var m_dt = Start_DateTime.AddMinutes(DownLoadTimeInt * j).ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
                    var downloadlonTime = "";
                    if (j == multValue)
                    {
                        downloadlonTime = (int.Parse(SecsValue, CultureInfo.InvariantCulture) - (multValue * DownLoadTimeInt * 100)).ToString("0000");
                    }
                    else
                    {
                        downloadlonTime = _maxDownLoadTime;
                    }
                    if (!downloadlonTime.Equals("0000"))
                    {
                        downloadFileNameList.Add(
                        this._equipment.HostName + "_"
                        + chNo[i].ToString("00") + "_"
                        + m_dt + "_"
                        + downloadlonTime + ImageFileExtension);
                    }
                }
            }

            return downloadFileNameList;
        }

        /// <summary>ファイル存在チェック
        /// </summary>
        public int CheckFileNameINFolder(Collection<string> downloadFileNameList, string path, bool sdCheck)
        {
            // Returns 1 as soon as any requested name matches a file directly in path, 0 when none
            // match, and -1 if listing the folder fails, e.g. when the folder does not exist.
            FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.CheckFileNameinFolder()");
            if ((downloadFileNameList == null) || string.IsNullOrEmpty(path))
            {
                throw (new ArgumentNullException("CheckFileNameINFolder ParameterErr"));
            }
            try
            {
                // Only the top level is listed. Names are compared with ordinal, case-sensitive
                // Equals against the file name part alone.
                string[] FilenameList = Directory.GetFiles(path);

                foreach (string downloadfilename in downloadFileNameList)
                {
                    foreach (string filename in FilenameList)
                    {
                        if (Path.GetFileName(filename).Equals(downloadfilename))
                        {
                            return 1;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.CheckFileNameinFolder() exception=" + ex.ToString());
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// ダウンロード開始
        /// </summary>
        /// <param name="downloadFileNameList">ダウンロードファイル名一覧</param>
        /// <param name="path">ダウンロード保存パス</param>
        /// <param name="viewerCheck">ビューア出力設定</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void StartDownloadFiles(
            Collection<string> downloadFileNameList,
            string path,
            bool viewerCheck,
            bool sdCheck,
            bool audioCheck)
        {
            // Prepares the save paths and API keys, then hands the actual work to a new thread;
            // empty lists are accepted and produce a run with no files.
            FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.StartDownloadFiles()");
            if ((downloadFileNameList == null) || string.IsNullOrEmpty(path))
            {
                throw (new ArgumentNullException("StartDownloadFiles ParameterErr"));
            }

            // 拡張子名のフィルタリングを行う
            string FileNameFiltering = DownloadFiltering;

            // Both arrays follow the input order index for index: _saveFileName holds the local
            // target path, _downloadFileName the key the worker parses.
            this._saveFileName = new string[downloadFileNameList.Count];
            this._downloadFileName = new string[downloadFileNameList.Count];

            // ダウンロードファイル名の一覧を作成する
            int i = 0;
            foreach (string str in downloadFileNameList)
            {
                // ファイル保存名
                this._saveFileName[i] = path + "\\" + str;
                string TempFilename = "";
                // Three searches from the right find the underscore in front of the channel
                // number, so the host part is dropped even if the host name itself contains
                // underscores. Example: "host_03_<stamp>_1000.avi" becomes "03_<stamp>_1000.avi".
                int CurrentLocation = str.LastIndexOf("_");
                CurrentLocation = str.LastIndexOf("_", CurrentLocation - 1);
                CurrentLocation = str.LastIndexOf("_", CurrentLocation - 1);
                // When that position is 0 or less the whole name is kept as the key.
                if (CurrentLocation > 0)
                {
                    TempFilename = str.Substring(CurrentLocation + 1);
                }
                else
                {
                    TempFilename = str;
                }
                // Inserts "_00_00" before the extension, so "03_<stamp>_1000.avi" becomes
                // "03_<stamp>_1000_00_00.avi"; a name without a dot makes LastIndexOf return -1
                // and Insert throw.
                this._downloadFileName[i] = TempFilename.Insert(TempFilename.LastIndexOf("."),
                    FileNameFiltering);
                i++;
            }
            this._path = path;
            this._viewerCheck = viewerCheck;
            this._audioCheck = audioCheck;
            // The worker reads the fields assigned just above, so they have to be set before
            // Start. The method returns immediately, and results arrive only through the two
            // events.
            Thread thr = new Thread(DownloadThread);
            thr.Start();
        }

        /// <summary>
        /// ダウンロード開始ｓｅｒｖｅｉｒ側
        /// </summary>
        /// <param name="downloadFileNameList">ダウンロードファイル名一覧</param>
        /// <param name="path">ダウンロード保存パス</param>
        /// <param name="viewerCheck">ビューア出力設定</param>
        /// <exception cref="ArgumentNullException"></exception>
        public int SvStartDownloadFiles(
            Collection<string> downloadFileNameList,
            string path,
            bool viewerCheck,
            bool sdCheck,
            bool audioCheck,
            out int certificateError)
        {
            // Delegates to StartDownloadFiles and returns -1 once the thread has been started;
            // certificateError is 0 on every return.
            certificateError = 0;
            this.StartDownloadFiles(downloadFileNameList,
                                    path,
                                    viewerCheck,
                                    sdCheck,
                                    audioCheck);
            return -1;
        }
        public void StopDownloadFiles()
        {
            FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.StopDownloadFiles()");

            // The worker checks this flag before each file, inside the wait loop and after the
            // download. After a completed download it deletes that file and skips the final event.
            this._stopFlg = true;

            // Blocks until _asynResult signals, when one is set; SvStopDownloadFiles only sets the
            // flag and returns.
            if (this._asynResult != null)
            {
                this._asynResult.AsyncWaitHandle.WaitOne();
            }
        }

        /// <summary>
        /// ダウンロードの中止 service側
        /// </summary>
        public void SvStopDownloadFiles()
        {
            FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.StopDownloadFiles()");

            // Returns without waiting; a worker that is waiting on a download sees the flag within
            // one 100 ms poll.
            this._stopFlg = true;
        }
        /// <summary>
        /// Job parameters written by StartDownloadFiles and read by DownloadThread.
        /// </summary>
        bool _viewerCheck;
        bool _audioCheck;
        string[] _saveFileName;
        string[] _downloadFileName;
        string _path;
        /// <summary>
        /// ダウンロード処理
        /// </summary>
        private void DownloadThread()
        {
            Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.FtpDownloadThread()");
            // Starting statuses; viewerCopyResult is not reassigned below, so the final event
            // carries VIEWER_COPY_RESULT.NULL.
            DownloadStatus downloadStatus = (DownloadStatus)FTP_DOWNLOAD_STATUS.NOT_DOWNLOADED;
            ViewerCopyResult viewerCopyResult = (ViewerCopyResult)VIEWER_COPY_RESULT.NULL;
            try
            {
                // Open returning 0 counts as success. Otherwise no file is attempted and no
                // per-file events are raised, but the final event is still sent if no stop was
                // requested.
                if (this._viAPI.Open() == 0)
                {
                    for (int downloadFileIndex = 0; downloadFileIndex < _downloadFileName.Length; downloadFileIndex++)
                    {
                        if (this._stopFlg)
                        {
                            break;
                        }

                        // Rebuilds the display name from the save path, taking the text between
                        // the last backslash and the last dot plus ".avi", which is the original
                        // segment name.
                        string filename = _saveFileName[downloadFileIndex].Substring(
                            (_saveFileName[downloadFileIndex].LastIndexOf("\\") + 1),
                            (_saveFileName[downloadFileIndex].LastIndexOf(".") - (_saveFileName[downloadFileIndex].LastIndexOf("\\") + 1))) + ImageFileExtension;
                        // Each file first reports DOWNLOADING with the total count, then, unless a
                        // stop request breaks the loop first, one outcome event: DOWNLOADED,
                        // NOT_DOWNLOADED or NO_DATA.
                        FtpDownloadEvent(new DownloadEventArgs(filename, (DownloadStatus)FTP_DOWNLOAD_STATUS.DOWNLOADING, _downloadFileName.Length));

                        APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.FtpDownloadThread() ダウンロード開始：" + filename);

                        try
                        {
                            if (this._stopFlg)
                            {
                                break;
                            }
                            var resultReg = 0;
                            // Fixed stream mode, 0x80000104, passed unchanged to every Download
                            // call.
                            UInt32 streamMode = (1u << 31) | (1u << 8) | 4u;
                            UInt32 AllocID = 0;

                            string tstart, tend;
                            string cameraindex, year, mon, day, hour, min, sec;
                            TimeSpan t;
                            DateTime th;
                            // Key layout CC_yyMMddHHmmss_MMSS_00_00.avi: the text before the first
                            // underscore is the channel number, used as an index into CameraList
                            // to get AllocID.
                            int chindex = _downloadFileName[downloadFileIndex].IndexOf("_");
                            cameraindex = _downloadFileName[downloadFileIndex].Substring(0, chindex);
                            AllocID = (uint)_equipment.CameraList[int.Parse(cameraindex)].AllocID;
                            // Each two-character field is read at a fixed offset after that
                            // underscore; "20" is put in front of the year, so only years 2000 to
                            // 2099 can be expressed.
                            year = _downloadFileName[downloadFileIndex].Substring(chindex + 1, 2);
                            mon = _downloadFileName[downloadFileIndex].Substring(chindex + 3, 2);
                            day = _downloadFileName[downloadFileIndex].Substring(chindex + 5, 2);
                            hour = _downloadFileName[downloadFileIndex].Substring(chindex + 7, 2);
                            min = _downloadFileName[downloadFileIndex].Substring(chindex + 9, 2);
                            sec = _downloadFileName[downloadFileIndex].Substring(chindex + 11, 2);
                            // With LanguageSetting "th" the time is parsed from a string with the
                            // invariant culture, otherwise it is built with the DateTime
                            // constructor; both produce an unspecified-kind Gregorian time.
                            if (RegistryRemoteObject.RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting")
                                == "th")
                            {
                                th = DateTime.Parse("20" + year + "/" + mon + "/" + day + " " +
                                    hour + ":" + min + ":" + sec, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                th = new DateTime(int.Parse("20" + year),
                                int.Parse(mon),
                                int.Parse(day),
                                int.Parse(hour),
                                int.Parse(min),
                                int.Parse(sec));
                            }
                            // ToUniversalTime treats the unspecified-kind value as local time and
                            // converts it to UTC.
                            var tdatime = th.ToUniversalTime().ToString(DATE_TIME_PARAM_FORMAT_EVAPI, CultureInfo.InvariantCulture);
                            // Puts "U" in front of the time part, so "yyyy/MM/dd HH:mm:ss" becomes
                            // "yyyy/MM/dd UHH:mm:ss".
                            tstart = tdatime.Substring(0, tdatime.IndexOf(" ") + 1) + "U" + tdatime.Substring(tdatime.IndexOf(" ") + 1);

                            // The next underscore starts the MMSS length. TimeSpan(0, a, b) reads
                            // the two pairs as minutes and seconds, so "0530" adds 5 min 30 s to
                            // the start to give the end time.
                            chindex = _downloadFileName[downloadFileIndex].IndexOf("_", chindex + 1);
                            string hourend = _downloadFileName[downloadFileIndex].Substring(chindex + 1, 2);
                            string mine = _downloadFileName[downloadFileIndex].Substring(chindex + 3, 2);
                            t = new TimeSpan(0, int.Parse(hourend), int.Parse(mine));
                            DateTime th1;
                            th1 = th + t;
                            tdatime = th1.ToUniversalTime().ToString(DATE_TIME_PARAM_FORMAT_EVAPI, CultureInfo.InvariantCulture);
                            tend = tdatime.Substring(0, tdatime.IndexOf(" ") + 1) + "U" + tdatime.Substring(tdatime.IndexOf(" ") + 1);

                            // Set before Download, so a completion event that arrives during the
                            // call is not overwritten after it returns.
                            _downloading = true;

                            // The last Download argument is 1 when _audioCheck is set, otherwise
                            // 0.
                            if (_audioCheck)
                            {
                                resultReg = this._viAPI.Download(AllocID, tstart, tend, streamMode, _saveFileName[downloadFileIndex], 1);
                            }
                            else
                            {
                                resultReg = this._viAPI.Download(AllocID, tstart, tend, streamMode, _saveFileName[downloadFileIndex], 0);
                            }
                            if (resultReg == 0)
                            {
                                // Polls every 100 ms until the status event clears the flag or a
                                // stop is requested; no timeout is applied.
                                while (_downloading)
                                {
                                    if (this._stopFlg)
                                    {
                                        break;
                                    }

                                    Thread.Sleep(100);
                                }

                                // DOWNLOADED is recorded even when the wait ended because of a
                                // stop; the size check and the stop check below decide what
                                // happens next.
                                downloadStatus = (DownloadStatus)(FTP_DOWNLOAD_STATUS.DOWNLOADED);
                            }
                            else
                            {
                                // A nonzero result reports NOT_DOWNLOADED and moves on to the next
                                // file without touching the disk.
                                _downloading = false;
                                downloadStatus = (DownloadStatus)(FTP_DOWNLOAD_STATUS.NOT_DOWNLOADED);
                                FtpDownloadEvent(new DownloadEventArgs(filename, downloadStatus, _downloadFileName.Length));
                                continue;
                            }

                            // Reading Length throws if no file was written, and the catch below
                            // then reports NOT_DOWNLOADED.
                            FileInfo fi = new FileInfo(_saveFileName[downloadFileIndex]);
                            // 2048 bytes or less counts as no data: the file is deleted and
                            // NO_DATA is reported for it.
                            if (fi.Length <= MinimumFileSize)
                            {
                                downloadStatus = (DownloadStatus)FTP_DOWNLOAD_STATUS.NO_DATA;
                                File.Delete(_saveFileName[downloadFileIndex]);
                                FtpDownloadEvent(new DownloadEventArgs(filename, downloadStatus, _downloadFileName.Length));
                                continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A parse, lookup, API or file error fails only this file; the loop
                            // continues with the next one.
                            APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.FtpDownloadThread() ★Exception ダウンロードエラー：" + ex);
                            downloadStatus = (DownloadStatus)(FTP_DOWNLOAD_STATUS.NOT_DOWNLOADED);
                            FtpDownloadEvent(new DownloadEventArgs(filename, downloadStatus, _downloadFileName.Length));
                            continue;
                        }

                        // 中断された場合、取得途中のファイルを削除して処理を離脱する
                        if (this._stopFlg)
                        {
                            // Removes the file being fetched (DeleteFile skips a missing file and
                            // logs its own errors), then leaves the loop without an outcome event
                            // or a final event.
                            DeleteFile(this._saveFileName[downloadFileIndex]);
                            break;
                        }

                        APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG, "DownloadComponent.FtpDownloadThread() ダウンロード終了：" + filename);
                        FtpDownloadEvent(new DownloadEventArgs(filename, downloadStatus, _downloadFileName.Length));

                    }
                    // Reached after the loop ends normally or by break; an exception escaping the
                    // loop skips Close.
                    this._viAPI.Close();
                }

                if (!this._stopFlg)
                {
                    // Sent only when no stop was requested, including the case where Open failed.
                    this.FtpDownloadFinalEvent(new DownloadFinalEventArgs(viewerCopyResult));
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-file try, such as in Open, in building the
                // display name or in queuing an event.
                ExceptionManager.Instance.ThrowException(ex);
            }
        }

        /// <summary>
        /// ダウンロード済みファイルの削除
        /// </summary>
        /// <param name="deleteFileName">削除対象のファイル名</param>
        private static void DeleteFile(string deleteFileName)
        {
            // Null or empty names are ignored, a missing file is skipped and delete errors are
            // only logged.
            if (!string.IsNullOrEmpty(deleteFileName))
            {

                APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG,
                    "DownloadComponent.DeleteFile() ダウンロードファイル削除：" + deleteFileName);

                try
                {
                    if (File.Exists(deleteFileName))
                    {
                        File.Delete(deleteFileName);
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print("VI", FW.APLogLib.APLog.LogLevel.DEBUG,
                        "DownloadComponent.DeleteFile() ★Exception ダウンロードファイル削除エラー：" + ex);
                }
            }
        }

        #endregion

        #region IDisposable メンバー

        /// <summary>
        /// DownloadComponentを破棄する
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization is fine because the class declares no finalizer; all
            // cleanup happens in Dispose(bool).
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// DownloadComponentを破棄する
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only managed cleanup is done; the null check and reset make repeated Dispose calls
            // harmless.
            if (disposing)
            {
                if (this._eventCtrl != null)
                {
                    this._eventCtrl.Dispose();
                    this._eventCtrl = null;
                }
            }
        }

        /// <summary>
        /// CreateControl creates the window handle that BeginInvoke needs, binding notifications to
        /// the thread that constructed DownloadComponent.
        /// </summary>
        private class EventControl : Control
        {
            public EventControl()
            {
                this.CreateControl();
            }
        }

        #endregion

        #region EVAPI
        /// <summary>
        /// Status 0 ends the worker's wait for the current file, and other status values are
        /// ignored. The handler runs on whatever thread the API raises it on, and the worker only
        /// reads the bool flag.
        /// </summary>
        public void EvApiControl_DownloadStatusEvent(object sender, ASM970.Lib.VIApi.DownloadStatus e)
        {
            if (e.Status == 0)
            {
                _downloading = false;
            }
        }
        #endregion
    }
}
