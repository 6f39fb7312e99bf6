/*
 * Fetches each camera row's recorded intervals from the local timeline server over WCF net.tcp on
 * a background thread. It reports through four caller-supplied delegates: init with the row count,
 * one call per row, completion, and error. Every fetch request and EndTimeLineHelthCheck raise a
 * shared generation counter. A running thread keeps the generation it was given and stops as soon
 * as the counter moves, so only the newest request delivers rows or completion. A separate timer
 * probes the same server periodically and reports an error only when the server goes from
 * answering to not answering. The delegates are called directly from the fetch thread or the timer
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfDbIfLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// タイムラインデータ取得スレッド管理
    /// 映像エリアのカメラごとの録画区間を、ASDBサービスのタイムラインサーバー(WCF net.tcp、
    /// net.tcp://localhost:{TL_SERVER_PORT}/asdbtlremote/WcfService)から別スレッドで取得し、
    /// 初期化・1行取得・完了・エラーを呼び出し元のデリゲートへ通知する。
    /// 表示先頭行から順に取得し、新しい取得要求が来たら前の取得をやめる。
    /// </summary>
    public class TimeLineDataThreadManager
    {
        #region デリゲート
        /// <summary>1行分のデータ取得</summary>
        public delegate void DelegateTimeLineDataGetEvent(Collection<TimeLineDataModel> tlDataList);
        /// <summary>取得開始(行数)</summary>
        public delegate void DelegateTimeLineDataInitEvent(int areaCount);
        /// <summary>取得完了</summary>
        public delegate void DelegateTimeLineDataCompleteEvent();
        /// <summary>取得エラー</summary>
        public delegate void DelegateTimeLineErrorEvent(int equipmentID, int cameraID);
        #endregion

        #region 定数
        private const string LOG_ID = "TimeLineDataThreadManager";
        /// <summary>ヘルスチェック間隔(ミリ秒)</summary>
        private const int HEALTH_CHECK_INTERVAL = 60 * 1000;
        #endregion

        #region フィールド
        private readonly DelegateTimeLineDataGetEvent _getEvent;
        private readonly DelegateTimeLineDataInitEvent _initEvent;
        private readonly DelegateTimeLineDataCompleteEvent _completeEvent;
        private readonly DelegateTimeLineErrorEvent _errorEvent;
        private readonly string _culture;
        private readonly object _lock = new object();

        /// <summary>取得要求の世代(新しい要求で前の取得をやめる)</summary>
        private int _generation;
        /// <summary>表示先頭行</summary>
        private int _topLine;
        /// <summary>
        /// Non-null while health checks run; at most one timer exists, because it is only created
        /// under _lock when the field is null.
        /// </summary>
        private System.Threading.Timer _healthCheckTimer;
        /// <summary>ヘルスチェックでエラーを通知済み(復旧まで再通知しない)</summary>
        private bool _healthError;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeLineDataThreadManager(DelegateTimeLineDataGetEvent getEvent, DelegateTimeLineDataInitEvent initEvent,
                                         DelegateTimeLineDataCompleteEvent completeEvent, DelegateTimeLineErrorEvent errorEvent, string culture)
        {
            this._getEvent = getEvent;
            this._initEvent = initEvent;
            this._completeEvent = completeEvent;
            this._errorEvent = errorEvent;
            this._culture = culture;
        }

        /// <summary>
        /// 表示先頭行を設定する(次の取得はこの行から)
        /// </summary>
        /// <param name="topLine">表示先頭行</param>
        public void SetDispTopLine(int topLine)
        {
            // GetTimeLineData reads this once when its thread starts, so the value affects fetches
            // that begin afterwards.
            this._topLine = topLine;
        }

        /// <summary>
        /// タイムラインデータの取得を開始する
        /// </summary>
        /// <param name="cameraInfomation">行ごとのカメラ(映像エリア順)</param>
        /// <param name="startDate">取得開始日時(録画機のローカル日時)</param>
        /// <param name="endDate">取得終了日時</param>
        /// <param name="dispStartDate">表示範囲の開始</param>
        /// <param name="dispEndDate">表示範囲の終了</param>
        public void StartTimeLineDataThread(Collection<TimeLineAreaInfo> cameraInfomation, DateTime startDate, DateTime endDate, DateTime dispStartDate, DateTime dispEndDate)
        {
            // Taking a new generation makes any older fetch thread stop at its next check, while
            // this thread keeps the value it was given.
            int generation = Interlocked.Increment(ref this._generation);
            // Copies the rows so later changes to the caller's collection do not reach the running
            // thread.
            List<TimeLineAreaInfo> cameras = new List<TimeLineAreaInfo>(cameraInfomation);
            APLog.Print(LOG_ID, APLog.LogLevel.TRACE, string.Format("StartTimeLineDataThread count={0} {1:s}-{2:s} disp={3:s}-{4:s}",
                cameras.Count, startDate, endDate, dispStartDate, dispEndDate));
            Thread thread = new Thread(() => this.GetTimeLineData(generation, cameras, startDate, endDate));
            thread.IsBackground = true;
            thread.Name = LOG_ID;
            thread.Start();
        }

        /// <summary>
        /// タイムラインサーバーのヘルスチェックを開始する
        /// </summary>
        public void StartTimeLineHelthCheck()
        {
            lock (this._lock)
            {
                if (this._healthCheckTimer == null)
                {
                    // A due time of 0 runs the first check at once on a thread-pool thread, then
                    // every 60 seconds.
                    this._healthCheckTimer = new System.Threading.Timer(this.HealthCheck, null, 0, HEALTH_CHECK_INTERVAL);
                }
            }
        }

        /// <summary>
        /// タイムラインサーバーのヘルスチェックを終了する(取得中のデータも捨てる)
        /// </summary>
        public void EndTimeLineHelthCheck()
        {
            lock (this._lock)
            {
                this._healthCheckTimer?.Dispose();
                this._healthCheckTimer = null;
            }
            // Raising the generation makes a running fetch return without sending any more row or
            // completion callbacks.
            Interlocked.Increment(ref this._generation);
        }

        #region 内部処理
        /// <summary>
        /// 取得スレッド: 表示先頭行から順に1行ずつ取得して通知する
        /// </summary>
        private void GetTimeLineData(int generation, List<TimeLineAreaInfo> cameras, DateTime startDate, DateTime endDate)
        {
            try
            {
                // Init is sent before any row, even for an empty list, in which case completion
                // follows right away.
                this._initEvent?.Invoke(cameras.Count);
                // Clamps the start row into 0..count. A negative top row becomes 0, and a top row
                // past the end becomes count, so the loop starts at row 0.
                int top = Math.Max(0, Math.Min(this._topLine, cameras.Count));
                // Rotates the rows so the visible ones come first: with 5 cameras and top row 3,
                // the order is 3, 4, 0, 1, 2.
                IEnumerable<int> order = Enumerable.Range(top, cameras.Count - top).Concat(Enumerable.Range(0, top));
                ChannelFactory<IWcfAsDb> factory = null;
                IWcfAsDb client = null;
                try
                {
                    foreach (int line in order)
                    {
                        // Checked before each row, so a newer request or EndTimeLineHelthCheck
                        // stops this thread before it makes more server calls.
                        if (generation != this._generation)
                        {
                            APLog.Print(LOG_ID, APLog.LogLevel.TRACE, "GetTimeLineData canceled");
                            return;
                        }
                        TimeLineAreaInfo camera = cameras[line];
                        TimeLineDataModel data = new TimeLineDataModel
                        {
                            CameraID = camera.CameraID,
                            CameraName = camera.CameraName,
                            Icon = camera.Icon,
                            Line = line,
                            TimeLineFlg = camera.TimeLineFlg,
                        };
                        // Rows with the flag off are still reported, but with no intervals and no
                        // server call.
                        if (camera.TimeLineFlg)
                        {
                            // The connection is opened lazily and reused for later rows. While no
                            // channel exists, the factory is created again for each flagged row,
                            // so the system setting is re-read each time.
                            if (client == null)
                            {
                                factory = CreateFactory();
                                client = factory?.CreateChannel();
                            }
                            // A missing server or a failed call reports an error for this row,
                            // with equipment ID 0, but the row is still sent below with whatever
                            // intervals were added.
                            if (client == null || !this.GetCameraTimeLine(client, camera, startDate, endDate, data))
                            {
                                // タイムラインサーバー無し・取得失敗(機器IDは行情報に無いため0)
                                this._errorEvent?.Invoke(0, camera.CameraID);
                            }
                        }
                        // Checked again after the possibly slow server call, so a stale row is not
                        // delivered once a newer request has started.
                        if (generation != this._generation)
                        {
                            return;
                        }
                        // Each row goes out alone in a one-item collection, in rotated order, with
                        // Line holding its original index.
                        this._getEvent?.Invoke(new Collection<TimeLineDataModel> { data });
                    }
                }
                finally
                {
                    // Also runs on the cancel returns and on exceptions, so the factory is closed
                    // on every exit path.
                    CloseFactory(factory);
                }
                // Completion is reported only if no newer request arrived after the last row.
                if (generation == this._generation)
                {
                    this._completeEvent?.Invoke();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a caller's delegate, ends the thread here
                // and is only logged; the error delegate is not called.
                APLog.PrintEx(LOG_ID, APLog.LogLevel.ERROR, "GetTimeLineData ex=" + ex);
            }
        }

        /// <summary>
        /// 1カメラ分の録画区間を取得する
        /// </summary>
        /// <returns>取得できた時true</returns>
        private bool GetCameraTimeLine(IWcfAsDb client, TimeLineAreaInfo camera, DateTime startDate, DateTime endDate, TimeLineDataModel data)
        {
            try
            {
                // Asks for one channel of one recorder over the fetch period; a null IP address is
                // sent as an empty string.
                GetTimeLineInfoParameter param = new GetTimeLineInfoParameter
                {
                    recIpAddress = camera.IPAddress ?? string.Empty,
                    recPort = camera.FtpPort,
                    recChList = new List<int> { camera.Ch },
                    recStart = startDate,
                    recFin = endDate,
                };
                GetTimeLineInfoResult2 result = client.GetTimeLineInfo(param);
                // A null result or a negative Result code counts as a failure.
                if (result == null || result.Result < 0)
                {
                    APLog.Print(LOG_ID, APLog.LogLevel.ERROR, "GetTimeLineInfo Result=" + (result == null ? "null" : result.Result.ToString()) + " CameraID=" + camera.CameraID);
                    return false;
                }
                // Each interval arrives as a uint array and is converted with
                // TimeLineInfoResult.FromBinary. If a conversion throws midway, the intervals
                // already added stay in data and false is returned.
                foreach (uint[] binary in result.TimeLineInfoColl)
                {
                    data.TimeLineInfoColl.Add(TimeLineInfoResult.FromBinary(binary));
                }
                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(LOG_ID, APLog.LogLevel.ERROR, "GetTimeLineInfo CameraID=" + camera.CameraID + " ex=" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ヘルスチェック: タイムラインサーバーが応答しない時にエラーを1回通知する
        /// </summary>
        private void HealthCheck(object state)
        {
            ChannelFactory<IWcfAsDb> factory = null;
            bool ok = false;
            try
            {
                factory = CreateFactory();
                // A disabled server is not treated as a health failure: the check returns without
                // notifying and without touching _healthError.
                if (factory == null)
                {
                    return;
                }
                GetLifeTimeInfoResult result = factory.CreateChannel().GetLifeTimeInfo();
                // Healthy only when the server answers with a non-negative Result; an exception
                // leaves ok false.
                ok = result != null && result.Result >= 0;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(LOG_ID, APLog.LogLevel.ERROR, "HealthCheck ex=" + ex.Message);
            }
            finally
            {
                CloseFactory(factory);
            }
            if (factory != null)
            {
                // Notifies only when the state changes from healthy to failing: the sequence fail,
                // fail, ok, fail sends errors on the first and fourth checks. IDs 0 and 0 mark a
                // server-level error.
                if (!ok && !this._healthError)
                {
                    this._errorEvent?.Invoke(0, 0);
                }
                this._healthError = !ok;
            }
        }

        /// <summary>
        /// タイムラインサーバーへの接続を作る(システム設定でサーバーが無効の時はnull)
        /// </summary>
        private static ChannelFactory<IWcfAsDb> CreateFactory()
        {
            SystemSettingModel setting = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref setting);
            // The setting is read on every call, so changing the enable flag or the port takes
            // effect on the next connection. A disabled server or port 0 yields null.
            if (!setting.LocalTLServerEnable || setting.TLServerPort == 0)
            {
                APLog.Print(LOG_ID, APLog.LogLevel.TRACE, "TimeLine server disabled");
                return null;
            }
            string address = "net.tcp://localhost:" + setting.TLServerPort + "/asdbtlremote/WcfService";
            return new ChannelFactory<IWcfAsDb>(new NetTcpBinding(SecurityMode.None), address);
        }

        /// <summary>
        /// Tries a graceful Close and falls back to Abort when Close throws, as it does for a
        /// faulted channel, so a close error does not reach the caller.
        /// </summary>
        private static void CloseFactory(ChannelFactory<IWcfAsDb> factory)
        {
            if (factory == null)
            {
                return;
            }
            try
            {
                factory.Close();
            }
            catch (Exception)
            {
                factory.Abort();
            }
        }
        #endregion
    }
}
