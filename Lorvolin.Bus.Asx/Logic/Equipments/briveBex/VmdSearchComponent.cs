/*
 * Runs a recorder recording search on a background thread and reports it through events. Execute
 * clears the cancel flag, sets IsBusy and starts Search. Search logs on, reusing an existing UID,
 * maps channel numbers to camera IDs and sends one search CGI. It then fills each returned item
 * with the equipment ID, camera ID and the search's time zone. SearchProgress reports Waiting,
 * Searching and Listing in that order, and SearchComplete carries the final status before IsBusy
 * clears. The remaining methods act directly on a video control for playback stills and VMD area
 * edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// VMD検索・RECイベント検索・サムネイル検索クラス
    /// </summary>
    /// <remarks>
    /// レコーダーにログオンし、検索条件の期間・チャンネル・イベント種別で検索CGIを送り、
    /// 進捗(SearchProgress)で結果を渡し、終了(SearchComplete)で状態を通知する。
    /// </remarks>
    public class VmdSearchComponent : IVmdSearch
    {
        /// <summary>
        /// 検索CGI
        /// </summary>
        private const string SEARCH_CGI = "briveBex_Search_Cgi";

        /// <summary>
        /// CGIの日時書式(GMT)
        /// </summary>
        private const string DATE_FORMAT = "yyMMddHHmmss";

        /// <summary>
        /// イベント種別名 → 検索条件の値(名前は検索CGIのEVENTに並べる)
        /// </summary>
        private static readonly Dictionary<string, Func<SearchCondition, SearchEventExistence>> EVENTS = new Dictionary<string, Func<SearchCondition, SearchEventExistence>>
        {
            { "Manual", c => c.ManualSearch },
            { "Schedule", c => c.ScheduleSearch },
            { "Emergency", c => c.EmergencySearch },
            { "CamAlm", c => c.CamAlmSearch },
            { "Trm", c => c.TrmSearch },
            { "Com", c => c.ComSearch },
            { "Vmd", c => c.VmdSearch },
            { "Loss", c => c.LossSearch },
            { "SdBackup", c => c.SdBackupSearch },
            { "iVMDtrm", c => c.iVMDtrmSearch },
            { "LeftDetect", c => c.LeftDetectSearch },
            { "DirectionDetect", c => c.DirectionDetectSearch },
            { "InterferenceDetect", c => c.InterferenceDetectSearch },
            { "MotionDetect", c => c.MotionDetectSearch },
            { "RetentionDetect", c => c.RetentionDetectSearch },
        };

        /// <summary>
        /// 対象の機器コンポーネント
        /// </summary>
        private readonly briveBexComponent _equipment;

        /// <summary>
        /// キャンセル要求
        /// </summary>
        private volatile bool _cancel;

        /// <summary>
        /// 実行中
        /// </summary>
        private volatile bool _isBusy;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipment">対象の機器</param>
        public VmdSearchComponent(IEquipment equipment)
        {
            _equipment = (briveBexComponent)equipment;
        }

        public event EventHandler<SearchProgressEventArgs> SearchProgress;

        public event EventHandler<SearchCompleteEventArgs> SearchComplete;

        public bool IsBusy
        {
            get { return _isBusy; }
        }

        /// <summary>
        /// Sent to the recorder as the item limit for one search; the default is 1000.
        /// </summary>
        public int MaxSearchNum { get; set; } = 1000;

        /// <summary>
        /// 検索を別スレッドで始める(終わるとSearchCompleteを通知する)
        /// </summary>
        public void Execute(SearchTargetEquipmentInfo targetEquipment, SearchCondition condition)
        {
            // _cancel is reset before the thread starts, so a cancel left over from the last
            // search does not stop this one.
            _cancel = false;
            _isBusy = true;
            // A background thread does not keep the process alive if the application exits
            // mid-search.
            new Thread(() => Search(targetEquipment, condition)) { IsBackground = true }.Start();
        }

        public void Cancel()
        {
            // Outside a search this does nothing. During one it only sets the flag, which Search
            // checks after logon and again after the CGI returns, so a request already sent is not
            // interrupted.
            if (_isBusy)
            {
                _cancel = true;
                OnProgress(SearchProcessStatus.Canceling, SearchCgiRet.UnknownMaxItemNo, null);
            }
        }

        /// <summary>
        /// 検索スレッド: ログオン、検索CGI、結果の通知
        /// </summary>
        private void Search(SearchTargetEquipmentInfo target, SearchCondition condition)
        {
            // Canceled is the default, so a cancel seen at either check falls through and is
            // reported as Canceled.
            SearchProcessStatus status = SearchProcessStatus.Canceled;
            try
            {
                OnProgress(SearchProcessStatus.Waiting, SearchCgiRet.UnknownMaxItemNo, null);
                LogOnResult logOn = _equipment.RecorderLogOn(LogOnCondition.General);
                // REPLAY means a UID was already held and is reused; any other result is reported
                // as not connected.
                if (logOn != LogOnResult.OK && logOn != LogOnResult.REPLAY)
                {
                    status = SearchProcessStatus.NotConnectRecorder;
                }
                else if (!_cancel)
                {
                    // チャンネル番号 → カメラID
                    Dictionary<int, int> cameras = target.TargetCameraIdList.ToDictionary(id => (int)EquipmentManager.GetCameraKeyFromId(target.EquipmentId, id).ChannelNo);
                    OnProgress(SearchProcessStatus.Searching, SearchCgiRet.UnknownMaxItemNo, null);
                    // A new connection is made for each search from the equipment's host, port,
                    // proxy and SSL settings.
                    HttpConnection connection = new HttpConnection(_equipment.HostName, _equipment.HttpPort, _equipment.ProxyName,
                        _equipment.ProxyPort, _equipment.ProxySetting, _equipment.SslFlag, true);
                    // Arguments are the UID, search type, start and end as GMT in yyMMddHHmmss,
                    // the channel list, the comma-joined names of every event kind whose condition
                    // value is Target, the item limit and a random value. The channel list is the
                    // dictionary's keys, e.g. cameras on channels 1 and 3 give "1,3". Two camera
                    // IDs on one channel make ToDictionary throw before this point.
                    SearchCgiRet ret = (SearchCgiRet)CgiSender.Instance.CallCgi(connection, SEARCH_CGI, _equipment.Uid, condition.SearchType.ToString(),
                        condition.StartTime.Gmt.ToString(DATE_FORMAT), condition.EndTime.Gmt.ToString(DATE_FORMAT), string.Join(",", cameras.Keys),
                        string.Join(",", EVENTS.Where(e => e.Value(condition) == SearchEventExistence.Target).Select(e => e.Key)),
                        MaxSearchNum.ToString(), CgiSender.GetRandomValue);
                    // A reply without MAX_ITEM, or one that failed to parse, aborts the search
                    // with no Listing report.
                    if (!ret.AnalyzeSucceed)
                    {
                        status = SearchProcessStatus.Abort;
                    }
                    else if (!_cancel)
                    {
                        foreach (SearchResultItem item in ret.ResultItems)
                        {
                            // ITEM lines carry only a channel, so the camera ID is found through
                            // the map built before the request. Times were parsed as GMT and take
                            // the condition's time zone and summer-time setting.
                            item.EquipmentId = target.EquipmentId;
                            item.CameraId = cameras[item.ChannelId];
                            item.RecordDateTime.TimeZone = condition.StartTime.TimeZone;
                            item.RecordDateTime.Summertime = condition.StartTime.Summertime;
                        }
                        // For example, 1500 matches with 1000 items returned gives Truncation, and
                        // equal counts give Complete.
                        status = ret.MaxItemNo > ret.ResultItems.Count ? SearchProcessStatus.Truncation : SearchProcessStatus.Complete;
                        // The status is decided before Listing but is reported only by
                        // SearchComplete.
                        OnProgress(SearchProcessStatus.Listing, ret.MaxItemNo, ret.ResultItems);
                    }
                }
            }
            catch (WebException ex)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.WARN, "VmdSearchComponent.Search() ★WebException ex=" + ex.Message);
                // Certificate errors carried by the exception are written to the network error log
                // before the search is reported as unable to reach the recorder.
                _equipment.Certificate_WebException_Error(ex);
                status = SearchProcessStatus.NotConnectRecorder;
            }
            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.INFO, "VmdSearchComponent.Search() id=" + target.EquipmentId + " status=" + status);
            // IsBusy stays true while SearchComplete handlers run and is cleared only after they
            // return.
            SearchComplete?.Invoke(this, new SearchCompleteEventArgs { Status = status });
            _isBusy = false;
        }

        private void OnProgress(SearchProcessStatus status, int searchMatchCount, SearchResultCollection resultItems)
        {
            // Handlers run on the caller's thread, which is the search thread except for the
            // Canceling report raised from Cancel.
            SearchProgress?.Invoke(this, new SearchProgressEventArgs { Status = status, SearchMatchCount = searchMatchCount, ResultItems = resultItems });
        }

        /// <summary>
        /// 再生コマンドでその日時の画像を出して一時停止する(logout: その後再生を止めてログオフする)
        /// </summary>
        public bool GetImageData(IVideoActiveX activeX, AsDateTime asDateTime, out bool noRetry, double rate = 1.0, bool logout = true, bool st2 = false)
        {
            noRetry = false;
            // Works through the same equipment's Play component, passing a one-element control
            // array.
            IPlay play = (IPlay)_equipment.QueryCommand("Play", null).Command;
            IVideoActiveX[] activeXs = { activeX };
            // Pause runs only if GoToDate succeeds, and the result is true only when both do.
            bool ret = play.GoToDate(activeXs, asDateTime, SdSearchStatus.Off, 1, 0, 0) && play.Pause(activeXs, 1);
            // When logout is true, playback is stopped whatever the result.
            if (logout)
            {
                play.StopPlay(activeXs, NetworkErrorStatus.NoOperation, 1);
            }
            return ret;
        }

        public void DereteVmdArea(IVideoActiveX activeX, int areaNo)
        {
            activeX.DeleteVMDArea(areaNo);
        }

        /// <summary>
        /// エリア0を映像全体にする
        /// </summary>
        public void SetVmdAllArea(IVideoActiveX activeX, double rate = 1.0)
        {
            // Area 0 spans from the origin to the control's current view size, so it covers the
            // whole picture at the present display size.
            activeX.SetVMDArea(0, 0, 0, activeX.ViewWidth, activeX.ViewHeight, (int)VmdStatus.On);
        }

        /// <summary>
        /// エリアを設定する(座標は表示レート倍して映像コントロールの座標にする)
        /// </summary>
        public void SetVmdArea(IVideoActiveX activeX, int areaNo, int[] coordinatesNo, double rate = 1.0)
        {
            // Each coordinate is multiplied by rate and truncated, e.g. {10,20,110,220} at rate
            // 1.5 becomes 15,30,165,330.
            activeX.SetVMDArea(areaNo, (int)(coordinatesNo[0] * rate), (int)(coordinatesNo[1] * rate),
                (int)(coordinatesNo[2] * rate), (int)(coordinatesNo[3] * rate), (int)VmdStatus.On);
        }

        /// <summary>
        /// エリアの4座標(左上X,Y、右下X,Y)を映像コントロールから読み、表示レートで割る
        /// </summary>
        public int[] GetVmdArea(IVideoActiveX activeX, int areaNo, int maskInterval, double rate = 1.0)
        {
            // Reads points 0 to 3 and divides each by rate, the inverse of SetVmdArea: 165 at rate
            // 1.5 gives 110. The control's host must be an AxWebMedia or the cast throws.
            return Enumerable.Range(0, 4).Select(point => (int)(((AxWebMedia)activeX.AxHost).GetVMDArea(areaNo, point) / rate)).ToArray();
        }

        public void RecorderLogOff()
        {
            // Releases the UID held by the equipment, the same one Search acquired or reused.
            _equipment.RecorderLogOff(NetworkErrorStatus.NoOperation);
        }
    }
}
