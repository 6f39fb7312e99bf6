/*
 * Retries the log-on for one encoder channel of a radar device on a background thread. It keeps
 * going until the log-on succeeds, a stop is requested, the device health check turns NG, or the
 * channel already holds a non-negative UID. StartLogOnRetry records the last known result and
 * starts the worker if none is running. StopLogOnRetry raises a stop flag, waits for the worker to
 * end, then resets all state through Initialize. The worker polls every 50 ms but sends a request
 * at most once per 30 seconds, and raises an event on the device only on success or when the
 * failure result changes.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using System;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    public class LogOnRetry : IDisposable
    {
        #region const変数定義
        /// <summary>スレッドのスリープ周期(msec)</summary>
        private const int SLEEP_INTERVAL = 50;
        /// <summary>ログオンのリトライ周期(msec)</summary>
        private const int RETRY_INTERVAL = 30000;
        #endregion

        #region private変数定義
        /// <summary>機材オブジェクト</summary>
        private RadarComponent _equipment;
        /// <summary>
        /// Worker thread; Initialize sets it to null, so after StopLogOnRetry a later
        /// StartLogOnRetry always creates a fresh thread, and Dispose finds nothing to abort.
        /// </summary>
        private Thread _retryThread;
        /// <summary>
        /// Set by StopLogOnRetry and read by the worker at the top of each pass and again after
        /// each request; StartLogOnRetry and Initialize clear it.
        /// </summary>
        private bool _threadStopFlag = false;
        /// <summary>前回のログオン要求結果(成功・失敗判断用)</summary>
        private LogOnResult _logonResult = LogOnResult.NoOperation;
        /// <summary>前回のログオン送信日時(ログオン送信周期判断用)</summary>
        private DateTime _lastSendTime = DateTime.MinValue;
        /// <summary>チャンネルID</summary>
        private int _encoderChKey;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipment">機材オブジェクト</param>
        /// <param name="encoderChKey">チャンネルKEY</param>
        public LogOnRetry(IEquipment equipment, int encoderChKey)
        {
            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.LogOnRetry() Start");

            // The cast throws InvalidCastException when equipment is not a RadarComponent, so this
            // object only serves radar devices.
            this._equipment = (RadarComponent)equipment;
            // The key is not checked here; the worker looks it up in EncoderChDictionary on every
            // pass.
            this._encoderChKey = encoderChKey;

            Initialize();

            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.LogOnRetry() End");
        }
        #endregion

        #region publicメソッド
        /// <summary>
        /// リトライ開始
        /// </summary>
        public void StartLogOnRetry(LogOnResult result)
        {
            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.StartLogOnRetry() Start ip=" + _equipment.HostName + ", LogOnResult=" + result.ToString());

            _threadStopFlag = false;
            // The given result becomes the baseline for change detection: if the first retry
            // returns this same failure, no LogonFailed event is raised.
            _logonResult = result;

            // スレッド開始
            if ((_retryThread == null) || (_retryThread.IsAlive == false))
            {
                // While a worker is alive, a second call starts nothing new; it only resets the
                // stop flag and replaces the baseline result that the running worker reads.
                _retryThread = new Thread(SendStatusThread);
                // A background thread, so it does not keep the process alive on exit.
                _retryThread.IsBackground = true;
                _retryThread.Start();
            }

            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.StartLogOnRetry() End ip=" + _equipment.HostName + ", LogOnResult=" + result.ToString());
        }

        /// <summary>
        /// リトライ停止
        /// </summary>
        public void StopLogOnRetry()
        {
            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.StopLogOnRetry() Start ip=" + _equipment.HostName);

            _threadStopFlag = true;

            // スレッド停止
            if ((_retryThread != null) && (_retryThread.IsAlive == true))
            {
                APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.StopLogOnRetry() Join Start");
                // Blocks the caller until the worker sees the flag; if the worker is inside
                // SendCgi, this lasts until that request returns.
                _retryThread.Join();
                APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.StopLogOnRetry() Join End");
            }

            // Runs after Join so the reset cannot race the worker; it also clears the stop flag
            // again and drops the thread reference.
            Initialize();
            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.StopLogOnRetry() End ip=" + _equipment.HostName);

        }
        #endregion

        #region privateメソッド
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.Initialize()");

            _threadStopFlag = false;
            _logonResult = LogOnResult.NoOperation;
            _retryThread = null;
            // MinValue makes the worker's first interval check pass at once, so the first retry
            // request goes out without a 30-second wait.
            _lastSendTime = DateTime.MinValue;
        }

        /// <summary>
        /// ステータス送信スレッド
        /// </summary>
        private void SendStatusThread()
        {
            LogOnInfo logonInfo = null;
            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() Start ip=" + _equipment.HostName);

            while (true)
            {
                // Each pass first checks three exit conditions in order: a stop request, an NG
                // health check, and a UID already present on the channel.
                try
                {
                    // 一時停止？
                    if (_threadStopFlag == true)
                    {
                        APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() 停止要求があった為スレッド終了");
                        break;
                    }

                    // ヘルスチェック結果 NGかどうか
                    if (((RadarComponent)_equipment).HealthCheckResult == HealthCheckStatus.NG)
                    {
                        APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() ヘルスチェックOK以外の為スレッド終了");
                        break;
                    }

                    // UID取得済みかどうか
                    if (!String.IsNullOrEmpty(_equipment.EncoderChDictionary[_encoderChKey].LogOnInfo.Uid) &&
                        int.Parse(_equipment.EncoderChDictionary[_encoderChKey].LogOnInfo.Uid) >= 0)
                    {
                        // A UID such as "5" counts as acquired and ends the worker; a negative one
                        // such as "-1" does not, and a non-numeric one makes int.Parse throw into
                        // the catch below.
                        APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() UID取得済みの為スレッド終了");
                        break;
                    }

                    // 前回の送信から規定周期越えている？
                    if ((DateTime.Now - _lastSendTime).TotalMilliseconds > RETRY_INTERVAL)
                    {
                        APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() リトライログイン開始");
                        // The time is taken before the request, so the interval runs from the
                        // start of one request. For example, a request sent at 0 s is followed by
                        // the next one at the first 50 ms poll after 30 s, however long SendCgi
                        // blocked.
                        _lastSendTime = DateTime.Now;

                        // Created up front so the host-name failure branch has an object to mark
                        // as Timeout.
                        logonInfo = new LogOnInfo();
                        // Hostname確認
                        if (((RadarComponent)_equipment).ConvertHostNameToIpAddress())
                        {
                            // リトライログイン要求送信
                            logonInfo = LogOnCgiSender.Instance.SendCgi(LogOnCgiSender.RetryState.DuringRetry, 
                                                                        ((RadarComponent)_equipment).HostName,
                                                                        ((RadarComponent)_equipment).HttpPort, 
                                                                        ((RadarComponent)_equipment).UserName,
                                                                        ((RadarComponent)_equipment).Password,
                                                                        (CompressType)(Byte)_equipment.EncoderChDictionary[_encoderChKey].ImageFormat,
                                                                        (ResolutionType)(Byte)_equipment.EncoderChDictionary[_encoderChKey].JpegResolution, 
                                                                        (StreamType)_equipment.EncoderChDictionary[_encoderChKey].StreamType,
                                                                        _equipment.EncoderChDictionary[_encoderChKey].ChNumber,
                                                                        ((RadarComponent)_equipment).ProxyName, 
                                                                        ((RadarComponent)_equipment).ProxyPort, 
                                                                        ((RadarComponent)_equipment).ProxySetting, 
                                                                        ((RadarComponent)_equipment).AudioSetting,
                                                                        ((RadarComponent)_equipment).Ssl, 
                                                                        ((RadarComponent)_equipment).Authentication,
                                                                        ((RadarComponent)_equipment).FourStreamMode);
                        }
                        else
                        {
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() ★ホスト名変換失敗");
                            // A failed host-name conversion is reported as Timeout, not skipped,
                            // so it passes through the same change detection as a failed request.
                            logonInfo.Result = LogOnResult.Timeout;
                        }
                        if (logonInfo != null)
                        {
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() リトライログイン終了 結果=" + logonInfo.Result.ToString());
                        }
                        else
                        {
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() リトライログイン終了 結果=エラー");
                            // A null result from SendCgi is likewise turned into Timeout, so the
                            // code below always has a result to compare.
                            logonInfo = new LogOnInfo();
                            logonInfo.Result = LogOnResult.Timeout;
                        }

                        // 一時停止？
                        if (_threadStopFlag == true)
                        {
                            // The exit checks are repeated because the request may block for a
                            // long time; anything that changed meanwhile ends the worker before a
                            // result is stored or an event fires.
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() 停止要求があった為スレッド終了");
                            break;
                        }

                        // ヘルスチェック結果 NGかどうか
                        if (((RadarComponent)_equipment).HealthCheckResult == HealthCheckStatus.NG)
                        {
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() ヘルスチェックOK以外の為スレッド終了");
                            break;
                        }

                        // UID取得済みかどうか
                        if (!String.IsNullOrEmpty(_equipment.EncoderChDictionary[_encoderChKey].LogOnInfo.Uid) &&
                            int.Parse(_equipment.EncoderChDictionary[_encoderChKey].LogOnInfo.Uid) >= 0)
                        {
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() UID取得済みの為スレッド終了");
                            break;
                        }

                        // リトライログインの結果が成功・失敗・前回から結果が変わった場合の動作
                        if (logonInfo.Result == LogOnResult.Ok)
                        {
                            // 成功
                            _equipment.EncoderChDictionary[_encoderChKey].LogOnInfo = logonInfo;
                            // Success always stores the new log-on info in the channel and raises
                            // EndRetry, whatever the previous result was.
                            _equipment.FireNetworkErrorEvent(NetworkErrorStatus.EndRetry, logonInfo.Result, _equipment.EncoderChDictionary[_encoderChKey]);
                        }
                        else if (logonInfo.Result != _logonResult)
                        {
                            // エラーの内容が前回と違う場合のみイベント発生 
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() ★前回と違う");
                            // Only a failure that differs from the previous one replaces the
                            // channel's log-on info and raises LogonFailed. For example, Timeout
                            // after Timeout stays silent, while a different failure after Timeout
                            // is reported once.
                            _equipment.EncoderChDictionary[_encoderChKey].LogOnInfo = logonInfo;
                            _equipment.FireNetworkErrorEvent(NetworkErrorStatus.LogonFailed, logonInfo.Result, _equipment.EncoderChDictionary[_encoderChKey]);
                        }
                        else
                        {
                            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() ★前回と同じ");
                        }
                        // 今回結果を格納
                        _logonResult = logonInfo.Result;
                        // ログオンの結果が成功だったらスレッド終了
                        if (_logonResult == LogOnResult.Ok)
                        {
                            // Leaving here skips the sleep; the thread ends with the success
                            // already stored and reported.
                            break;
                        }
                    }
                    // The short sleep keeps the stop flag responsive, while the 30-second check
                    // above limits how often requests go out.
                    Thread.Sleep(SLEEP_INTERVAL);
                }
                catch (Exception e)
                {
                    APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() ★Exception ex=" + e.ToString());
                    // The exception is logged and handed to ExceptionManager; if that call
                    // returns, the while loop starts its next pass.
                    ExceptionManager.Instance.ThrowException(e);
                }
            }

            APLog.Print("Radar", APLog.LogLevel.Info, "LogOnRetry.SendStatusThread() End ip=" + _equipment.HostName);
        }
        #endregion

        #region IDisposable メンバ
        /// <summary>
        /// デストラクタ
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared in this class, so this only follows the usual dispose
            // pattern.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                // Unlike StopLogOnRetry, this neither sets the stop flag nor waits for the worker;
                // it aborts whatever thread is still referenced.
                if (_retryThread != null)
                {
                    _retryThread.Abort();
                    _retryThread = null;
                }
            }
        }
        #endregion
    }
}
