/*
 * Builds recorder file-name lists for a time range, then downloads recorded video, audio and info
 * files from a recorder over HTTP or HTTPS and reports progress through events.
 * GetDownloadFileNames and GetDownloadInfoFileNames split a range into fixed-minute chunks named
 * host_channel_start_end plus an extension. StartDownloadFiles turns those names into save paths
 * and hands them to HttpDownloadThread, which runs through a delegate's BeginInvoke and parses a
 * multipart reply into files, while SvStartDownloadFiles downloads on the caller's thread with
 * HttpWebRequest. Both paths obtain a recorder UID before requesting data and release it
 * afterwards. The shared _stopFlg lets StopDownloadFiles or SvStopDownloadFiles end either path,
 * and events are posted to the thread that owns the hidden EventControl.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// データダウンロードクラス
    /// </summary>
    public class DownloadComponent : IFtpDownload, ICommand, IDisposable
    {
        #region メンバ変数
        
        /// <summary>
        /// 非同期呼出し用ハンドル
        /// </summary>
        protected IAsyncResult _asynResult;

        /// <summary>
        /// 対象の機器コンポーネント
        /// </summary>
        protected briveBexComponent _equipment;

        /// <summary>
        /// 実行停止フラグ
        /// </summary>
        protected bool _stopFlg;

        /// <summary>
        /// イベント通知用コントロール
        /// </summary>
        private EventControl _eventCtrl;

        /// <summary>
        /// Downloadエラーログリスト
        /// </summary>
        private List<string> _strErrorList = new List<string>();

        /// <summary>
        /// FTPダウンロードタイムアウト値(ms)
        /// </summary>
        protected int _ftpTimeout = 10000;

        /// <summary>
        /// FTPダウンロードタイムアウト値(ms)
        /// </summary>
        protected int _ftpN3nTimeout = 10000;


        /// <summary>
        /// FTPダウンロードリトライ回数
        /// </summary>
        protected int _ftpDownloadMaxRetryCount = 2;

        /// <summary>
        /// FTPダウンロードリトライ間隔
        /// </summary>
        protected int _ftpDownloadMaxRetryInterval = 1000;

        /// <summary>
        /// FTPダウンロードリトライ回数(タイムラインプロパティ値)
        /// </summary>
        protected int _ftpDownloadMaxRetryCountForTL = 2;

        /// <summary>
        /// n3nファイル処理待機時間
        /// </summary>
        protected int _getN3nSplitInterval;

        /// <summary>
        /// 検索单位時間
        /// </summary>
        private string _maxDownLoadTime = "1000";
        
        /// <summary>
        /// 検索单位時間
        /// </summary>
        private string _maxInfoDownLoadTime = "3000";

        /// <summary>
        /// Set by the first status-550 failure in SvStartDownloadFiles; while it is true, every
        /// later attempt removes a DownloadFilteringNew-length piece just before the last dot of
        /// the URL. Nothing sets it back to false, so it holds for the rest of this instance's
        /// life.
        /// </summary>
        private bool _oldVerCheck = false;

        /// <summary>
        /// Seconds to wait between WebException retries in SvStartDownloadFiles; the constructor
        /// keeps it within 0 to 300 and replaces anything outside that range with 30.
        /// </summary>
        private int _collectRetryInterval;

        #endregion //メンバ変数

        #region イベント

        /// <summary>
        /// ダウンロードイベント
        /// </summary>
        public event EventHandler<Lorvolin.Bus.Asx.Logic.Equipments.DownloadEventArgs> DownloadEvent;

        /// <summary>
        /// ダウンロード終了イベント
        /// </summary>
        public event EventHandler<Lorvolin.Bus.Asx.Logic.Equipments.DownloadFinalEventArgs> DownloadFinalEvent;
        #endregion イベント

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// CD-ROM作成用データダウンロードコンストラクタ
        /// </summary>
        /// <param name="equipment">対象の機器</param>
        public DownloadComponent(Lorvolin.Bus.Asx.FW.Equipments.IEquipment equipment)
        {
            // Passing another IEquipment type makes this cast throw InvalidCastException; a null
            // equipment passes the cast and skips the per-type settings below, so the field
            // defaults stay in force.
            _equipment = (briveBexComponent)equipment;
            // The control is created on the constructing thread, and FtpDownloadEvent and
            // FtpDownloadFinalEvent post to it, so handlers run on the thread that built this
            // component, not on the download thread.
            _eventCtrl = new EventControl();

            if (_equipment != null)
            {
                // Each equipment-type setting replaces its default only when it is non-empty;
                // int.Parse throws FormatException on a non-numeric value, and that exception
                // leaves the constructor.
                if (!( string.IsNullOrEmpty(_equipment.EquipmentType.GetInfo("FtpDownloadTimeout")) ))
                {
                    _ftpTimeout = int.Parse(_equipment.EquipmentType.GetInfo("FtpDownloadTimeout"));
                }

                // Both values come from TimelineManager with no range check; _ftpN3nTimeout
                // becomes the request, read-write and stream read timeout in SvStartDownloadFiles,
                // and _getN3nSplitInterval is the pause in milliseconds after each file there.
                _ftpN3nTimeout = TimelineManager.Instance.GetAsInt("FtpN3nDownloadTimeout");
                _getN3nSplitInterval = TimelineManager.Instance.GetAsInt("getN3nSplitInterval");

                if (!( string.IsNullOrEmpty(_equipment.EquipmentType.GetInfo("FtpDownloadMaxRetryCount")) ))
                {
                    _ftpDownloadMaxRetryCount = int.Parse(_equipment.EquipmentType.GetInfo("FtpDownloadMaxRetryCount"));
                }
                if ( !( string.IsNullOrEmpty(_equipment.EquipmentType.GetInfo("FtpDownloadMaxRetryInterval")) ))
                {
                    _ftpDownloadMaxRetryInterval = int.Parse(_equipment.EquipmentType.GetInfo("FtpDownloadMaxRetryInterval"));
                }
            }
            
            // Read even when equipment is null. Values outside 0 to 9 become 3, and the attempt
            // loop runs i from 0 through this value, so 3 gives up to four attempts per file.
            _ftpDownloadMaxRetryCountForTL = TimelineManager.Instance.GetAsInt("CollectRetryMax");
            if (_ftpDownloadMaxRetryCountForTL < 0 || _ftpDownloadMaxRetryCountForTL >= 10)
            {
                _ftpDownloadMaxRetryCountForTL = 3;
            }
            
            // Read even when equipment is null; this is multiplied by 1000 before Thread.Sleep, so
            // the default of 30 gives a 30-second pause.
            _collectRetryInterval = TimelineManager.Instance.GetAsInt("CollectRetryInterval");
            if (_collectRetryInterval < 0 || _collectRetryInterval > 300)
            {
                _collectRetryInterval = 30;
            }
            
        }
        #endregion  // コンストラクタ・デストラクタ

        #region 非公開メソッド
        #region イベント処理

        /// <summary>
        /// Downlodイベントをメインスレッドにて実行する
        /// </summary>
        /// <param name="downloadEventArgs">DownlodEventArgsクラス</param>
        private void AsyncFtpDownloadEvent(DownloadEventArgs downloadEventArgs)
        {
            // Runs on the EventControl's thread after BeginInvoke; when no handler is attached,
            // the event is dropped.
            if (DownloadEvent != null)
            {
                DownloadEvent(this, downloadEventArgs);
            }
        }

        /// <summary>
        /// 終了イベントをメインスレッドにて実行する
        /// </summary>
        /// <param name="downloadFinalEventArgs">DownlodFinalEventArgsクラス</param>
        private void AsyncFtpDownloadFinalEvent(DownloadFinalEventArgs downloadFinalEventArgs)
        {
            // Same pattern as the progress event; with no subscriber, the final result, including
            // the viewer copy status, is dropped.
            if (DownloadFinalEvent != null)
            {
                DownloadFinalEvent(this, downloadFinalEventArgs);
            }
        }

        /// <summary>
        /// Downlodイベントをメイン処理(非同期実行)する。
        /// </summary>
        /// <param name="downloadEventArgs">DownlodEventArgsクラス</param>
        protected void FtpDownloadEvent(DownloadEventArgs downloadEventArgs)
        {
            // Control.BeginInvoke queues the call and returns without waiting, so slow handlers do
            // not hold up the download loop; it needs the control's handle, which the EventControl
            // constructor creates.
            _eventCtrl.BeginInvoke(new AsyncDownloadEvent(AsyncFtpDownloadEvent), new object[] { downloadEventArgs });
        }

        /// <summary>
        /// 終了イベントをメイン処理(非同期実行)する。
        /// </summary>
        /// <param name="downloadFinalEventArgs">DownlodFinalEventArgsクラス</param>
        protected void FtpDownloadFinalEvent(DownloadFinalEventArgs downloadFinalEventArgs)
        {
            // Posted the same way as progress events; because both go through one control's queue,
            // they reach handlers in the order they were posted.
            _eventCtrl.BeginInvoke(new AsyncDownloadFinalEvent(AsyncFtpDownloadFinalEvent), new object[] { downloadFinalEventArgs });
        }
        #endregion //イベント処理
        #endregion 非公開メソッド

        #region 公開メソッド

        /// <summary>
        /// ダウンロードファイルのファイル名リスト取得する
        /// </summary>
        /// <param name="chNo">CH番号のインデックスリスト</param>
        /// <param name="startTime">開始時間</param>
        /// <param name="endTime">終了時間</param>
        /// <param name="dir">動作モード(1:再生モード, 0:待機モード)</param>
        /// <param name="extension">デフォルト拡張子</param>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        public Collection<string> GetDownloadInfoFileNames(int[] chNo, AsDateTime startTime, AsDateTime endTime, int dir, EXTENSION extension, out int certificateError)
        {
            // Builds .n3n info-file names for each channel over GMT chunks of
            // briveBexHTTPInfoDownloadTime minutes; the extension argument does not change the
            // suffix used here.
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.GetDownloadInfoFileNames()");
            // _stopFlg is cleared only here and in GetDownloadFileNames, so after a stop one of
            // them must run before a new download, or the download loops return at their first
            // flag check.
            _stopFlg = false;
            // Always 0 on return from this method; only SvStartDownloadFiles sets nonzero
            // certificate codes.
            certificateError = 0;
            Collection<string> ret = new Collection<string>();

            // These null checks run before the try, so their ArgumentNullException reaches the
            // caller, while every later failure is caught and yields an empty or partial list.
            if (ReferenceEquals(chNo, null))
            {
                throw new ArgumentNullException("chNo");
            }
            if (ReferenceEquals(startTime, null))
            {
                throw new ArgumentNullException("startTime");
            }
            if (ReferenceEquals(endTime, null))
            {
                throw new ArgumentNullException("endTime");
            }

            try
            {
                DateTime dtST;
                DateTime dtET;
                // With dir 0, the end is pulled back one minute, for example 10:00 to 11:00
                // becomes 10:00 to 10:59; any other dir value uses the range as given. Both ends
                // are taken in GMT.
                if (dir == 0)
                {
                    dtST = startTime.Gmt;
                    TimeSpan spanTime = new TimeSpan(0, 1, 0);
                    AsDateTime tmp = new AsDateTime(endTime.Gmt - spanTime, endTime.TimeZone, endTime.Summertime);
                    dtET = tmp.Gmt;
                }
                else
                {
                    dtST = startTime.Gmt;
                    dtET = endTime.Gmt;
                }

                // This ArgumentException is thrown inside the try, so the catch below only logs it
                // and the method returns an empty list.
                if (dtET.CompareTo(dtST) < 0)
                {
                    throw new ArgumentException("開始日付、終了日付が不正");
                }

                TimeSpan span = dtET - dtST;

                // intMinutes truncates partial minutes, so a span of 59 minutes 59 seconds counts
                // as 59.
                int intMinutes = (int)span.TotalMinutes;
                string endTimeString = intMinutes.ToString() + span.Seconds.ToString("00");

                // Chunk length in minutes; zero, negative or over-60 settings fall back to 60.
                int maxDownLoadTime = ConstantManager.Instance.GetAsInt("briveBexHTTPInfoDownloadTime");
                if ((maxDownLoadTime < 1) || (maxDownLoadTime > 60))
                {
                    maxDownLoadTime = 60;
                }

                //最終ファイル名が「開始時間＋（最大時間X平均ファイル数）≦終了時間」の場合はファイル数が不足
                int mod = (intMinutes - 1)/ maxDownLoadTime;

                _maxInfoDownLoadTime = maxDownLoadTime.ToString("00") + "00";
                // mod, computed above as (intMinutes - 1) / maxDownLoadTime, is the index of the
                // last chunk. For 10:00 to 12:30 with 60-minute chunks, intMinutes is 150, mod is
                // 2, and the chunks are 10:00-11:00, 11:00-12:00 and 12:00-12:30. For 10:00 to
                // 10:59, intMinutes is 59 and mod is 0. When intMinutes is 0, integer division
                // truncates -1/60 to 0, so one chunk is still made.
                for (int i = 0; i < chNo.Length; i++)
                {
                    for (int j = 0; j <= mod; j++)
                    {
                        // Start and end parts are full yyMMddHHmmss timestamps in invariant
                        // culture; the last chunk ends exactly at dtET, while the others end one
                        // chunk length after their start.
                        string startString = dtST.AddMinutes(maxDownLoadTime * j).ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
                        string endString;
                        //ダウンロードファイルのファイル名生成
                        //最終ファイル名は終了日付をセット
                        if (j == mod)
                        {
                            endString = dtET.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            endString = dtST.AddMinutes(maxDownLoadTime * j + maxDownLoadTime).ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
                        }

                        // Names take the form host_ccc_start_end.n3n, with the channel zero-padded
                        // to three digits; all chunks of one channel are added before the next
                        // channel's.
                        ret.Add(_equipment.HostName + "_" + chNo[i].ToString("000") + "_" + startString + "_" + endString + ImageInfoExtension);
                    }
                }//for
            }
            catch (Exception ex)
            {
                // Any failure is only logged; names added before the failure are still returned.
                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.GetDownloadInfoFileNames() Exception ex=" + ex.ToString());
            }
            
            return ret;
        }

        /// <summary>
        /// ダウンロードファイルのファイル名リスト取得する
        /// </summary>
        /// <param name="chNo">CH番号のインデックスリスト</param>
        /// <param name="startTime">開始時間</param>
        /// <param name="endTime">終了時間</param>
        /// <param name="audioCheck">音声ファイルを取得するかどうか</param>
        /// <param name="extension">デフォルト拡張子</param>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        public Collection<string> GetDownloadFileNames(int[] chNo, AsDateTime startTime, AsDateTime endTime, bool audioCheck, EXTENSION extension)
        {
            // Builds video and audio names in local time; here the end part of each name is a
            // duration written as minutes then two-digit seconds, not a timestamp.
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.GetDownloadFileNames()");
            _stopFlg = false;
            Collection<string> ret = new Collection<string>();

            if (ReferenceEquals(chNo, null))
            {
                throw new ArgumentNullException("chNo");
            }
            if (ReferenceEquals(startTime, null))
            {
                throw new ArgumentNullException("startTime");
            }
            if (ReferenceEquals(endTime, null))
            {
                throw new ArgumentNullException("endTime");
            }

            // Uses LocalTime rather than GMT, unlike the info-name method, so the start timestamps
            // in these names are in the recorder's local time.
            DateTime dtStartDate = startTime.LocalTime;
            DateTime dtEndDate = endTime.LocalTime;
            if (dtEndDate.CompareTo(dtStartDate) < 0)
            {
                throw new ArgumentException("開始日付、終了日付が不正");
            }

            TimeSpan span = dtEndDate - dtStartDate;

            int intMinutes = (int)span.TotalMinutes;
            // endTimeString is the whole span as minutes followed by two-digit seconds; a span of
            // 2 h 30 min 15 s gives 150 and 15, so "15015".
            string endTimeString = intMinutes.ToString() + span.Seconds.ToString("00");

            // Chunk length in minutes; zero, negative or over-60 settings fall back to 60.
            int maxDownLoadTime = ConstantManager.Instance.GetAsInt("briveBexHTTPDownloadTime");
            if ((maxDownLoadTime < 1) || (maxDownLoadTime > 60))
            {
                maxDownLoadTime = 60;
            }

            //最終ファイル名が「開始時間＋（最大時間X平均ファイル数）≦終了時間」の場合はファイル数が不足
            int mod = intMinutes / maxDownLoadTime;

            // The duration of a full chunk as minutes followed by "00" seconds, so 60 gives "6000"
            // and 5 gives "0500"; every chunk but the last uses it as its end part.
            _maxDownLoadTime = maxDownLoadTime.ToString("00") + "00";
            for (int i = 0; i < chNo.Length; i++)
            {
                // Here mod is intMinutes / maxDownLoadTime without the minus one, so a span that
                // is an exact multiple of the chunk length produces a final chunk of zero length,
                // which the "0000" check below drops.
                for (int j = 0; j <= mod; j++)
                {
                    string startString = dtStartDate.AddMinutes(maxDownLoadTime * j).ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
                    string endString;
                    //ダウンロードファイルのファイル名生成
                    //最終ファイル名は終了日付をセット
                    if (j == mod)
                    {
                        // Subtracting mod * maxDownLoadTime * 100 removes the full chunks from the
                        // minutes-seconds number. For 10:00 to 12:30:15 with 60-minute chunks,
                        // endTimeString is 15015 and mod is 2, so 15015 - 12000 = 3015 and the
                        // last name ends in _3015. For exactly 10:00 to 12:00, 12000 - 12000 gives
                        // "0000".
                        endString = (int.Parse(endTimeString) - (mod * maxDownLoadTime * 100)).ToString("0000");
                    }
                    else
                    {
                        endString = _maxDownLoadTime;
                    }

                    // A zero-length last chunk adds no names at all, neither video nor audio.
                    if (!endString.Equals("0000"))
                    {
                        // MP4 gets .mp4, and every other EXTENSION value gets .n3r; an .n3a audio
                        // name is added only when extension is N3R and audioCheck is set.
                        if (extension == EXTENSION.MP4)
                        {
                            ret.Add(_equipment.HostName + "_" + chNo[i].ToString("000") + "_" + startString + "_" + endString + ImageFileExtensionMP4);
                        }
                        else
                        {
                            ret.Add(_equipment.HostName + "_" + chNo[i].ToString("000") + "_" + startString + "_" + endString + ImageFileExtension);
                        }

                        if (extension == EXTENSION.N3R)
                        {
                            if (audioCheck)
                            {
                                ret.Add(_equipment.HostName + "_" + chNo[i].ToString("000") + "_" + startString + "_" + endString + AudioFileExtension);
                            }
                        }
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// ダウンロードファイル名リストにいずれかのファイルが合致するかチェックする。
        /// </summary>
        /// <param name="downloadFileNameList">ダウンロードファイル名リスト</param>
        /// <param name="path">チェック先フォルダ名</param>
        /// <param name="sdCheck">SDフラグ</param>
        /// <exception cref="T:System.ArgumentNullException">引数「downloadFileNameList」または「path」がnull、若しくは空文字であった場合</exception>
        /// <returns>結果コード</returns>
        public int CheckFileNameINFolder(Collection<string> downloadFileNameList, string path, bool sdCheck)
        {
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.CheckFileNameinFolder()");
            if ((downloadFileNameList == null) || string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("CheckFileNameINFolder ParameterErr");
            }

            try
            {
                // Returns 1 on the first file in the folder whose name equals any list entry, 0
                // when nothing matches, and -1 when listing the folder or building a name throws,
                // for example an entry without a dot when sdCheck is set.
                string[] filePaths = Directory.GetFiles(path);
                foreach (string downloadFileName in downloadFileNameList)
                {
                    foreach (string filePath in filePaths)
                    {
                        string file = downloadFileName;
                        if (sdCheck)
                        {
                            // With sdCheck, _SD goes before the extension, so host_001_S_6000.n3r
                            // is compared as host_001_S_6000_SD.n3r.
                            file = downloadFileName.Insert(downloadFileName.LastIndexOf("."), FilteringSD);
                        }
                        if (Path.GetFileName(filePath).Equals(file))
                        {
                            return (1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.CheckFileNameinFolder() exception=" + ex.ToString());
                return (-1);
            }
            return (0);
            
        }

        /// <summary>
        /// ダウンロード処理スレッドの開始
        /// </summary>
        /// <param name="downloadFileNameList">ダウンロードファイル名リスト</param>
        /// <param name="path">保存先フォルダ名</param>
        /// <param name="viewerCheck">viewer.exeをコピーするかどうか</param>
        /// <param name="sdCheck">storage device をダウンロードするかどうか</param>
        /// <param name="audioCheck">音声ファイルをダウンロードするかどうか</param>
        /// <exception cref="T:System.ArgumentNullException">引数「downloadFileNameList」がnull、若しくは空文字であった場合</exception>
        public virtual void StartDownloadFiles(Collection<string> downloadFileNameList, string path, bool viewerCheck, bool sdCheck, bool audioCheck)
        {
            
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.StartDownloadFiles()");
            if ((downloadFileNameList == null) || string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("StartDownloadFiles ParameterErr");
            }
            // filtering is the "_00_00_00" piece inserted before the extension of every name
            // handed to the download thread.
            string filtering = DownloadFiltering;
            // SDstr stays empty in this method, so save names get no _SD part whatever sdCheck is.
            string SDstr = string.Empty;
            string[] saveFileName = new string[downloadFileNameList.Count];
            string[] downloadFileName = new string[downloadFileNameList.Count];
            int idx = 0;
            // folder ends up holding the last entry's folder and is passed to the thread as the
            // subFolder reported in events; it stays null when MultiDownloadFolder is 0.
            string folder = null;
            foreach (string fileName in downloadFileNameList)
            {
                
                //拡張子を取除いて、カメラ番号のみのファイル名を取得する
                string asxFileName = "";
                // Three LastIndexOf calls find the third underscore from the end, the one after
                // the host part: for HOST_001_S_6000.n3r, asxFileName becomes 001_S_6000.n3r.
                // Because the search runs from the end, underscores inside the host part do not
                // shift the split.
                int index = fileName.LastIndexOf("_");
                index = fileName.LastIndexOf("_", index - 1);
                index = fileName.LastIndexOf("_", index - 1);
                if (index > 0)
                {
                    asxFileName = fileName.Substring(index + 1);
                }
                else
                {
                    asxFileName = fileName;
                }

                // The setting is read once per entry; 0 saves every file flat under path, and any
                // other value saves under a per-host subfolder named by the part before the split.
                if (ConstantManager.Instance.GetAsInt("MultiDownloadFolder") == 0)
                {
                    // .tmp is appended after the real extension, for example
                    // path/HOST_001_S_6000.n3r.tmp; the thread later derives the destination
                    // folder and a name prefix from this path.
                    saveFileName[idx] = path + "/" + fileName.Insert(fileName.LastIndexOf("."), SDstr) + EndFileName;
                }
                else
                {
                    if (index > 0)
                    {
                        folder = fileName.Substring(0, index);
                    }
                    else
                    {
                        folder = _equipment.HostName;
                    }

                    // The subfolder is created on demand; CreateDirectory exceptions, such as an
                    // unwritable path, leave this method before the thread starts.
                    if (!System.IO.Directory.Exists(path + "/" + folder))
                    {
                        System.IO.Directory.CreateDirectory(path + "/" + folder);
                    }

                    saveFileName[idx] = path + "/" + folder + "/" + asxFileName.Insert(asxFileName.LastIndexOf("."), SDstr) + EndFileName;
                }

                // The name sent to the thread carries the filter, for example
                // 001_S_6000_00_00_00.n3r; the thread strips it again with a regular expression.
                downloadFileName[idx] = asxFileName.Insert(asxFileName.LastIndexOf("."), filtering);
                idx++;
            }

            // The list is cleared before each run so each system log ID can be written once per
            // run through AppendSystemLog.
            _strErrorList.Clear();

            //ファイル取得開始
            HTTPConnectionDelegate sender = new HTTPConnectionDelegate(HttpDownloadThread);
            // BeginInvoke starts HttpDownloadThread on a thread-pool thread and returns
            // immediately; _asynResult is what StopDownloadFiles waits on.
            _asynResult = sender.BeginInvoke(saveFileName, folder, downloadFileName, _equipment, path, viewerCheck, audioCheck, null, null);
        }

        /// <summary>
        /// ダウンロード処理スレッドの開始
        /// </summary>
        /// <param name="downloadFileNameList">ダウンロードファイル名リスト</param>
        /// <param name="path">保存先フォルダ名</param>
        /// <param name="viewerCheck">viewer.exeをコピーするかどうか</param>
        /// <param name="sdCheck">storage device をダウンロードするかどうか</param>
        /// <param name="audioCheck">音声ファイルをダウンロードするかどうか</param>
        /// <exception cref="T:System.ArgumentNullException">引数「downloadFileNameList」がnull、若しくは空文字であった場合</exception>
        public virtual int SvStartDownloadFiles(Collection<string> downloadFileNameList, string path, bool viewerCheck,
            bool sdCheck, bool audioCheck, out int certificateError)
        {
            
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles()");
            if ((downloadFileNameList == null) || string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("StartDownloadFiles ParameterErr");
            }

            // Return values: 0 when every file ended OK, NoData or FileOver; 1 on logon failure,
            // on a failed file, or on an unexpected exception; -1 when stopped.
            certificateError = 0;

            string SDstr = string.Empty;

            int ret = 0;
            if (sdCheck)
            {
                SDstr = FilteringSD;
            }
            
            //認証トーク
            string response = string.Empty;
            // The logon writes the UID into response, which is put into every URL and released in
            // the finally below. The codes map as ERR_CERT 1, ERR_CERT_TERM 2, ERR_CERT_ADDR 3,
            // ERR_CONNECT 4, and any other failure leaves certificateError at 0.
            var iLogCode=RecorderLogOnCgiSender.Instance.AcquireRecorderUIdOnly(_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort,_equipment.SslFlag, ref response);
            if (iLogCode == LogOnResult.ERR_CERT)
            {
                certificateError = 1;
            }
            else if (iLogCode == LogOnResult.ERR_CERT_TERM)
            {
                certificateError = 2;
            }
            else if (iLogCode == LogOnResult.ERR_CERT_ADDR)
            {
                certificateError = 3;
            }
            else if (iLogCode == LogOnResult.ERR_CONNECT)
            {
                certificateError = 4;
            }

            // A failed logon returns 1 before the try, so no UID is released for it.
            if (iLogCode != LogOnResult.SUCCESS)
            {
                return 1;
            }

            // URL生成
            string[] urlList = new string[downloadFileNameList.Count];

            //保存先名
            string[] saveFileName = new string[downloadFileNameList.Count];

            //http接頭辞
            int idx = 0;
            foreach (string downloadFileName in downloadFileNameList)
            {
                //ダウンロードファイル保存先名作成
                saveFileName[idx] = path + "/" + downloadFileName.Insert(downloadFileName.LastIndexOf("."), SDstr) + EndFileName;

                //拡張子を取除いて、カメラ番号のみのファイル名を取得する
                string asxFileName = "";
                int index = downloadFileName.LastIndexOf("_");
                index = downloadFileName.LastIndexOf("_", index - 1);
                index = downloadFileName.LastIndexOf("_", index - 1);
                if (index > 0)
                {
                    asxFileName = downloadFileName.Substring(index + 1);
                }
                else
                {
                    asxFileName = downloadFileName;
                }

                //ファイル名をLog,開始時刻,終了時刻,Nへ分解
                //「21_1103151356_1103251356」「_」で分割する。
                char[] delimiterChars = { '_', '.' };
                // Splitting 001_S_E.n3n on '_' and '.' gives camera 001, start S and end E. For
                // names from GetDownloadInfoFileNames, E is an end timestamp, not a duration. A
                // name with fewer parts throws IndexOutOfRangeException here, outside the try.
                string[] divFileName = asxFileName.Split(delimiterChars);
                string strCam = divFileName[0];
                string strStartTime = divFileName[1];
                string strEndTime = divFileName[2];
                string httpStr = "";
                // The scheme follows SslFlag. The URL asks httpdl.cgi for KIND=LIST with the UID,
                // the camera number string and a TEMP value taken from CgiSender.GetRandomValue.
                if (_equipment.SslFlag)
                {
                    httpStr = "https";
                } else
                {
                    httpStr = "http";
                }
                //httpプロトコルのURL生成
                urlList[idx] = httpStr + "://" + _equipment.HostName + ":" + _equipment.HttpPort + 
                    "/cgi-bin/httpdl.cgi?UID=" + response 
                    + "&STARTTIME=" + strStartTime 
                    + "&ENDTIME=" + strEndTime 
                    + "&KIND=LIST&TEMP=" + CgiSender.GetRandomValue + "&CAM=" + strCam;

                //ファイル名リスト生成
                idx++;
            }
            long length = 0;
            DownloadStatus status = DownloadStatus.NG;

            //「CHの優先度 」設定ボタン設定時、装置のMANLOGを溜めないためにエラー出力しない
            List<string> LastLogCof = new List<string>();

            // LastLogCof, declared above, holds log IDs already written during this call, so each
            // ID reaches the system error log at most once per call, however many files and
            // attempts fail.
            try
            {
                for (int innerI = 0; innerI < urlList.Length; innerI++)
                {
                    if (_stopFlg == true)
                        return (-1);

                    // fname is the save name without its folder and without .tmp; for
                    // path/x.n3n.tmp it is x.n3n, and it is used only in log lines.
                    string fname = saveFileName[innerI].Substring(saveFileName[innerI].LastIndexOf("/") + 1, saveFileName[innerI].LastIndexOf(".") - (saveFileName[innerI].LastIndexOf("/") + 1));
                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles ダウンロード開始：" + fname);
                    FileStream fileStream=null;
                    // Up to _ftpDownloadMaxRetryCountForTL + 1 attempts. Success or no data breaks
                    // out early, a WebException or failed content check falls through to the wait
                    // and the next attempt, and any other exception returns 1 at once.
                    for (int i = 0; i <=_ftpDownloadMaxRetryCountForTL; ++i)
                    {
                        try
                        {
                            if (_stopFlg == true)
                            {
                                return (-1);
                            }

                            if (_oldVerCheck)
                            {
                                // Once _oldVerCheck is set, each attempt removes
                                // DownloadFilteringNew.Length characters ending one character
                                // before the URL's last dot; since the same array slot is edited,
                                // repeated attempts remove further characters.
                                urlList[innerI] = urlList[innerI].Remove(urlList[innerI].LastIndexOf(".") - DownloadFilteringNew.Length - 1, DownloadFilteringNew.Length);
                            }

                            // Each attempt builds a fresh request with the N3n timeout on connect
                            // and reads; KeepAlive false closes the connection after each file.
                            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlList[innerI]);
                            request.ReadWriteTimeout = _ftpN3nTimeout;
                            request.Timeout = _ftpN3nTimeout;
                            request.KeepAlive = false;

                            if (_equipment.ProxySetting)
                            {
                                request.Proxy = new WebProxy(_equipment.ProxyName, _equipment.ProxyPort);
                            }
                            else
                            {
                                request.Proxy = null;
                            }

                            request.Credentials = new NetworkCredential(_equipment.UserName, _equipment.Password);
                            request.Method = "GET";
                            // The same validation callback as the raw SslStream path applies the
                            // CgiSender policy bits to this HTTPS request.
                            request.ServerCertificateValidationCallback
                                = OnRemoteCertificateValidationCallback;
                            // This sets the protocol choice for the whole process through
                            // ServicePointManager, so it also affects every later connection made
                            // in this process.
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;

                            using (WebResponse response2 = request.GetResponse())
                            {
                                using (Stream responseStream = response2.GetResponseStream())
                                {
                                    //Create File
                                    fileStream = new FileStream(saveFileName[innerI], FileMode.Create);

                                    responseStream.ReadTimeout = _ftpN3nTimeout;

                                    //Download File
                                    byte[] bytes = new byte[1024];
                                    int read = bytes.Length;
                                    // read starts at the buffer size so the loop body runs at
                                    // least once; it ends when Read returns 0 at end of stream. A
                                    // stop during the copy aborts the request, closes and deletes
                                    // the partial .tmp and returns -1.
                                    while (read != 0)
                                    {
                                        if (_stopFlg == true)
                                        {
                                            request.Abort();
                                            if (fileStream != null)
                                            {
                                                fileStream.Close();
                                                DeleteFile(saveFileName[innerI]);
                                            }
                                            return (-1);
                                        }
                                        read = responseStream.Read(bytes, 0, bytes.Length);
                                        fileStream.Write(bytes, 0, read);
                                    }
                                    // The length is captured before Close because it drives the
                                    // minimum-size check below.
                                    length = fileStream.Length;

                                    if (fileStream != null)
                                    {
                                        fileStream.Close();
                                    }
                                }
                            }

                            // str becomes the real extension in front of .tmp: for x.n3n.tmp, the
                            // first Substring gives x.n3n and the second gives .n3n.
                            string str = saveFileName[innerI].Substring(0, saveFileName[innerI].LastIndexOf("."));
                            str = str.Substring(str.LastIndexOf("."));
                            // ダウンロードファイルが最小サイズ以下だった場合は正常にダウンロードされていない可能性がある
                            if ((((str == ImageFileExtension) || (str == AudioFileExtension)) && (length <= MinimumFileSize))
                                || ((str == ImageInfoExtension) && (length <= 0)))
                            {
                                // Video or audio files of 2048 bytes or less, and info files of
                                // zero bytes, count as no data: the .tmp is deleted, no further
                                // attempts are made, and NoData does not set the return value to
                                // 1.
                                status = DownloadStatus.NoData;
                                File.Delete(saveFileName[innerI]);
                                break;
                            }

                            // x3nFileDataCheck rejects any character outside printable ASCII; a
                            // failure deletes the file and leaves status at FileDataErr, so
                            // another attempt follows after a 2-second pause.
                            if (!x3nFileDataCheck(saveFileName[innerI]))
                            {
                                status = DownloadStatus.FileDataErr;
                                File.Delete(saveFileName[innerI]);
                            }
                            else
                            {
                                //ダウンロードしたファイル名変更（拡張子を除いた）
                                status = DownloadStatus.OK;
                                // The final name is the save name without .tmp. An existing file
                                // of that name is deleted first because File.Move throws when the
                                // destination exists, and the result is reported as FileOver.
                                if (File.Exists(saveFileName[innerI].Substring(0, saveFileName[innerI].LastIndexOf("."))))
                                {
                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles ダウンロードファイル上書き：" + fname);
                                    status = DownloadStatus.FileOver;
                                    File.Delete(saveFileName[innerI].Substring(0, saveFileName[innerI].LastIndexOf(".")));
                                }
                                File.Move(saveFileName[innerI], saveFileName[innerI].Substring(0, saveFileName[innerI].LastIndexOf(".")));
                                break;
                            }
                        }
                        catch (WebException e)
                        {
                            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ★WebException ダウンロードエラー：" + e);
                            if (fileStream != null)
                            {
                                try
                                {
                                    fileStream.Close();
                                }
                                catch (IOException ex)
                                {
                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ★WebException中のIOException ダウンロードエラー：" + ex);
                                }
                            }
                            string logId = string.Empty;

                            if (e.Status == WebExceptionStatus.ProtocolError)
                            {
                                // Only a ProtocolError whose Response is an FtpWebResponse gets a
                                // status-specific log ID; any other ProtocolError, and every other
                                // WebException status, logs SYS_LOG_DOWNLOAD_CONNECT_ERR.
                                if (!(e.Response is FtpWebResponse))
                                {
                                    logId = "SYS_LOG_DOWNLOAD_CONNECT_ERR";
                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ProtocolError以外 e.Status=" + e.Status.ToString());
                                }
                                else
                                {
                                    int statusCode = (int)((FtpWebResponse)(e.Response)).StatusCode;
                                    switch (statusCode)
                                    {
                                        case 530:
                                            logId = "SYS_LOG_DOWNLOAD_LOGIN_ERR";
                                            break;
                                        case 531:
                                            logId = "SYS_LOG_DOWNLOAD_OVERLOGINS_ERR";
                                            break;
                                        case 550:
                                            // The first 550 only sets _oldVerCheck and logs
                                            // nothing, so the next attempt runs with the shortened
                                            // URL; any later 550 in this instance is logged with
                                            // its code.
                                            if (_oldVerCheck == false)
                                            {
                                                _oldVerCheck = true;
                                            }
                                            else
                                            {
                                                logId = "SYS_LOG_DOWNLOAD_OTHERS_ERR" + string.Format("/[{0}]", statusCode);
                                            }
                                            break;
                                        default:
                                            logId = "SYS_LOG_DOWNLOAD_OTHERS_ERR" + string.Format("/[{0}]", statusCode);
                                            break;
                                    }
                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ProtocolError Status Code :" + statusCode.ToString());
                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ProtocolError Status Description :" + ((FtpWebResponse)(e.Response)).StatusDescription);

                                }

                            } else
                            {
                                logId = "SYS_LOG_DOWNLOAD_CONNECT_ERR";

                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ProtocolError以外 e.Status=" + e.Status.ToString());

                            }
                            
                            // An ID is written to the system error log only when FtpUserName is
                            // non-empty, and otherwise only to APLog; either way it is added to
                            // LastLogCof so repeats in this call are skipped.
                            if (!string.IsNullOrEmpty(logId))
                            {
                                bool mattch = false;
                                for (int n = 0; n < LastLogCof.Count; n++)
                                {
                                    if (logId == LastLogCof[n])
                                    {
                                        mattch = true;
                                        break;
                                    }
                                }
                                if (mattch == false )
                                {
                                    if ((_equipment.FtpUserName != null) && (_equipment.FtpUserName != ""))
                                    {
                                        ASDBRemoteObjectWrapper.AddSystemErrorLogExt(logId, _equipment.EquipmentId, 0, _equipment.FtpUserName);
                                    }
                                    else
                                    {
                                        APLog.Print("briveBex", APLog.LogLevel.ERROR, string.Format("システムログ 出力エラー logId = {0}", logId));
                                    }
                                    //出力したエラー番号をリストに保存する
                                    LastLogCof.Add(logId);
                                }
                            }
                            status = DownloadStatus.NG;
                            
                        }
                        catch (Exception e)
                        {
                            // Any non-WebException ends the whole call with 1; the return passes
                            // through the finally, which releases the UID.
                            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ★Exception ダウンロードエラー：" + e);
                            if (fileStream != null)
                            {
                                try
                                {
                                    fileStream.Close();
                                }
                                catch (IOException ex)
                                {
                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles() ★Exception中のIOException ダウンロードエラー：" + ex);
                                }
                            }
                            status = DownloadStatus.NG;
                            ret = 1;
                            return (ret);
                        }

                        // A stop seen after an attempt removes that file's .tmp and returns -1,
                        // skipping the remaining files.
                        if (_stopFlg == true)
                        {
                            DeleteFile(saveFileName[innerI]);
                            return (-1);
                        }

                        // Reached only after an attempt that did not break, that is, after a
                        // WebException or a failed content check.
                        APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles ダウンロード失敗リトライ");

                        //リトライ時のエラーは無視し、ディスクに書き込まれない事はエラーとしないが
                        //この後エラー
                        if (i < _ftpDownloadMaxRetryCountForTL)
                        {
                            // No pause follows the last attempt. A content-check failure waits 2
                            // seconds, and a WebException waits _collectRetryInterval seconds.
                            if (status == DownloadStatus.FileDataErr)
                            {
                                //インターバル処理
                                Thread.Sleep((2*1000));//ms
                            }
                            else
                            {
                                //インターバル処理
                                Thread.Sleep(_collectRetryInterval*1000);//ms
                            }
                        }
                    }
                    // OK, NoData and FileOver leave ret unchanged; any other final status, such as
                    // NG or FileDataErr, sets ret to 1, and the loop still goes on to the next
                    // file.
                    switch (status)
                    {
                        case DownloadStatus.OK:
                            break;
                        case DownloadStatus.NoData:
                            break;
                        case DownloadStatus.FileOver:
                            break;
                        default:
                            ret = 1;
                            break;
                    }
                    // ストリームを解放する
                    if (fileStream != null)
                    {
                        // fileStream is non-null after any attempt that opened it, so this also
                        // runs after success; the .tmp has already been moved by then, so
                        // DeleteFile finds nothing, while after a failed read it removes the
                        // partial .tmp.
                        fileStream.Close();
                        fileStream.Dispose();
                        fileStream = null;

                        DeleteFile(saveFileName[innerI]);
                    }
                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.SvStartDownloadFiles ダウンロード終了：" + fname);

                    // Pause in milliseconds after each file, taken from getN3nSplitInterval.
                    Thread.Sleep(_getN3nSplitInterval);
                }
            }
            catch (Exception e)
            {
                // Exceptions raised outside the per-attempt handlers, such as from Thread.Sleep or
                // the logging calls, are passed to ExceptionManager; the finally still releases
                // the UID.
                ExceptionManager.Instance.ThrowException(e);
            }
            finally
            {
                // Runs on every path after a successful logon, including the -1 and 1 returns
                // inside the try.
                RecorderLogOnCgiSender.Instance.ReleaseRecorderUId(_equipment.HostName, _equipment.HttpPort, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.SslFlag, response);
            }
            return ret;
        }

        /// <summary>
        /// ダウンロードを停止し、ロックを解放する。
        /// 停止完了するまで復帰しないので、画面スレッド
        /// からは本メソッドは呼ばないことを推奨する。
        /// </summary>
        public void StopDownloadFiles()
        {
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.StopDownloadFiles()");
            // Sets the flag that HttpDownloadThread checks between files, before each attempt and
            // before each read, then blocks until the async call finishes. The wait can therefore
            // last until the current read returns or times out. The flag is not cleared here.
            _stopFlg = true;
            if (_asynResult != null)
            {
               _asynResult.AsyncWaitHandle.WaitOne();// ダウンロード終了待ち合わせ
            }
        }

        /// <summary>
        /// ダウンロードを停止する。
        /// </summary>
        public void SvStopDownloadFiles()
        {
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.StopDownloadFiles()");
            // Only sets the flag and returns without waiting; SvStartDownloadFiles runs on its
            // caller's thread and returns -1 at its next flag check.
            _stopFlg = true;
        }

        #endregion 公開メソッド

        #region 非公開メソッド

        /// <summary>
        /// Runs on the thread started by StartDownloadFiles. It optionally copies the viewer into
        /// path, then for each name it obtains a UID, sends a raw GET to httpdl.cgi over a
        /// TcpClient, which goes through the proxy when set and is wrapped in SslStream when
        /// SslFlag is set, and parses the reply as headers and data parts. After every attempt,
        /// including logon failures and early returns, its finally raises DownloadFinalEvent unless
        /// stopped and a DownloadEvent carrying the status.
        /// </summary>
        private void HttpDownloadThread(string[] saveFileName, string subFolder, string[] downloadFileName, briveBexComponent equipment, string path, bool viewerCheck, bool audioCheck)
        {
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread()");

            // Shared across files and attempts; the outer finally reads it to decide whether files
            // listed in outputFileNames are deleted.
            DownloadStatus downloadStatus = DownloadStatus.NG;

            // N3vsetupCopy
            ViewerCopyResult viewerCopyStatus = ViewerCopyResult.SKIP;
            if (viewerCheck)
            {
                try
                {
                    string osLanguage = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault");
                    System.IO.DriveInfo drive = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(path));
                    // When the LanguageDefault setting is "ja" or the destination is a CD-ROM
                    // drive, the whole Viewer tree is copied under path; otherwise only
                    // n3vsetupnx.exe is copied to path.
                    if (osLanguage == "ja" || drive.DriveType == System.IO.DriveType.CDRom)
                    {
                        string[] files = Directory.GetFiles(ConstantManager.GetAssemblyPath() + ViewerDir, "*", SearchOption.AllDirectories);
                        Directory.CreateDirectory(path + "/bin");
                        foreach (string file in files)
                        {
                            int ind = file.LastIndexOf(ViewerDir);
                            // fileName keeps whatever follows the last /Viewer in the source path,
                            // starting with a separator, so appending it to path rebuilds the
                            // relative layout; only path/bin is created beforehand.
                            string fileName = file.Substring(ind+ViewerDir.Length);
                            File.Copy(file, path + fileName, true);
                        }
                    }
                    else
                    {
                        string dstPath = path + ViewerName;
                        File.Copy(ConstantManager.GetAssemblyPath() + ViewerName, dstPath, true);
                    }
                    // A viewer copy failure only sets NG for DownloadFinalEvent; the downloads
                    // still go ahead.
                    viewerCopyStatus = ViewerCopyResult.OK;
                }
                catch (Exception e)
                {
                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() ★Exception n3vsetupCopyエラー：" + e);
                    viewerCopyStatus = ViewerCopyResult.NG;
                }
            }


            // Full paths of files written for the current name. The list is cleared after a file
            // ends OK, FileOver or NoData, so the outer finally deletes only what the current or
            // failed file left.
            List<string> outputFileNames = new List<string>();
            try
            {

                for (int innerI = 0; innerI < downloadFileName.Length; innerI++)
                {
                    // A stop between files returns here, and the outer finally then deletes any
                    // files still listed.
                    if (_stopFlg == true) return;

                    //ファイル名をLog,開始時刻,終了時刻,Nへ分解

                    string FileName = string.Empty;
                    string LastFileName = string.Empty;
                    string DstFolder = string.Empty;
                    int Cam = 1;
                    string HttpStartTime = string.Empty;
                    string HttpEndTime = string.Empty;
                    string HttpKind = string.Empty;

                    try
                    {
                        // The pattern removes an underscore followed by two characters, three
                        // times in a row, which is the _00_00_00 filter, so
                        // 001_S_6000_00_00_00.n3r becomes 001_S_6000.n3r.
                        FileName = System.Text.RegularExpressions.Regex.Replace(Path.GetFileName(downloadFileName[innerI]), "_.._.._..", "");
                        // The destination folder is taken from the save path; the .tmp name itself
                        // is never written, since file names come from the reply headers.
                        DstFolder = Path.GetDirectoryName(saveFileName[innerI]) + '\\';
                        // LastFileName is the save name, minus .tmp, with FileName removed:
                        // path/HOST_001_S_6000.n3r.tmp gives "HOST_", and the per-folder form
                        // path/HOST/001_S_6000.n3r.tmp gives "". It is prefixed to each finished
                        // file's name.
                        LastFileName = Path.GetFileNameWithoutExtension(saveFileName[innerI]).Replace(FileName, "");

                        string[] divFileName = FileName.Split(new char[] { '_' });
                        // Inserting from the right keeps earlier indexes valid, so YYMMDDhhmmss
                        // becomes 20YY/MM/DD hh:mm:ss.
                        string dateString = ("20" + divFileName[1]).Insert(12, ":").Insert(10, ":").Insert(8, " ").Insert(6, "/").Insert(4, "/");

                        DateTime date;
                        // With the LanguageSetting value "th", the string is parsed in the current
                        // culture; otherwise it is parsed in invariant culture.
                        string os_language = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
                        if (os_language == "th")
                        {
                            date = DateTime.Parse(dateString);
                        }
                        else
                        {
                            date = DateTime.Parse(dateString, CultureInfo.InvariantCulture);
                        }
                        // The parsed time is treated as the equipment's local time and converted,
                        // so the request's STARTTIME is sent in GMT.
                        AsDateTime asdate = EquipmentManager.ToAsDateTime(_equipment.EquipmentId, date);

                        string DivEndTime = divFileName[2].Split(new char[] { '.' })[0];

                        // hour and minutes go into TimeSpan's minutes and seconds slots, so the
                        // duration part "6000" adds 60 minutes and "3015" adds 30 minutes 15
                        // seconds to the GMT start.
                        int hour = int.Parse(DivEndTime.Remove(2));
                        int minutes = int.Parse(DivEndTime.Remove(0, 2));
                        DateTime EndTime = asdate.Gmt.Add(new TimeSpan(0, hour, minutes));

                        Cam = int.Parse(divFileName[0]);
                        HttpStartTime = asdate.Gmt.ToString("yyMMddHHmmss");
                        HttpEndTime = EndTime.ToString("yyMMddHHmmss");
                    }
                    catch (Exception e)
                    {
                        // A name that cannot be parsed raises one NG event and ends the whole
                        // thread, so the remaining names are not attempted.
                        APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("DownLoadComponent.HttpDownloadThread() Invalid date time parse：{0}, start:{1}, end:{2}, Error:{3}", DstFolder, HttpStartTime, HttpEndTime, e));
                        FtpDownloadEvent(new DownloadEventArgs(FileName, subFolder, DownloadStatus.NG, downloadFileName.Length));
                        return;
                    }

                    // KIND is N3 with audio, or N3VO for video only when audioCheck is false.
                    HttpKind = N3R;
                    if (audioCheck == false)
                    {
                        APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("DownLoadComponent.HttpDownloadThread() Video Only."));
                        HttpKind = N3R_VIDEO_ONLY;
                    }

                    APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("DownLoadComponent.HttpDownloadThread() ダウンロード開始：{0}, start:{1}, end:{2}", DstFolder, HttpStartTime, HttpEndTime));

                    LogOnResult iLogCode;
                    // Up to _ftpDownloadMaxRetryCount + 1 attempts, 3 by default, with no pause
                    // between them. Only a logon failure moves on to another attempt; success,
                    // stop and every exception break out after one attempt.
                    for (int i = 0; i <= _ftpDownloadMaxRetryCount; ++i)
                    {
                        iLogCode = LogOnResult.ERR_OTHER;

                        bool fileOverwrote = false;
                        string response = string.Empty;
                        string sendMessage = string.Empty;
                        try
                        {
                            if (_stopFlg == true) return;

                            //認証トーク取得
                            iLogCode = RecorderLogOnCgiSender.Instance.AcquireRecorderUId(equipment.HostName, equipment.HttpPort, equipment.UserName, equipment.Password, equipment.ProxySetting, equipment.ProxyName, equipment.ProxyPort, equipment.SslFlag, ref response);
                            // Each logon failure is mapped to one system log ID, written once per
                            // run by AppendSystemLog; the continue still runs the finally, so an
                            // NG event is raised for every failed attempt.
                            if (iLogCode != LogOnResult.SUCCESS)
                            {
                                if (iLogCode == LogOnResult.ERR_CERT)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.WARN, "証明書エラーログ書き込み");
                                    downloadStatus = DownloadStatus.NG;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR, equipment.EquipmentId, equipment.UserName);
                                }
                                else if (iLogCode == LogOnResult.ERR_CERT_TERM)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.WARN, "証明書エラーログ書き込み(証明書期限切れエラー)");
                                    downloadStatus = DownloadStatus.NG;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR_EXPIRED_DATE, equipment.EquipmentId, equipment.UserName);
                                }
                                else if (iLogCode == LogOnResult.ERR_CERT_ADDR)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.WARN, "証明書エラーログ書き込み(証明書アクセス先違いエラー)");
                                    downloadStatus = DownloadStatus.NG;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR_NAME_MISMATCH, equipment.EquipmentId, equipment.UserName);
                                }
                                else if (iLogCode == LogOnResult.ERR_CONNECT)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.WARN, "証明書エラーログ書き込み(HTTPエラー)");
                                    downloadStatus = DownloadStatus.NG;
                                    AppendSystemLog(SYS_LOG_CERTIFICATE_ERR_HTTP, equipment.EquipmentId, equipment.UserName);
                                }
                                else
                                {
                                    downloadStatus = DownloadStatus.NG;
                                    AppendSystemLog(SYS_LOG_DOWNLOAD_ERR, equipment.EquipmentId, equipment.UserName);
                                }
                                continue;
                            }

                            // The Start event is posted once per successful logon, before the
                            // request is sent.
                            FtpDownloadEvent(new DownloadEventArgs(FileName, subFolder, DownloadStatus.Start, downloadFileName.Length));

                            // The request is written by hand as HTTP/1.1 with a Host header and no
                            // Connection header; the reply is read until the server closes the
                            // stream.
                            sendMessage = "GET /cgi-bin/httpdl.cgi?UID="
                                + response
                                + "&STARTTIME=" + HttpStartTime
                                + "&ENDTIME=" + HttpEndTime
                                + "&KIND=" + HttpKind
                                + "&ALTER=0"
                                + "&TEMP=" + CgiSender.GetRandomValue
                                + "&CAM=" + Cam.ToString()
                                + "&PC=AS60"
                                + "&PRE=OFF HTTP/1.1\r\n"
                                + "Host: " + equipment.HostName + "\r\n"
                                + "\r\n";
                            Byte[] sendBytes = Encoding.UTF8.GetBytes(sendMessage);

                            // GetTcpClient either connects directly or returns the socket of a
                            // proxy CONNECT tunnel; both have 35-second socket timeouts.
                            using (TcpClient tcpc = GetTcpClient(equipment.HostName, equipment.HttpPort, equipment.ProxySetting, equipment.ProxyName, equipment.ProxyPort))
                            {
                                // A client that is not connected ends the whole thread, not just
                                // this attempt; the finally still raises the NG event.
                                if (tcpc.Connected == false)
                                {
                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Disconnect");
                                    downloadStatus = DownloadStatus.NG;
                                    tcpc.Close();
                                    return;
                                }

                                // The UID is masked as **** in the logged request.
                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Send : " + (string.IsNullOrEmpty(response) ? sendMessage : sendMessage.Replace(response, "****")));

                                Stream stream = null;
                                // The plain path sets 30-second stream timeouts; the read below
                                // then throws once a wait goes past that.
                                if (equipment.SslFlag == false)
                                {
                                    NetworkStream networkStream = tcpc.GetStream();
                                    if (networkStream.CanTimeout)
                                    {
                                        networkStream.ReadTimeout = 30 * 1000;
                                        networkStream.WriteTimeout = 30 * 1000;
                                    }
                                    networkStream.Write(sendBytes, 0, sendBytes.Length);

                                    stream = networkStream;

                                }
                                else
                                {
                                    // AuthenticateAsClient checks the certificate against HostName
                                    // through OnRemoteCertificateValidationCallback; a rejection
                                    // throws, which the general catch turns into NG.
                                    var sslStream = new SslStream(
                                        tcpc.GetStream(),
                                        false,
                                        new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback));
                                    sslStream.AuthenticateAsClient(equipment.HostName);
                                    if (sslStream.CanTimeout)
                                    {
                                        sslStream.ReadTimeout = 30 * 1000;
                                        sslStream.WriteTimeout = 30 * 1000;
                                    }
                                    sslStream.Write(sendBytes, 0, sendBytes.Length);
                                    
                                    stream = sslStream;

                                }

                                // Parser state: byteList holds bytes not yet consumed,
                                // tempFileName and prevFileName come from the latest header,
                                // currentFileName is the temp file being filled, isData is true
                                // inside a data part, and statusSw is the time of the last status
                                // CGI.
                                List<byte> byteList = new List<byte>();
                                string tempFileName = string.Empty;
                                string prevFileName = string.Empty;
                                string currentFileName = string.Empty;
                                Boolean isData = false;
                                DateTime statusSw = System.DateTime.Now;

                                // Reads up to 1 MiB at a time.
                                Byte[] readBytes = new Byte[1024 * 1024];
                                while (true)
                                {
                                    // A stop leaves the read loop; the outer file loop returns at
                                    // its next flag check.
                                    if (_stopFlg == true)
                                    {
                                        break;
                                    }

                                    int readLength;
                                    try
                                    {
                                        // Any read error is rethrown as a plain Exception, so it
                                        // is handled by the general catch as NG rather than by the
                                        // IOException catch as CancelData.
                                        readLength = stream.Read(readBytes, 0, readBytes.Length);
                                    }
                                    catch
                                    {
                                        throw new Exception("stream.Read Error");
                                    }

                                    // End of stream: the leftover bytes may still hold a final
                                    // header that names the finished file.
                                    if (readLength == 0)
                                    {
                                        APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() No data");
                                        if (GetFileName(byteList, ref tempFileName, ref prevFileName) == false)
                                        {
                                            // The closing part (no temp file name) is taken below when its header comes in two
                                            // reads and leaves nothing here; that reply is complete, not an error.
                                            if (((HttpKind == N3R) || (HttpKind == N3R_VIDEO_ONLY)) && (Encoding.UTF8.GetString(byteList.ToArray()).Contains("--myboundary") == false)
                                                && ((isData == false) || (string.IsNullOrEmpty(tempFileName) == false)))
                                            {
                                                // For N3 kinds, leftover bytes without a boundary,
                                                // while not inside a data part or while a temp name
                                                // is set, are treated as a reply format this
                                                // recorder does not support; the attempt ends with
                                                // NG and the thread returns.
                                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Header area No data error. IP=" + equipment.HostName);
                                                AppendSystemLog(SYS_LOG_DOWNLOAD_NOT_COMPATIBLE_VER_ERR, equipment.EquipmentId, equipment.UserName);

                                                downloadStatus = DownloadStatus.NG;
                                                stream.Close();
                                                tcpc.Close();
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Each header's X-Prev-Filename names the file that
                                            // has just finished, so the temp file being filled is
                                            // renamed to LastFileName plus that name; an existing
                                            // file of that name is deleted first and the attempt
                                            // becomes FileOver.
                                            if ((string.IsNullOrEmpty(currentFileName) == false) && (File.Exists(DstFolder + currentFileName)))
                                            {
                                                if (File.Exists(DstFolder + LastFileName + prevFileName))
                                                {
                                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Prev file" + prevFileName + " was been same file name in " + DstFolder + ".");

                                                    fileOverwrote = true;

                                                    File.Delete(DstFolder + LastFileName + prevFileName);
                                                }
                                                File.Move(DstFolder + currentFileName, DstFolder + LastFileName + prevFileName);
                                            }

                                            // Both the new temp name and the renamed file are
                                            // recorded so that a failure or stop can delete them.
                                            currentFileName = tempFileName;
                                            if (string.IsNullOrEmpty(currentFileName) == false)
                                            {
                                                outputFileNames.Add(DstFolder + currentFileName);
                                            }
                                            if (string.IsNullOrEmpty(prevFileName) == false)
                                            {
                                                outputFileNames.Add(DstFolder + LastFileName + prevFileName);
                                            }
                                        }

                                        // The end of stream always leaves the read loop, and the
                                        // attempt then ends as OK or FileOver.
                                        break;
                                    }

                                    // currentListLength is the byte count before this read is
                                    // appended. In data mode, when no boundary is found, only
                                    // those older bytes are written, and the newest read stays
                                    // buffered so a boundary split across two reads can still be
                                    // found.
                                    int currentListLength = byteList.Count;
                                    List<byte> readData = new List<byte>(readBytes).GetRange(0, readLength);
                                    byteList.AddRange(readData);
                                    // Header mode: bytes are collected until GetFileName finds the
                                    // temp name, the previous name and the status-0 line together.
                                    if (isData == false)
                                    {
                                        if (GetFileName(byteList, ref tempFileName, ref prevFileName) == false)
                                        {
                                            //ステータスエラー：撮画像取得NG
                                            int statusIndex = FindSubBytes(byteList.ToArray(), SEARCH_KEY_STATUS_ERROR_1);
                                            // Status 1 means no recorded data: the attempt ends as
                                            // NoData and the thread returns, so later names are
                                            // not fetched.
                                            if (statusIndex != -1)
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() No data");
                                                downloadStatus = DownloadStatus.NoData;
                                                stream.Close();
                                                tcpc.Close();
                                                return;
                                            }

                                            //ステータスエラー：JPEG変換NG
                                            //ステータスエラー：アプリケーション起動NG
                                            int statusIndex1 = FindSubBytes(byteList.ToArray(), SEARCH_KEY_STATUS_ERROR_2);
                                            int statusIndex2 = FindSubBytes(byteList.ToArray(), SEARCH_KEY_STATUS_ERROR_3);
                                            // Status 2 or 3 ends the attempt and the thread with
                                            // NG.
                                            if ((statusIndex1 != -1) || (statusIndex2 != -1))
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() JPEG or Exec Over");
                                                downloadStatus = DownloadStatus.NG;
                                                stream.Close();
                                                tcpc.Close();
                                                return;
                                            }

                                            // 10MBを超えてもヘッダ終了が来ない場合はエラー終了する
                                            if (byteList.Count > 10 * 1024 * 1024)
                                            {
                                                // No complete header within 10 MiB of buffered bytes
                                                // ends the attempt and the thread with NG.
                                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Header area 10MB over error.");
                                                downloadStatus = DownloadStatus.NG;
                                                stream.Close();
                                                tcpc.Close();
                                                return;
                                            }
                                            // continue skips the status CGI check below, so none
                                            // is sent while a header is still incomplete.
                                            continue;
                                        }
                                        else
                                        {
                                            // Same rename as at end of stream: the file just
                                            // filled takes its final name from the new header's
                                            // X-Prev-Filename.
                                            if ((string.IsNullOrEmpty(currentFileName) == false) && (File.Exists(DstFolder + currentFileName)))
                                            {
                                                if (File.Exists(DstFolder + LastFileName + prevFileName))
                                                {
                                                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Prev file" + prevFileName + " was been same file name in " + DstFolder + ".");

                                                    fileOverwrote = true;

                                                    File.Delete(DstFolder + LastFileName + prevFileName);
                                                }
                                                File.Move(DstFolder + currentFileName, DstFolder + LastFileName + prevFileName);
                                            }

                                            // A file already named like the new temp file is
                                            // deleted, so the appends below start from an empty
                                            // file; the attempt becomes FileOver.
                                            if ((string.IsNullOrEmpty(tempFileName) == false) && (File.Exists(DstFolder + tempFileName)))
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Temp file" + tempFileName + " was been same file name in " + DstFolder + ".");

                                                fileOverwrote = true;

                                                File.Delete(DstFolder + tempFileName);
                                            }

                                            currentFileName = tempFileName;
                                            if (string.IsNullOrEmpty(currentFileName) == false)
                                            {
                                                outputFileNames.Add(DstFolder + currentFileName);
                                            }
                                            if (string.IsNullOrEmpty(prevFileName) == false)
                                            {
                                                outputFileNames.Add(DstFolder + LastFileName + prevFileName);
                                            }

                                            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Data start");
                                            // GetFileName has already removed the header, so the
                                            // next pass treats byteList as data.
                                            isData = true;
                                        }
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(tempFileName) == false)
                                        {
                                            // When the boundary is found, only the bytes before it
                                            // are written and isData goes false, so the boundary
                                            // and the next header stay in byteList for header
                                            // mode.
                                            int bondary = FindSubBytes(byteList.ToArray(), SEARCH_KEY_BOUNDARY);
                                            if (bondary != -1)
                                            {
                                                currentListLength = bondary;
                                                isData = false;
                                                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() Data end");
                                            }
                                            // Append mode lets successive reads build one file;
                                            // the file is opened and closed once per read.
                                            using (System.IO.FileStream fileStream
                                                    = new System.IO.FileStream(DstFolder + tempFileName,
                                                                System.IO.FileMode.Append, System.IO.FileAccess.Write))
                                            {
                                                byte[] writeBytes = byteList.ToArray();
                                                fileStream.Write(writeBytes, 0, currentListLength);
                                                byteList.RemoveRange(0, currentListLength);
                                            }
                                        }
                                        else
                                        {
                                            // Without a temp name, data bytes are only logged and
                                            // stay in byteList.
                                            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() No File Name : Data List = " + Encoding.UTF8.GetString(byteList.ToArray()));
                                        }
                                    }

                                    // Once more than 10 seconds have passed since the last one, a
                                    // status CGI is sent with the same UID, and the timer
                                    // restarts.
                                    if ((System.DateTime.Now - statusSw) > (new System.TimeSpan(0, 0, 10)))
                                    {
                                        var hCon = new HttpConnection(equipment.HostName, equipment.HttpPort, equipment.ProxyName, equipment.ProxyPort, equipment.ProxySetting, equipment.SslFlag, true);
                                        StatusCgiSender.SendStatusCgi(response, hCon, _equipment.EquipmentType.CatalogName);
                                        statusSw = System.DateTime.Now;
                                    }

                                }

                                stream.Close();
                                tcpc.Close();
                            }

                            // Reached after end of stream or a stop; any file rename during this
                            // attempt turns OK into FileOver.
                            downloadStatus = DownloadStatus.OK;
                            if (fileOverwrote)
                            {
                                downloadStatus = DownloadStatus.FileOver;
                            }
                            break;
                        }
                        catch (IOException e)
                        {
                            // Other IOExceptions, for example from file operations or the
                            // SslStream write, end the attempt as CancelData, and its files are
                            // deleted by the outer finally.
                            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() ★IOException ダウンロードエラー：" + e);
                            downloadStatus = DownloadStatus.CancelData;
                            break;
                        }
                        catch (Exception e)
                        {
                            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() ★Exception ダウンロードエラー：" + e);
                            downloadStatus = DownloadStatus.NG;
                            break;
                        }
                        finally
                        {
                            // The UID is released only when this attempt's logon succeeded and
                            // returned one.
                            if ((iLogCode == LogOnResult.SUCCESS)
                                && (string.IsNullOrEmpty(response) == false))
                            {
                                RecorderLogOnCgiSender.Instance.ReleaseRecorderUId(_equipment.HostName, _equipment.HttpPort, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.SslFlag, response);
                            }

                            // The final event is raised once per attempt, not once per run, and
                            // only when no stop was requested.
                            if (_stopFlg == false)
                            {
                                //終了を通知
                                FtpDownloadFinalEvent(new DownloadFinalEventArgs(viewerCopyStatus));
                            }
                            // Only .mp4, .n3r and .n3a outputs are reported, compared
                            // case-insensitively through ToUpper and passed as bare file names.
                            List<string> lstOutputFiles = outputFileNames.Where(data => (Path.GetExtension(data).ToUpper() == ".MP4" || Path.GetExtension(data).ToUpper() == ".N3R" || Path.GetExtension(data).ToUpper() == ".N3A")).Select(data => Path.GetFileName(data)).ToList();

                            FtpDownloadEvent(new DownloadEventArgs(FileName, subFolder, downloadStatus, downloadFileName.Length, lstOutputFiles));
                        }

                    }

                    // Clearing after OK, FileOver or NoData keeps those files from deletion; after
                    // NG or CancelData the list is kept for the outer finally.
                    if (downloadStatus != DownloadStatus.NG && downloadStatus != DownloadStatus.CancelData)
                    {
                        outputFileNames.Clear();
                    }
                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread ダウンロード終了：" + FileName);

                }

                return;
            }
            catch (Exception e)
            {
                // Exceptions outside the per-attempt handlers go to ExceptionManager, and the
                // finally below still runs.
                ExceptionManager.Instance.ThrowException(e);
                return;
            }
            finally
            {
                // On a stop or a final NG or CancelData, every file still listed, temp or renamed,
                // is deleted.
                if( (_stopFlg == true) || (downloadStatus == DownloadStatus.NG) || (downloadStatus==DownloadStatus.CancelData))
                {
                    foreach (string outputFileName in outputFileNames)
                    {
                        if (string.IsNullOrEmpty(outputFileName) == false)
                        {
                            if (File.Exists(outputFileName))
                            {
                                File.Delete(outputFileName);
                            }
                        }
                    }
                }
                
                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.HttpDownloadThread() END");
            }
        }

        /// <summary>
        /// ダウンロードファイルの削除
        /// </summary>
        /// <param name="deleteFileName">削除するファイル名(パス付き)</param>
        protected static void DeleteFile(string deleteFileName)
        {
            // Missing files are skipped, and deletion errors are only logged so callers continue.
            APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.DeleteFile()");
            if (string.IsNullOrEmpty(deleteFileName) == false)
            {
                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownloadComponent ダウンロードファイル削除：" + deleteFileName);
                try
                {
                    if (File.Exists(deleteFileName) == true)
                    {
                        File.Delete(deleteFileName);
                    }
                }
                catch (Exception e)
                {
                    APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.DeleteFile() ★Exception ダウンロードファイル削除エラー：" + e);
                }
            }

        }

        /// <summary>
        /// Reads the file as Shift_JIS lines and returns false on the first character below 0x20 or
        /// at or above 0x7F, such as a tab or any non-ASCII character; ReadLine strips line breaks,
        /// so they pass. An empty file returns true, and an I/O error returns false.
        /// </summary>
        private bool x3nFileDataCheck(string filePath)
        {
            bool ret = true;
            try
            {
                System.IO.StreamReader sr = null;
                // ファイルを開く
                sr = new System.IO.StreamReader(filePath, Encoding.GetEncoding("Shift_JIS"));
                string buf;
                while((buf = sr.ReadLine()) != null)
                {
                    char[] moji = buf.ToCharArray();
                    for (int i = 0; i < moji.Length; ++i)
                    {
                        if( ( moji[i] < (char)0x20 ) || ( moji[i] >= (char)0x7f ) )
                        {
                            ret = false;
                            break;
                        }
                    }
                    if (ret == false)
                    {
                        break;
                    }
                }
                sr.Close();
            }
            catch( Exception ex )
            {
                ret = false;
                APLog.Print("briveBex", APLog.LogLevel.WARN, "DownLoadComponent.FileDataCheck() ★Exception ex =" + ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Validation callback for the proxy CONNECT request in GetTcpClient. Bit 1 of SslPlocyMode
        /// turns checking on, and with it clear every certificate is accepted. Bit 2 makes
        /// time-only chain errors and the date check fatal, bit 4 rejects name mismatches, and bit
        /// 8 skips the name check when the request host is an IPv4 address.
        /// </summary>
        private bool OnRemoteCertificateValidationCallback2(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            //証明書が空の場合は証明書チェック設定に従い結果を返す。
            if ((sender == null) || (certificate == null) || (chain == null))
            {
                APLog.Print("briveBex", APLog.LogLevel.WARN, "OnRemoteCertificateValidationCallback　nullの為証明書チェック設定に従い結果を返す");
                // When sender, certificate or chain is null, the result depends only on bit 1:
                // clear accepts and set rejects.
                return (CgiSender.Instance.SslPlocyMode & 1) != 1;
            }

            bool retValue = true;

            //申請時に使用した設定を使用する
            if ((CgiSender.Instance.SslPlocyMode & 1) == 1)
            {
                //チェーン証明書の有効性の検証
                if ((retValue == true)
                    && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors))
                {
                    bool addrMismatch = false;
                    bool ctfMismatch = false;
                    if (chain.ChainElements.Count > 0)
                    {
                        // Any chain status other than NotTimeValid rejects the certificate
                        // outright, while NotTimeValid alone rejects only under bit 2. Chain
                        // errors with no chain elements set neither flag, so this step lets them
                        // pass.
                        foreach (var element in chain.ChainStatus)
                        {
                            if (element.Status == X509ChainStatusFlags.NotTimeValid)
                            {
                                addrMismatch = true;
                            }
                            else
                            {
                                ctfMismatch = true;
                            }
                        }
                    }

                    if (ctfMismatch)
                    {
                        retValue = false;
                    }
                    else
                    {
                        if (addrMismatch && ((CgiSender.Instance.SslPlocyMode & 2) == 2))
                        {
                            retValue = false;
                        }
                    }
                }

                //リモート証明書が利用できない
                if ((retValue == true)
                    && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable))
                {
                    retValue = false;
                }

                //チェーン証明書の整合性確認
                if (retValue == true)
                {
                    // A certificate whose validity dates do not cover the chain's verification
                    // time is rejected only when bit 2 is set.
                    if (validationServerCertificate(certificate, chain) == false)
                    {
                        if ((CgiSender.Instance.SslPlocyMode & 2) == 2)
                        {
                            retValue = false;
                        }
                    }
                }

                //一部のrootCA3以下の証明書は正引確認でエラーになるため、IPの場合はスキップ出来る様変更
                if (retValue == true)
                {
                    if ((CgiSender.Instance.SslPlocyMode & 4) == 4)
                    {
                        bool networkCheck = false;
                        if ((CgiSender.Instance.SslPlocyMode & 8) == 8)
                        {
                            //IP版はチェックをスキップ
                            if (Uri.CheckHostName((sender as HttpWebRequest).Address.Host) == UriHostNameType.IPv4)
                            {
                                networkCheck = false;
                            }
                            else
                            {
                                networkCheck = true;
                            }
                        }
                        else
                        {
                            networkCheck = true;
                        }
                        //ネットワーク名 または　ネットワーク証明書のエラーチェック
                        if (networkCheck)
                        {
                            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
                            {
                                retValue = false;
                            }
                        }
                    }
                }
            }
            return retValue;

        }

        /// <summary>
        /// Validation callback shared by the HttpWebRequest in SvStartDownloadFiles and the
        /// SslStream in HttpDownloadThread; it applies the same SslPlocyMode bits as the proxy
        /// callback. For the IPv4 test it uses the request's host when sender is an HttpWebRequest
        /// and otherwise falls back to the equipment's HostName.
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            //証明書が空の場合は証明書チェック設定に従い結果を返す。
            if ((sender == null) || (certificate == null) || (chain == null))
            {
                APLog.Print("briveBex", APLog.LogLevel.WARN, "OnRemoteCertificateValidationCallback　nullの為証明書チェック設定に従い結果を返す");
                return (CgiSender.Instance.SslPlocyMode & 1) != 1;
            }

            bool retValue = true;

            //申請時に使用した設定を使用する
            if ((CgiSender.Instance.SslPlocyMode & 1) == 1)
            {
                //チェーン証明書の有効性の検証
                if ((retValue == true)
                    && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors))
                {
                    bool addrMismatch = false;
                    bool ctfMismatch = false;
                    if (chain.ChainElements.Count > 0)
                    {
                        // Only NotTimeValid entries count as time-only; any other status sets
                        // ctfMismatch and rejects the certificate.
                        foreach (var element in chain.ChainStatus)
                        {
                            if (element.Status == X509ChainStatusFlags.NotTimeValid)
                            {
                                addrMismatch = true;
                            }
                            else
                            {
                                ctfMismatch = true;
                            }
                        }
                    }

                    if (ctfMismatch)
                    {
                        retValue = false;
                    }
                    else
                    {
                        if (addrMismatch && ((CgiSender.Instance.SslPlocyMode & 2) == 2))
                        {
                            retValue = false;
                        }
                    }
                }

                //リモート証明書が利用できない
                if ((retValue == true)
                    && ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable))
                {
                    retValue = false;
                }

                //チェーン証明書の整合性確認
                if (retValue == true)
                {
                    if (validationServerCertificate(certificate, chain) == false)
                    {
                        if ((CgiSender.Instance.SslPlocyMode & 2) == 2)
                        {
                            retValue = false;
                        }
                    }
                }

                //一部のrootCA3以下の証明書は正引確認でエラーになるため、IPの場合はスキップ出来る様変更
                if (retValue == true)
                {
                    if ((CgiSender.Instance.SslPlocyMode & 4) == 4)
                    {
                        bool networkCheck = false;
                        if ((CgiSender.Instance.SslPlocyMode & 8) == 8)
                        {
                            //IP版はチェックをスキップ
                            if (Uri.CheckHostName((sender is HttpWebRequest) ? ((HttpWebRequest)sender).Address.Host : _equipment.HostName) == UriHostNameType.IPv4)
                            {
                                networkCheck = false;
                            }
                            else
                            {
                                networkCheck = true;
                            }
                        }
                        else
                        {
                            networkCheck = true;
                        }
                        //ネットワーク名 または　ネットワーク証明書のエラーチェック
                        if (networkCheck)
                        {
                            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
                            {
                                retValue = false;
                            }
                        }
                    }
                }
            }
            return retValue;

        }

        // LogMessages.txtのIDを出力する
        private void AppendSystemLog(string log_info, int EquipmentId, string UserName)
        {
            // Writes each log ID at most once per run; _strErrorList is cleared at the start of
            // StartDownloadFiles, so the same ID can appear again in a later run.
            if (string.IsNullOrEmpty(log_info) == false)
            {
                bool rtnC = false;

                //すでに出力したシステムログか確認する
                for (int i = 0; i < _strErrorList.Count; i++)
                {
                    if (log_info == _strErrorList[i])
                    {
                        rtnC = true;
                        break;
                    }
                }

                //同一エラーの再送信防止
                if (rtnC == false)
                {
                    //ここでエラーを出力する
                    if ((UserName != null) && (UserName != ""))
                    {
                        // With an empty or null UserName, the ID goes only to APLog, but it is
                        // still recorded as sent.
                        ASDBRemoteObjectWrapper.AddSystemErrorLogExt(log_info, EquipmentId, 0, UserName);
                    }
                    else
                    {
                        APLog.Print("briveBex", APLog.LogLevel.ERROR, string.Format("システムログ 出力エラー logId = {0}", log_info));
                    }

                    //出力したエラー番号をリストに保存する
                    _strErrorList.Add(log_info);
                }
            }
        }

        /// <summary>
        /// サーバー証明書の有効性を確認します
        /// </summary>
        /// <param name="certificate"> サーバー証明書</param>
        /// <returns>true：申請時と違いがない場合、
        /// false：申請時と違いがある場合</returns>
        private bool validationServerCertificate(X509Certificate certificate, X509Chain chain)
        {
            // With a null certificate or chain, the dates are not checked and true is returned.
            if ((certificate == null) || (chain == null))
            {
                APLog.Print("briveBex", APLog.LogLevel.WARN, "validationServerCertificate　nullの為trueを返す");
                return true;
            }

            bool ret = true;

            //サーバー証明書から有効日付を取得する
            var effectiveDateTime = default(DateTime);
            // The date strings are parsed in the current culture; a parse failure returns false,
            // and an unparsed date stays at DateTime's default value.
            if (false == DateTime.TryParse(certificate.GetEffectiveDateString(), out effectiveDateTime))
            {
                ret = false;
            }

            // サーバー証明書の有効期限日を取得する
            var expirationDateTime = default(DateTime);
            if (false == DateTime.TryParse(certificate.GetExpirationDateString(), out expirationDateTime))
            {
                ret = false;
            }

            // Passes only when the chain's verification time lies within the certificate's
            // effective and expiration dates, both inclusive.
            DateTime verifyDateTime = chain.ChainPolicy.VerificationTime;
            if (verifyDateTime < effectiveDateTime || verifyDateTime > expirationDateTime)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 受信バイトリストからファイル名を取得する
        /// </summary>
        /// <param name="byteList">受信Byteリスト</param>
        /// <param name="tempFileName">ファイル名（temp＝現ファイル：normal＝過去ファイル）</param>
        /// <param name="prevFileName"></param>
        /// <returns></returns>
        private bool GetFileName(List<byte> byteList, ref string tempFileName, ref string prevFileName)
        {
            // Requires all three markers in the order temp name, previous name, status 0. Each
            // name is the bytes between one marker and the next, so another order gives a negative
            // length, which makes GetBytesRange throw.
            int indexTemp = FindSubBytes(byteList.ToArray(), SEARCH_KEY_TEMP_FILE_NAME);
            int indexPrev = FindSubBytes(byteList.ToArray(), SEARCH_KEY_PREV_FILE_NAME);
            int statusIndex = FindSubBytes(byteList.ToArray(), SEARCH_KEY_STATUS_OK);

            // 取得できなかった場合
            if ((indexTemp == -1) || (indexPrev == -1) || (statusIndex == -1))
            {
                return false;
            }

            // ファイル名取得
            byte[] removeBytes = null;
            removeBytes = GetBytesRange(byteList.ToArray(), indexTemp + SEARCH_KEY_TEMP_FILE_NAME.Length, indexPrev - (indexTemp + SEARCH_KEY_TEMP_FILE_NAME.Length));
            // Quotes and CRLF are removed, the _xx_xx_xx filter is stripped, and Path.GetFileName
            // drops any directory part before the name is joined with DstFolder.
            tempFileName = Path.GetFileName(Regex.Replace(Encoding.UTF8.GetString(removeBytes).Replace("\"", "").Replace("\r\n", ""), "_.._.._..", ""));

            // ファイル名取得
            removeBytes = GetBytesRange(byteList.ToArray(), indexPrev + SEARCH_KEY_PREV_FILE_NAME.Length, statusIndex - (indexPrev + SEARCH_KEY_PREV_FILE_NAME.Length));
            prevFileName = Path.GetFileName(Regex.Replace(Encoding.UTF8.GetString(removeBytes).Replace("\"", "").Replace("\r\n", ""), "_.._.._..", ""));

            int removeEndIndex = statusIndex + SEARCH_KEY_STATUS_OK.Length;
            // Everything up to and including the status line's blank line is removed, so byteList
            // then starts at the first data byte.
            byteList.RemoveRange(0, removeEndIndex);

            return true;
        }

        /// <summary>
        /// TcpClientを取得する
        /// </summary>
        /// <param name="targetHost"></param>
        /// <param name="targetPort"></param>
        /// <param name="isProxy"></param>
        /// <param name="httpProxyHost"></param>
        /// <param name="httpProxyPort"></param>
        /// <returns></returns>
        private TcpClient GetTcpClient(string targetHost, int targetPort, bool isProxy, string httpProxyHost, int httpProxyPort)
        {
            // A direct connection uses a plain TcpClient with 35-second send and receive timeouts.
            if (isProxy == false)
            {
                return new TcpClient(targetHost, targetPort) { ReceiveTimeout = 35000, SendTimeout = 35000 };
            }
            else
            {

                var uriBuilder = new UriBuilder();
                uriBuilder.Scheme = Uri.UriSchemeHttp;
                uriBuilder.Host = httpProxyHost;
                uriBuilder.Port = httpProxyPort;
                var uri = uriBuilder.Uri;

                // The CONNECT target URL uses https when SslFlag is set and http otherwise, with
                // the recorder's host and port.
                HttpWebRequest webR = (HttpWebRequest)WebRequest.Create("http://" + targetHost + ":" + targetPort.ToString());
                if (_equipment.SslFlag)
                {
                    webR = (HttpWebRequest)WebRequest.Create("https://" + targetHost + ":" + targetPort.ToString());
                }

                System.Net.WebProxy webp = new System.Net.WebProxy(uri);

                webR.Proxy = webp;
                webR.Method = "CONNECT";
                webR.ServerCertificateValidationCallback
                    = OnRemoteCertificateValidationCallback2;

                // This sets the protocol choice for every later ServicePointManager connection in
                // the process.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;

                System.IO.Stream responseStream = webR.GetResponse().GetResponseStream();

                // The tunnel socket is reached through non-public Connection, NetworkStream and
                // Socket properties; if GetProperty finds none of these, it returns null and the
                // next call throws NullReferenceException.
                object connection = responseStream.GetType().GetProperty("Connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(responseStream, null);

                //NetworkStreamの取得
                object networkStream = connection.GetType().GetProperty("NetworkStream", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connection, null);

                //Socketの取得
                Socket socket = (Socket)networkStream.GetType().GetProperty("Socket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(networkStream, null);


                // The CONNECT tunnel's socket is wrapped in a new TcpClient with the same
                // 35-second timeouts, so callers treat both paths alike.
                return new TcpClient()
                {
                    Client = socket,
                    ReceiveTimeout = 35000,
                    SendTimeout = 35000
                };

            }
        }

        /// <summary>
        /// バイト配列の指定範囲のバイト配列を取得する
        /// </summary>
        /// <param name="bytes">バイト配列</param>
        /// <param name="startindex">開始位置</param>
        /// <param name="length">取得範囲</param>
        /// <returns>バイト配列</returns>
        private byte[] GetBytesRange(byte[] bytes,int startindex,int length)
        {
            // Copies length bytes starting at startindex; a negative length, or a range past the
            // end, throws.
            byte[] returndata = new byte[length];
            for(int i = 0; i < length; i++)
            {
                returndata[i] = bytes[startindex + i];
            }
            return returndata;
        }

        #endregion 非公開メソッド
        #region Dispose
        public void Dispose()
        {
            // Disposing releases the EventControl; events posted after this have no control to go
            // through.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                if (_eventCtrl != null)
                {
                    _eventCtrl.Dispose();
                    _eventCtrl = null;
                }
            }
        }
        #endregion
        /// <summary>
        /// A hidden Control whose constructor calls CreateControl, so that a handle exists and
        /// BeginInvoke can post calls to the thread that built this component.
        /// </summary>
        private class EventControl : Control
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public EventControl()
            {
                CreateControl();
            }
        }
        #region デリゲート定義
        /// <summary>
        /// Delegate types for Control.BeginInvoke, matching AsyncFtpDownloadEvent and
        /// AsyncFtpDownloadFinalEvent.
        /// </summary>
        private delegate void AsyncDownloadEvent(Lorvolin.Bus.Asx.Logic.Equipments.DownloadEventArgs e);
        private delegate void AsyncDownloadFinalEvent(Lorvolin.Bus.Asx.Logic.Equipments.DownloadFinalEventArgs e);
        #endregion

        #region 文字列パターンをバイトサーチ
        /// <summary>
        /// Returns the first index of pattern in source, or -1 when it is absent; the shift table
        /// is rebuilt on every call.
        /// </summary>
        private int FindSubBytes<T>(T[] source, T[] pattern)
        {
            Dictionary<T, int> table = MakeTable(pattern);
            int ret = QuickSearch(table, source, pattern, 0);
            return ret;
        }

        private Dictionary<T, int> MakeTable<T>(T[] pattern)
        {
            var ret = new Dictionary<T, int>(pattern.Length);

            for (int i = 0; i < pattern.Length; i++)
            {
                // Later occurrences overwrite earlier ones, so each element maps to the distance
                // from its last position to one past the pattern's end; for the pattern "--my",
                // '-' maps to 3, 'm' to 2 and 'y' to 1.
                ret[pattern[i]] = pattern.Length - i;
            }

            return ret;
        }

        private int QuickSearch<T>(Dictionary<T, int> table, T[] source, T[] pattern, int offset)
        {
            var comparer = EqualityComparer<T>.Default;

            int sourceLength = source.Length;
            int patternLength = pattern.Length;
            int i = offset;

            // A pattern longer than the source skips the loop and returns -1. Each window is
            // compared left to right, and on a mismatch the window moves by the table value of the
            // element just past it.
            while (i <= sourceLength - patternLength)
            {
                int j = 0;
                while (j < patternLength)
                {
                    if (comparer.Equals(source[i + j], pattern[j]) == false)
                    {
                        break;
                    }
                    j += 1;
                }

                if (j == patternLength)
                {
                    return i;
                }
                // Stops once the last window has been tried, because source[i + patternLength]
                // would then be past the end.
                if (i == sourceLength - patternLength)
                {
                    break;
                }

                i += this.Shift(table, patternLength, source[i + patternLength]);
            }

            return -1;
        }

        private int Shift<T>(Dictionary<T, int> table, int patternLength, T next)
        {
            int ret;
            if (table.TryGetValue(next, out ret) == false)
            {
                // An element not found in the pattern lets the window jump past it entirely, by
                // pattern length plus one.
                return patternLength + 1;
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// These byte patterns must match the reply exactly, including spelling, spaces and CRLF; a
        /// status line must end with a blank line to be recognised.
        /// </summary>
        readonly byte[] SEARCH_KEY_BOUNDARY = Encoding.UTF8.GetBytes("--myboundary\r\n");
        readonly byte[] SEARCH_KEY_TEMP_FILE_NAME = Encoding.UTF8.GetBytes("X-Temp-FileName: filename = ");
        readonly byte[] SEARCH_KEY_PREV_FILE_NAME = Encoding.UTF8.GetBytes("X-Prev-Filename: filename = ");
        /// <summary>
        /// Status 0 is the marker that GetFileName requires to finish a header; statuses 1 to 3 are
        /// the error results checked in HttpDownloadThread.
        /// </summary>
        readonly byte[] SEARCH_KEY_STATUS_OK = Encoding.UTF8.GetBytes("X-RecData-Satus: 0\r\n\r\n");
        readonly byte[] SEARCH_KEY_STATUS_ERROR_1 = Encoding.UTF8.GetBytes("X-RecData-Satus: 1\r\n\r\n");
        readonly byte[] SEARCH_KEY_STATUS_ERROR_2 = Encoding.UTF8.GetBytes("X-RecData-Satus: 2\r\n\r\n");
        readonly byte[] SEARCH_KEY_STATUS_ERROR_3 = Encoding.UTF8.GetBytes("X-RecData-Satus: 3\r\n\r\n");

        #region 定数宣言
        /// <summary>
        /// 出力対象外ファイル拡張子
        /// </summary>
        protected const string EndFileName = ".tmp";
        /// <summary>
        /// 画像・音声ファイル拡張子
        /// </summary>
        private const string ImageFileExtension = ".n3r";
        /// <summary>
        /// mp4ファイル拡張子
        /// </summary>
        private const string ImageFileExtensionMP4 = ".mp4";
        /// <summary>
        /// 情報ファイル拡張子
        /// </summary>
        private const string ImageInfoExtension = ".n3n";
        /// <summary>
        /// 音声ファイル拡張子
        /// </summary>
        private const string AudioFileExtension = ".n3a";
        /// <summary>
        /// ダウンロードファイルの絞込み情報
        /// </summary>
        protected const string DownloadFiltering = "_00_00_00";

        /// <summary>
        /// ダウンロードファイルの絞込み情報 N形式
        /// </summary>
        protected const string DownloadFilteringNew = "_00";

        /// <summary>
        /// ダウンロードファイルの絞込み情報
        /// </summary>
        protected const string DownloadFilteringSD = "_80_00_00";
        /// <summary>
        /// ファイルダウンロードファイル名の生成
        /// </summary>
        protected const string FilteringSD = "_SD";
        /// <summary>
        /// ダウンロードフォルダ
        /// </summary>
        private const string DownloadDirectoryName = @"/MASTER_DATA/";
        /// <summary>
        /// CD-ROM作成用表示ソフト
        /// </summary>
        protected const string ViewerName = @"/n3vsetupnx.exe";

        /// <summary>
        /// CD-ROM作成用表示ソフト
        /// </summary>
        protected const string ViewerDir = @"/Viewer";

        /// <summary>
        /// ダウンロードファイルが最小のファイルサイズ(2KByte)
        /// </summary>
        protected const long MinimumFileSize = 2048;

        /// <summary>
        /// N3rファイルパラメータ
        /// </summary>
        private const string N3R = "N3";

        /// <summary>
        /// N3rファイルパラメータ(音声なし)
        /// </summary>
        private const string N3R_VIDEO_ONLY = "N3VO";

        /// <summary>
        /// システムエラーログ
        /// </summary>
        private const string SYS_LOG_DOWNLOAD_ERR = "SYS_LOG_DOWNLOAD_ERR";
        /// <summary>
        /// Written when end-of-stream bytes of an N3 request contain no usable header or boundary.
        /// </summary>
        private const string SYS_LOG_DOWNLOAD_NOT_COMPATIBLE_VER_ERR = "SYS_LOG_DOWNLOAD_NOT_COMPATIBLE_VER_ERR";

        /// <summary>
        /// Used for LogOnResult.ERR_CERT; the next three IDs follow the same pattern for
        /// ERR_CERT_TERM, ERR_CERT_ADDR and ERR_CONNECT.
        /// </summary>
        private const string SYS_LOG_CERTIFICATE_ERR = "SYS_LOG_CERTIFICATE_ERR";

        /// <summary>
        /// Used for LogOnResult.ERR_CERT_TERM during logon in HttpDownloadThread.
        /// </summary>
        private const string SYS_LOG_CERTIFICATE_ERR_EXPIRED_DATE = "SYS_LOG_CERTIFICATE_ERR_EXPIRED_DATE";

        /// <summary>
        /// Used for LogOnResult.ERR_CERT_ADDR during logon in HttpDownloadThread.
        /// </summary>
        private const string SYS_LOG_CERTIFICATE_ERR_NAME_MISMATCH = "SYS_LOG_CERTIFICATE_ERR_NAME_MISMATCH";

        /// <summary>
        /// Used for LogOnResult.ERR_CONNECT; any other logon failure uses SYS_LOG_DOWNLOAD_ERR.
        /// </summary>
        private const string SYS_LOG_CERTIFICATE_ERR_HTTP = "SYS_LOG_CERTIFICATE_ERR_HTTP";

        #endregion

        #region デリゲート定義
        /// <summary>HTTP通信実行delegate</summary>
        protected delegate void HTTPConnectionDelegate(string[] saveFileName, string folder, string[] downloadFileName, briveBexComponent equipment, string path, bool viewerCheck, bool auddioCheck);

        #endregion
    }
}
