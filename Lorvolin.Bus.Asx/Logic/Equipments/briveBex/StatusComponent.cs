/*
 * Polls one networked device (the parent briveBexComponent) for status on a background thread and
 * keeps a login session to it, coordinating through a mutex with everything else that uses the
 * same shared working area. StartStatusCgi stores the shared-memory name, mutex and UID mode, then
 * starts SendStatusThread; StopStatusCgi sets the stop flag, waits for or aborts the thread, and
 * calls Initialize to reset the fields. Each loop pass takes the mutex, claims the equipment's
 * wait flag and looks up its UID. With a UID, or on a device that needs none, it sends the status
 * CGI once the status interval has passed; otherwise it retries login once the retry interval has
 * passed. Status failures clear the UID and fire network error events, and some results end the
 * thread.
 */
using System;
using System.Linq;
using System.Threading;

using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.APLogLib;

using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// 機器ステータス取得
    /// </summary>
    public class StatusComponent : IDisposable
    {
        #region 定数

        /// <summary>
        /// スレッド停止中のスリープ時間
        /// </summary>
        private const int SLEEP_INTERVAL = 50;

        /// <summary>
        /// Status.cgi取得間隔
        /// </summary>
        private const int STATUS_INTERVAL = 1000;

        /// <summary>
        /// リトライインターバル
        /// </summary>
        private const int RETRY_INTERVAL = 10000;

        /// <summary>
        /// リトライ最初の間隔最小値
        /// </summary>
        private const int FIRST_RETRY_INTERVAL_MIN = 0;

        /// <summary>
        /// リトライ最初の間隔最大値
        /// </summary>
        private const int FIRST_RETRY_INTERVAL_MAX = 10000;

        /// <summary>
        /// リトライ最初の間隔デフォルト値
        /// </summary>
        private const int FIRST_RETRY_INTERVAL_DEFAULT = 1000;

        /// <summary>
        /// ワーキングメモリ サーバ端末ワーキングエリア監視用フラグ なし
        /// </summary>
        private const int EQUIPMENT_ID_NO_PROC = 0;

        /// <summary>
        /// ワーキングメモリ サーバ端末ワーキングエリア監視用フラグ 待機中
        /// </summary>
        private const int EQUIPMENT_ID_WAIT_PROC = 1;

        #endregion

        #region メンバ
        /// <summary>機器</summary>
        private briveBexComponent _equipment;
        /// <summary>ステータス取得スレッド</summary>
        private System.Threading.Thread _sendStatusThread;

        /// <summary>スレッド停止フラグ</summary>
        private bool _threadStopFlag;

        /// <summary>ログイン結果</summary>
        private LogOnResult _logonResult;
        /// <summary>最終写送信時刻</summary>
        private DateTime _lastSendTime = DateTime.MinValue;

        /// <summary>ステータス情報</summary>
        private StatusInfoData _statusInfo;

        /// <summary>ステータス取得間隔</summary>
        private int _statusInterval;

        /// <summary>リトライインターバル</summary>
        private int _retryInterval;

        /// <summary>リトライ最初の間隔</summary>
        private int _firstRetryInterval;

        /// <summary>共有メモリ名称</summary>
        private SharedMemoryName _shareMemName;

        /// <summary>エリアNo</summary>
        private int _areaNo;

        /// <summary>MUTEXオブジェクト</summary>
        private System.Threading.Mutex _memMutex;

        /// <summary>UID持ち不可機器</summary>
        private bool _noUseUID;

        /// <summary>
        /// Stop.cgi待機最大時間
        /// </summary>
        private int _noUseUIDStatusStopTimeout;
        #endregion

        #region プロパティ

        /// <summary>
        /// ステータス情報
        /// </summary>
        public StatusInfoData Data
        {
            // Replacing the instance also changes the object that SendStatusThread locks on,
            // because the thread locks on whatever _statusInfo holds at that moment.
            set
            {
                _statusInfo = value;
            }
            get
            {
                // Initialize always assigns a new StatusInfoData, so this returns a non-null
                // object after construction and after StopStatusCgi, until a caller sets null.
                return _statusInfo;
            }
        }

        /// <summary>
        /// Isalive
        /// </summary>
        public bool IsAlive
        {
            get
            {
                // Initialize sets the thread reference to null, so after StopStatusCgi or Dispose
                // this reports false even if the old thread is still unwinding.
                if (null == _sendStatusThread)
                {
                    return false;
                }
                return _sendStatusThread.IsAlive;
            }
        }

        /// <summary>
        /// Noused uid
        /// </summary>
        public bool IsNoUseUID { get { return _noUseUID; } }
        #endregion

        #region 通常メソッド

        /// <summary>コンストラクタ</summary>
        /// <param name="equipment">親機器</param>
        public StatusComponent(IEquipment equipment)
        {
            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StatusComponent() Start");
            // This throws InvalidCastException when equipment is not a briveBexComponent.
            _equipment = (briveBexComponent)equipment;
            // Initialize reads SleepTimeForRetryLogin and NoUseUIDStatusStopTimeout through
            // ConstantManager, so those settings must be available before the component is
            // constructed.
            Initialize();
            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StatusComponent() End");
        }

        /// <summary>ステータス取得CGI 開始メソッド</summary>
        /// <param name="result">前回ログイン結果</param>
        /// <param name="shareMemName">共有メモリ名称</param>
        /// <param name="areaNo">エリアNo</param>
        /// <param name="memMutex">機器保持機メモリのMutexオブジェクト</param>
        /// <param name="noUseUID">UID不要フラグ</param>
        /// <returns></returns>
        public void StartStatusCgi(LogOnResult result, SharedMemoryName shareMemName, int areaNo, System.Threading.Mutex memMutex, bool noUseUID)
        {
            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StartStatusCgi() Start LogOnResult:" + result.ToString() + ", noUseUID:" + noUseUID.ToString());

            //PCL解析機構でフィールド初期化がアクセス可能となるように
            //引数情報はこちらでフィールドに退避する
            _shareMemName = shareMemName;
            _areaNo = areaNo;
            _memMutex = memMutex;
            // The stop flag is cleared before the thread check, so a newly created thread does not
            // see a stale stop request from an earlier StopStatusCgi and exit on its first pass.
            _threadStopFlag = false;
            _logonResult = result;
            this._noUseUID = noUseUID;

            //取得インターバルの決定
            if(_noUseUID == true)
            {
                //UID不要機種の場合コンフィグの値を参照する
                _statusInterval = ConstantManager.Instance.GetAsInt("NoUseUIDStatusInterval");
            }
            else
            {
                // Devices that use a UID poll at the fixed STATUS_INTERVAL of 1000 ms. For
                // UID-free devices the config value replaces it, for example 3000 gives one status
                // request roughly every 3 s.
                _statusInterval = STATUS_INTERVAL;
            }

            //ステータス取得スレッド生成
            if (_sendStatusThread == null || _sendStatusThread.IsAlive == false)
            {
                // A thread is only created when none exists or the previous one has ended, for
                // example after a health-check NG. If one is still running, it picks up the
                // updated fields on its next pass.
                _sendStatusThread = new System.Threading.Thread(new ThreadStart(SendStatusThread));
                // Background, so a still-running poll loop does not keep the process alive at
                // shutdown.
                _sendStatusThread.IsBackground = true;
                _sendStatusThread.Start();
            }

            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StartStatusCgi() End");
        }

        /// <summary>ステータス取得CGI 開始メソッド</summary>
        /// <param name="result">前回ログイン結果</param>
        /// <returns></returns>
        public void StartStatusCgi(LogOnResult result)
        {
            // This overload keeps the shared-memory name, area number, UID mode and status
            // interval from Initialize or the previous call, and only replaces the login result
            // and the mutex.
            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StartStatusCgi() Start LogOnResult:" + result.ToString());

            // With a null mutex, WaitMutex returns true at once and ReleaseMutex does nothing, so
            // every working-area access in the thread runs without cross-party locking.
            _memMutex = null;


            //PCL解析機構でフィールド初期化がアクセス可能となるように
            //引数情報はこちらでフィールドに退避する
            _threadStopFlag = false;
            _logonResult = result;

            //ステータス取得スレッド生成
            if (_sendStatusThread == null || _sendStatusThread.IsAlive == false)
            {
                _sendStatusThread = new System.Threading.Thread(new ThreadStart(SendStatusThread));
                _sendStatusThread.IsBackground = true;
                _sendStatusThread.Start();
            }

            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StartStatusCgi() End");
        }

        #endregion

        #region 終了メソッド

        /// <summary>ステータス取得CGI 停止メソッド</summary>
        public void StopStatusCgi()
        {
            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StopStatusCgi() Start");
            // The thread checks this flag at the top of each pass, while polling for the mutex,
            // and right after each CGI or login request, so a request in progress finishes before
            // the thread sees it.
            _threadStopFlag = true;

            if (_sendStatusThread != null && _sendStatusThread.IsAlive == true)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StopStatusCgi Join Start");
                //スレッド終了待ち
                //UID不要機種の場合レスポンス待ち時間上限を設ける
                if(_noUseUID == true)
                {
                    // The thread gets at most NoUseUIDStatusStopTimeout ms. For example, with 5000
                    // it is aborted after 5 s, and its ThreadAbortException handler then resets
                    // the wait flag it had set.
                    if(_sendStatusThread.Join(_noUseUIDStatusStopTimeout) == false)
                    {
                        //Status.cgiのStopが上限時間を過ぎても終了しない場合はスレッドを強制的に殺す
                        _sendStatusThread.Abort();
                    }
                }
                else
                {
                    // For UID devices the caller blocks until the thread finishes its current CGI
                    // or login exchange and leaves the loop.
                    _sendStatusThread.Join();
                }
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StopStatusCgi Join End");
            }

            // Resetting here clears the thread reference and login result and re-reads the retry
            // and timeout settings, so the next StartStatusCgi starts a fresh thread from the
            // initial state.
            Initialize();

            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.StopStatusCgi() End");
        }
        #endregion

        #region 汎用メソッド

        /// <summary>変数初期化</summary>
        private void Initialize()
        {
            _shareMemName = SharedMemoryName.NONE;
            // An area number of -1 marks that no area has been assigned yet.
            _areaNo = -1;
            _statusInfo = new StatusInfoData();
            _threadStopFlag = false;
            _logonResult = LogOnResult.NOT;
            _sendStatusThread = null;
            // With MinValue the first computed span is huge, so the first pass after a start sends
            // its status or login request at once instead of waiting a full interval.
            _lastSendTime = DateTime.MinValue;
            // Normal spacing between login retries is 10000 ms. After a status failure, the thread
            // lowers it to _firstRetryInterval for one retry.
            _retryInterval = RETRY_INTERVAL;


            //リトライ最初のインターバル下限値(ms)
            _firstRetryInterval = ConstantManager.Instance.GetAsInt("SleepTimeForRetryLogin");

            //範囲外なら規定値で上書き
            if (_firstRetryInterval < FIRST_RETRY_INTERVAL_MIN || _firstRetryInterval > FIRST_RETRY_INTERVAL_MAX)
            {
                // Config values outside 0..10000 ms fall back to 1000. For example, 3000 is kept,
                // while 20000 or -1 becomes 1000.
                _firstRetryInterval = FIRST_RETRY_INTERVAL_DEFAULT;
            }

            //ステータス取得間隔(ms)
            _statusInterval = STATUS_INTERVAL;

            // Read without a range check and passed unchanged to Thread.Join in StopStatusCgi,
            // where -1 (Timeout.Infinite) means waiting without limit.
            _noUseUIDStatusStopTimeout = ConstantManager.Instance.GetAsInt("NoUseUIDStatusStopTimeout");

        }

        /// <summary>
        /// ワーキングメモリ サーバ端末ワーキングエリア フラグSET
        /// </summary>
        /// <param name="state">ステート</param>
        /// <returns></returns>
        private int EquipmentIDProcWaitFlgSetInfoShare(int state)
        {
            try
            {
                // Writes the wait flag for this equipment under the current shared-memory name.
                // Callers hold the mutex around this call.
                SharedMemoryComponent.EquipmentIDProcWaitFlgSetInfoShare(_shareMemName, _equipment.EquipmentId, state);
            }
            catch (Exception e)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.EquipmentIDProcWaitFlgSetInfoShare() ★Exception ex=" + e.ToString());
                // If ExceptionManager returns instead of throwing, the method still returns the
                // requested state as if the write had succeeded.
                ExceptionManager.Instance.ThrowException(e);
            }
            // The returned value is stored in the thread's state variable, which the abort handler
            // uses to decide whether this thread still owns the flag.
            return state;

        }

        /// <summary>ワーキングメモリ サーバ端末ワーキングエリア フラグGET</summary>
        private int EquipmentIDProcWaitFlgCheckInfoShare()
        {
            // If the read fails and ExceptionManager returns, the default NO_PROC makes the flag
            // look free.
            int ret = EQUIPMENT_ID_NO_PROC;
            try
            {
                ret = SharedMemoryComponent.EquipmentIDProcWaitFlgCheckInfoShare(_shareMemName, _equipment.EquipmentId);
            }
            catch (Exception e)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.EquipmentIDProcWaitFlgCheckInfoShare() ★Exception ex=" + e.ToString());
                ExceptionManager.Instance.ThrowException(e);
            }
            return ret; 
        }
        
        /// <summary>UIDクリア RSV5</summary>
        private void UIDClearInfoShare()
        {
            int ret = EQUIPMENT_ID_NO_PROC;
            try
            {
                //「0」をセットしUIDを削除する
                SharedMemoryComponent.EquipmentIDProcPartSet(_shareMemName,_equipment.EquipmentId,ret);
            }
            catch (Exception e)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.RecorderLogOnCheckWithInfoShare() ★Exception ex=" + e.ToString());
                ExceptionManager.Instance.ThrowException(e);
            }
        }

        /// <summary>サーバ端末ワーキングエリアからUIDが取得できるか</summary>
        private bool RecorderLogOnCheckWithInfoShare()
        {
            long nUid = 0;
            bool loginCheckFlag = false;

            //判定結果初期化
            loginCheckFlag = false;

            try
            {
                //UID検索
                nUid = SharedMemoryComponent.EquipmentIDSearch(_shareMemName,_equipment.EquipmentId);
                // Only a positive UID counts as logged on. A result of 0 or below leaves the flag
                // false and sends the thread to the login-retry branch.
                if (nUid > 0)
                {
                    // The numeric UID property is updated from shared memory, while the string Uid
                    // sent with the status CGI is assigned in the login-retry branch.
                    _equipment.UID = nUid;
                    loginCheckFlag = true;
                }
            }
            catch (Exception e)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.RecorderLogOnCheckWithInfoShare() ★Exception ex=" + e.ToString());
                ExceptionManager.Instance.ThrowException(e);
            }
            return loginCheckFlag;
        }


        /// <summary>MUTEXロック指定時間取得（取得時スレッドのみ）</summary>
        /// <param name="mutex">Mutexオブジェクト</param>
        /// <param name="timeout">最大待ち時間</param>
        private static bool WaitMutex(System.Threading.Mutex mutex, int timeout)
        {
            // Without a mutex (StartStatusCgi(result)) there is nothing to wait for.
            if (mutex == null)
            {
                return true;
            }
            try
            {
                if (mutex != null)
                {
                    // A timeout of 0 polls without blocking, so callers spin with SLEEP_INTERVAL
                    // and can still check the stop flag. An abandoned mutex is acquired by this
                    // wait, so it is reported as acquired and the caller releases it once.
                    return mutex.WaitOne(timeout, false);
                }
            }
            catch (System.Threading.AbandonedMutexException e)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.WaitMutex() + ex=" + e.ToString());
                return true;
            }
            return false;
        }

        /// <summary>MUTEXロック指定解放（解放時スレッドのみ）</summary>
        /// <param name="mutex">Mutexオブジェクト</param>
        private static void ReleaseMutex(System.Threading.Mutex mutex)
        {
            try
            {
                if (mutex != null)
                {
                    // Mutex.ReleaseMutex throws ApplicationException when the calling thread does
                    // not own the mutex. Only AbandonedMutexException is caught here, so that
                    // exception reaches the caller.
                    mutex.ReleaseMutex();
                }
            }
            catch (System.Threading.AbandonedMutexException e)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.ReleaseMutex() + ex=" + e.ToString());
            }
        }

        /// <summary>UID情報をサーバ端末ワーキングエリアへセットする</summary>
        private bool UIDSetToShareMem()
        {
            bool ret = false;

            byte[] Uid;
            Uid = new byte[4];

            try
            {
                // Publishes the equipment's numeric UID into its working-area slot, where
                // RecorderLogOnCheckWithInfoShare looks for it on the next pass.
                SharedMemoryComponent.EquipmentIDProcPartSet(_shareMemName, _equipment.EquipmentId, _equipment.UID);
            }
            catch (Exception e)
            {
                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.UIDSetToShareMem() ★Exception ex=" + e.ToString());
                ExceptionManager.Instance.ThrowException(e);
            }

            return ret;
        }
        #endregion


        #region イベント

        /// <summary>
        /// ステータス取得  スレッド処理
        /// </summary>
        private void SendStatusThread()
        {
            // Filled by reference from AcquireRecorderUId and copied to the equipment's Uid only
            // when the login succeeds.
            string sUid = null;
            // Reset each pass. When an error event is fired, this is set and the end-of-pass step
            // that writes NO_PROC back to the wait flag is skipped for that pass.
            bool changeFlag = false;
            // Last value this thread wrote to the wait flag. The abort handler clears the flag
            // only when this is WAIT_PROC.
            int state = EQUIPMENT_ID_NO_PROC;

            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() Start");
            
            while (true)
            {
                //着手前に停止要求されていた場合は処理中止
                try
                {
                    if (_threadStopFlag == true)
                    {
                        APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() 停止要求があった為スレッド終了");
                        break;
                    }

                    //ヘルスチェックNGならスレッド停止
                    if (_equipment.HealthCheckResult == HealthCheckStatus.NG)
                    {
                        APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ヘルスチェックOK以外の為スレッド終了");
                        break;
                    }

                    // The span is taken before waiting for the mutex, so time spent waiting counts
                    // toward the interval. For example, if the last send was 1200 ms ago and the
                    // interval is 1000, this pass sends.
                    System.TimeSpan span = DateTime.Now - _lastSendTime;
                    changeFlag = false;

                    //ワーキングメモリ を使うのでmutex取得
                    while (!WaitMutex(_memMutex, 0))
                    {
                        // Returning here leaves the working area untouched, because this pass has
                        // not yet set the wait flag.
                        if (_threadStopFlag == true)
                        {
                            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() 停止要求があった為スレッド終了");
                            return;//ここでのスレッド開放は不要
                        }
                        //タイムアウトは(0更新)、次のループへ
                        System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                    }

                    //ワーキングエリア監視用フラグが排他中なら、他スレッド排他中
                      if (EquipmentIDProcWaitFlgCheckInfoShare() == EQUIPMENT_ID_WAIT_PROC)
                      {
                          // Another party has the flag at WAIT_PROC. The mutex is released before
                          // sleeping so that party can take it to clear the flag, and the stop
                          // flag is checked again at the loop top.
                          ReleaseMutex(_memMutex);
                          System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                          continue;
                      }


                    //ワーキングエリア監視用フラグを排他中に更新する
                    state = EquipmentIDProcWaitFlgSetInfoShare(EQUIPMENT_ID_WAIT_PROC);

                    //このUIDがワーキングメモリ サーバ端末ワーキングエリアにあるかの確認
                    bool loginFlag = RecorderLogOnCheckWithInfoShare();

                    //ワーキングエリア監視用フラグを解放
                    ReleaseMutex(_memMutex);

                    // The flag check, the switch to WAIT_PROC and the UID lookup all run under one
                    // mutex hold. The mutex is then released for the slow network work while the
                    // flag stays WAIT_PROC, marking this equipment as busy. UID-free devices go to
                    // the status branch even without a UID.
                    if ((loginFlag == true)||(_noUseUID == true))
                    {
                        //ステータス取得間隔に達しているか
                        if (span.TotalMilliseconds > _statusInterval)
                        {
                            // Reached only when the span exceeds the interval. For example, with
                            // 1000 ms and a span of 800, nothing is sent and the pass only takes
                            // and returns the flag before its 50 ms pause.
                            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ステータス取得開始 noUseUID:" + _noUseUID.ToString());
                            // A new connection object is built from the equipment's current host,
                            // port, proxy and SSL settings on every request, so setting changes
                            // apply to the next send.
                            HttpConnection HttpMng = new HttpConnection(_equipment.HostName, _equipment.HttpPort,_equipment.ProxyName,_equipment.ProxyPort,_equipment.ProxySetting,_equipment.SslFlag, true);
                            
                            //STATUS.CGI送信    レスポンス上を処理へ渡すＵＩＤを取得する
                            StatusInfoData statusinfoData = null;
                            if (_noUseUID == false)
                            {
                                // The string Uid is sent with the request. When it is rejected,
                                // the result comes back as a non-OK StatusResultInfo or null and
                                // is handled below.
                                statusinfoData = StatusCgiSender.SendStatusCgi(_equipment.Uid, HttpMng, _equipment.EquipmentType.CatalogName);    //機器情報UID
                            }
                            else
                            {
                                statusinfoData = StatusCgiSender.SendStatusCgiNoUseUID(HttpMng, _equipment.EquipmentType.CatalogName);
                            }

                            // The timestamp is taken after the response, so the interval runs from
                            // the end of one request to the start of the next. A 300 ms request at
                            // a 1000 ms interval gives about 1.3 s per cycle.
                            _lastSendTime = DateTime.Now;

                            // The stop request arrived during the request, so the response is
                            // discarded. The mutex is awaited without checking the stop flag
                            // again, because the wait flag this pass set must be returned to
                            // NO_PROC before exiting.
                            if (_threadStopFlag == true)
                            {
                                while (!WaitMutex(_memMutex, 0))
                                {
                                    System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                                }
                                //ワーキングエリア監視用フラグを解放
                                state = EquipmentIDProcWaitFlgSetInfoShare(EQUIPMENT_ID_NO_PROC);
                                ReleaseMutex(_memMutex);
                                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() 停止要求があった為スレッド終了");
                                break;
                            }

                            // Same cleanup when the health check turned NG during the request: the
                            // flag goes back to NO_PROC and the response is dropped.
                            if (_equipment.HealthCheckResult == HealthCheckStatus.NG)
                            {
                                while (!WaitMutex(_memMutex, 0))
                                {
                                    System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                                }
                                //ワーキングエリア監視用フラグを解放
                                state = EquipmentIDProcWaitFlgSetInfoShare(EQUIPMENT_ID_NO_PROC);
                                ReleaseMutex(_memMutex);
                                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ヘルスチェックOK以外の為スレッド終了");
                                break;
                            }

                            // Only UID devices interpret the result. For UID-free devices any
                            // non-null response is stored as it is below.
                            if (_noUseUID == false)
                            {
                                if (statusinfoData != null)
                                {
                                    if (statusinfoData.StatusResultInfo == StatusResultInfo.OK)
                                    {
                                        APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ステータス取得OK StatusResultInfo:" + statusinfoData.StatusResultInfo.ToString());
                                    }
                                    else
                                    {
                                        //ステータス取得に失敗した場合はログイン状態が切断されたと判断
                                        APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ステータス取得NG StatusResultInfo:" + statusinfoData.StatusResultInfo.ToString());
                                        
                                        // Clearing both the string Uid and the UID in shared
                                        // memory makes the next pass's lookup fail, which moves
                                        // the thread into the login-retry branch.
                                        _equipment.Uid = string.Empty;

                                        //機器保持機メモリ排他取得
                                        while (!WaitMutex(_memMutex, 0))
                                        {
                                            System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                                        }

                                        //UID情報クリア
                                        UIDClearInfoShare();

                                        //機器保持機メモリ排他解放
                                        ReleaseMutex(_memMutex);

                                        //ステータス取得の結果がログイン要求エラーだった時はスレッドを止める
                                        if (statusinfoData.StatusResultInfo == StatusResultInfo.CATALOGUS_BUSY
                                            || statusinfoData.StatusResultInfo == StatusResultInfo.CATALOGUS_VERSION
                                            || statusinfoData.StatusResultInfo == StatusResultInfo.TOO_MANY_CLIENT
                                            || statusinfoData.StatusResultInfo == StatusResultInfo.ERROR)
                                        {
                                            // These four results map to LogOnResult by member
                                            // name. If no LogOnResult member has the same name,
                                            // TryParse leaves l at the enum's default value.
                                            LogOnResult l;
                                            Enum.TryParse<LogOnResult>(statusinfoData.StatusResultInfo.ToString(), out l);
                                            _logonResult = l;
                                            // Uses the four-argument overload with 0 and false,
                                            // the same form the retry branch uses for results that
                                            // stop the thread.
                                            _equipment.FireNetworkErrorEvent(NetworkErrorStatus.RECORVERED, l, 0, false);

                                            //ログイン要求が拒否されたためスレッドを停止する
                                            _threadStopFlag = true;

                                            // The thread finishes this pass. Because changeFlag is
                                            // set, it skips the NO_PROC write and then leaves at
                                            // the stop check on the next loop top.
                                            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() 証明書エラーのためスレッド停止フラグON StatusResultInfo:" + statusinfoData.StatusResultInfo.ToString());
                                        }
                                        else
                                        { 
                                            //その他はハードエラー(※通信エラーは含まれなくなったので、期待値はロジックの想定外)
                                            _logonResult = LogOnResult.HARD_ERROR;
                                            // Any other failure is reported as HARD_ERROR. The
                                            // retry interval then drops to the first-retry value,
                                            // so with the default settings login is retried about
                                            // 1000 ms after this response instead of 10000.
                                            _equipment.FireNetworkErrorEvent(NetworkErrorStatus.RECORVERED,LogOnResult.HARD_ERROR);
                                        }
                                        
                                        // 前回ログイン結果と今回ログイン結果が同じ場合に
                                        // イベントが発火しない為、強制的に発火されるよう、フラグを更新する
                                        changeFlag = true;

                                        //最初のリトライインターバルに戻す
                                        _retryInterval = _firstRetryInterval;
                                    }

                                }
                                else
                                {
                                    //ステータス取得に失敗した場合はログイン状態が切断されたと判断
                                    APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ステータス取得NG StatusResultInfo:null");
                                    
                                    // A null response is treated like a failed status: the UID is
                                    // cleared in both places, HARD_ERROR is fired, and the next
                                    // login retry uses the shorter first interval.
                                    _equipment.Uid = string.Empty;

                                    //機器保持機メモリ排他取得
                                    while (!WaitMutex(_memMutex, 0))
                                    {
                                        System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                                    }

                                    //UID情報クリア
                                    UIDClearInfoShare();

                                    //機器保持機メモリ排他解放
                                    ReleaseMutex(_memMutex);

                                    //その他はハードエラー
                                    _logonResult = LogOnResult.HARD_ERROR;
                                    _equipment.FireNetworkErrorEvent(NetworkErrorStatus.RECORVERED,LogOnResult.HARD_ERROR);

                                    // 前回ログイン結果と今回ログイン結果が同じ場合に
                                    // イベントが発火しない為、強制的に発火されるよう、フラグを更新する
                                    changeFlag = true;

                                    //最初のリトライインターバルに戻す
                                    _retryInterval = _firstRetryInterval;
                                }
                            }
                            //ステータス情報更新
                            if (statusinfoData != null)
                            {
                                // The lock covers the copy and the swap so Sleep is carried over
                                // from the object being replaced. Readers of Data get either the
                                // whole old object or the whole new one.
                                lock (_statusInfo)
                                {

                                    //本I/Fのスリープ時間はステータスから受信し続ける
                                    statusinfoData.Sleep = _statusInfo.Sleep;
                                    // The previous Sleep value is kept, so Sleep survives every
                                    // status refresh, including non-OK responses and UID-free
                                    // devices.
                                    _statusInfo = statusinfoData;
                                }
                            }
                        }
                    }
                    else
                    {
                        //リトライ間隔に達しているか
                        if (span.TotalMilliseconds > _retryInterval)
                        {
                            // Reached while no UID is published and the retry interval has passed.
                            // For example, right after a status failure, the first-retry interval
                            // of 1000 ms applies once, then 10000 ms applies again.
                            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() リトライログイン開始 noUseUID:" + _noUseUID.ToString());

                            //一度リトライを始めたらインターバルをノーマルに戻す
                            _retryInterval = RETRY_INTERVAL;


                            // Stays NOT only if neither the login call nor the host-name check
                            // assigns a result.
                            LogOnResult ret = LogOnResult.NOT;

                            // 接続先機器と通信可能かチェック
                            if (_equipment.ConvertHostNameToIpAddress() == true)
                            {
                                // Returns the login result and writes the UID string through sUid.
                                // The call may block for the whole HTTP exchange, during which the
                                // wait flag stays WAIT_PROC.
                                ret = RecorderLogOnCgiSender.Instance.AcquireRecorderUId(
                                    _equipment.HostName,
                                    _equipment.HttpPort,
                                    _equipment.UserName,
                                    _equipment.Password,
                                    _equipment.ProxySetting,
                                    _equipment.ProxyName,
                                    _equipment.ProxyPort,
                                    _equipment.SslFlag,
                                    ref sUid);
                            }
                            else
                            {
                                // ホスト名変換失敗
                                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ★ホスト名変換失敗");
                                // A host name that cannot be resolved counts as HARD_ERROR without
                                // contacting the device, and it goes through the same event and
                                // retry handling as a device-reported hard error.
                                ret = LogOnResult.HARD_ERROR;
                            }

                            // Failed and successful attempts both restart the retry timer, so a
                            // device that keeps refusing is contacted at most once per retry
                            // interval.
                            _lastSendTime = DateTime.Now;

                            // Cleanup mirrors the status branch: the login result is dropped, the
                            // flag is set back to NO_PROC under the mutex, and the thread ends.
                            if (_threadStopFlag == true)
                            {
                                while (!WaitMutex(_memMutex, 0))
                                {
                                    System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                                }
                                //ワーキングエリア監視用フラグを解放
                                state = EquipmentIDProcWaitFlgSetInfoShare(EQUIPMENT_ID_NO_PROC);
                                ReleaseMutex(_memMutex);
                                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() 停止要求があった為スレッド終了");
                                break;
                            }

                            if (_equipment.HealthCheckResult == HealthCheckStatus.NG)
                            {
                                while (!WaitMutex(_memMutex, 0))
                                {
                                    System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                                }
                                //ワーキングエリア監視用フラグを解放
                                state = EquipmentIDProcWaitFlgSetInfoShare(EQUIPMENT_ID_NO_PROC);
                                ReleaseMutex(_memMutex);
                                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ヘルスチェックOK以外の為スレッド終了");
                                break;
                            }

                            // LOG_ON and LOGGING_ON both count as success. They fire the OCCURED
                            // status and publish the new UID for the next pass's lookup.
                            if (ret == LogOnResult.LOG_ON || ret == LogOnResult.LOGGING_ON)
                            {
                                APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() リトライログインOK LogOnResult:" + ret.ToString());
                                _equipment.FireNetworkErrorEvent(NetworkErrorStatus.OCCURED, ret);

                                //ログインが成功したのでステータス取得を開始する
                                _equipment.Uid = sUid;

                                //機器保持機メモリ排他取得
                                while (!WaitMutex(_memMutex, 0))
                                {
                                    // The mutex is awaited without checking the stop flag so the
                                    // UID write is not skipped once the login has succeeded.
                                    System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                                }

                                //UID情報を上げる
                                UIDSetToShareMem();

                                //機器保持機メモリ排他解放
                                ReleaseMutex(_memMutex);
                            }
                            else
                            {
                                // Set for results that retrying cannot change, namely the
                                // password, recording unit, key and certificate errors, which end
                                // the thread after this pass.
                                bool stopFlag = false;

                                //下記のResultはスレッド停止対象とする
                                if (ret == LogOnResult.PASSWORD_ERROR
                                    || ret == LogOnResult.RECORDING_UNIT_ERROR
                                    || ret == LogOnResult.KEY_ERROR
                                    || ret == LogOnResult.CERTIFICATE_ERROR)
                                {
                                    stopFlag = true;
                                }

                                //いままでの結果と違うならイベント発火する
                                if (ret != _logonResult)
                                {
                                    // Events fire only on a change. For example, two HARD_ERROR
                                    // retries in a row fire once and then only log, unless a
                                    // status failure in between had set _logonResult to the same
                                    // value.
                                    APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() リトライログインNG(前回と違う) LogOnResult:" + ret.ToString());
                                    // Stop results use the four-argument overload with 0 and
                                    // false, while other failures use the two-argument one.
                                    if (stopFlag == true)
                                    {
                                        //スレッド停止対象なら次の結果に影響しないように既定値を投げる
                                        _equipment.FireNetworkErrorEvent(NetworkErrorStatus.RECORVERED, ret,0,false);
                                    }
                                    else
                                    {
                                        _equipment.FireNetworkErrorEvent(NetworkErrorStatus.RECORVERED, ret);
                                    }
                                    // Marking a change skips this pass's NO_PROC write, so the
                                    // wait flag is left at WAIT_PROC after the event.
                                    changeFlag = true;
                                }
                                else
                                {
                                    APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() リトライログインNG(前回と同じ) LogOnResult:" + ret.ToString());
                                }

                                if (stopFlag == true)
                                {
                                    //ログイン要求が拒否されたためスレッドを停止する
                                    _threadStopFlag = true;

                                    // The stop flag is examined at the next loop top, so the
                                    // thread ends after this pass without making another login
                                    // attempt.
                                    APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() 証明書エラーのためスレッド停止フラグON LogOnResult:" + ret.ToString());
                                }
                            }

                            // Every outcome, including success, becomes the baseline for the
                            // change check on the next failed retry.
                            _logonResult = ret;
                        }
                    }

                    // Also runs on passes where neither interval had elapsed, so the flag claimed
                    // at the start of every such pass goes back to NO_PROC.
                    if (changeFlag == false)
                    {
                        while (!WaitMutex(_memMutex, 0))
                        {
                            System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                        }
                        //ワーキングエリア監視用フラグを解放
                        state = EquipmentIDProcWaitFlgSetInfoShare(EQUIPMENT_ID_NO_PROC);
                        ReleaseMutex(_memMutex);
                    }

                    // Each pass pauses 50 ms, so between two sends at the 1000 ms interval the
                    // thread makes about 20 passes, each taking the mutex and the wait flag.
                    System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                }
                catch (ObjectDisposedException)
                {
                    // Logged only. The loop then continues straight to its next pass without the
                    // 50 ms pause.
                    APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "ObjectDisposedException：インスタンスは既に破棄されています。");
                }
                catch (ThreadAbortException e)
                {
                    // Reached when StopStatusCgi or Dispose aborts the thread. The runtime raises
                    // ThreadAbortException again at the end of this catch block, so the thread
                    // ends after this cleanup.
                    APLog.PrintEx(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "ThreadAbortException：ex=" + e.ToString());
                    try
                    {
                        //このスレッドが保持しているロックを明示的に解除する処理
                        while (!WaitMutex(_memMutex, 0))
                        {
                            // The mutex is awaited without any limit, since the flag may only be
                            // changed while it is held.
                            System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                        }

                        // The flag is only reset if this thread's last write was WAIT_PROC, so a
                        // flag currently claimed by another party is left alone.
                        if (state == EQUIPMENT_ID_WAIT_PROC)
                        {
                            //ワーキングエリア監視用フラグを解放
                            state = EquipmentIDProcWaitFlgSetInfoShare(EQUIPMENT_ID_NO_PROC);
                        }

                        ReleaseMutex(_memMutex);
                    }
                    catch (Exception ex)
                    {
                        // Errors during this cleanup are logged only, so they do not replace the
                        // pending abort.
                        APLog.PrintEx(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "ThreadAbortException後処理中のため何もしない ex=" + ex.ToString());
                    }
                }
                catch (Exception e)
                {
                    // On other errors, the mutex is released first so other parties are not
                    // blocked by the failed pass. The error then goes to ExceptionManager.
                    APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() ★Exception ex=" + e.ToString());
                    try
                    {
                        ReleaseMutex(_memMutex);
                    }
                    catch (ObjectDisposedException)
                    {
                        //解放処理に失敗したらMutexは存在していないので処理を抜ける
                        APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "ObjectDisposedException：インスタンスは既に破棄されています。");
                        // A disposed mutex cannot be used again, so the thread ends here instead
                        // of looping.
                        return;
                    }
                    // If ExceptionManager returns without throwing, the loop continues with the
                    // next pass without the 50 ms pause.
                    ExceptionManager.Instance.ThrowException(e);
                }
            }

            // Reached only through a break, which happens on a stop request, a health-check NG, or
            // a stop flag set by a refused login or status.
            APLog.Print(briveBexComponent.LOG_NAME, APLog.LogLevel.DEBUG, "StatusComponent.SendStatusThread() End");
        }
        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// リソースを解放する
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because the managed cleanup has already run here.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // ステータス取得スレッドの停止
                if (_sendStatusThread != null)
                {
                    // The thread is aborted without being joined, so its ThreadAbortException
                    // handler may still be resetting the wait flag after this method returns.
                    _sendStatusThread.Abort();
                    // Clearing the reference makes IsAlive report false immediately and lets a
                    // later StartStatusCgi create a new thread.
                    _sendStatusThread = null;
                }
            }
        }

        #endregion
    }
}
