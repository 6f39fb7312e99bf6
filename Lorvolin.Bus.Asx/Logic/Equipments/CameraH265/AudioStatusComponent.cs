/*
 * Polls a camera's audio status on a background thread, sending the status CGI at a configurable
 * interval and keeping the last successful result. StartCgi launches the loop. On each send, the
 * loop builds a connection from the owning CameraH265Component's current host, port, proxy and
 * credentials, and it sends only while that component has a logon UID and a health check other
 * than NG. StopCgi sets a volatile flag, waits for the thread to end, then resets the stored
 * result; Dispose just calls StopCgi.
 */
using System;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.CameraH265
{
    /// <summary>
    /// カメラ音声状態取得(カメラの状態取得CGIを一定間隔で送信する)
    /// </summary>
    /// <remarks>
    /// 状態取得CGIはマルチセンサーカメラと同じもの(チャンネル1)を使う。
    /// </remarks>
    public class AudioStatusComponent : IDisposable
    {
        /// <summary>
        /// Loop tick in milliseconds. The thread wakes this often to check the stop flag and the
        /// interval, so StopCgi waits about one tick plus any CGI call in flight.
        /// </summary>
        private const int SLEEP_INTERVAL = 50;
        private const string STATUS_CGI = "MultiSensorCamera_Status_Cgi";
        private const string CHANNEL = "1";

        private readonly CameraH265Component _equipment;
        private readonly int _statusInterval;
        private Thread _audioStatusThread;
        /// <summary>
        /// Volatile, so the polling thread sees StopCgi's write on its next check instead of a
        /// cached value.
        /// </summary>
        private volatile bool _threadStopFlag;
        /// <summary>
        /// Starts as a default object, so AudioInfo is non-null before the first successful poll.
        /// </summary>
        private CameraAudioInfo _audioInfo = new CameraAudioInfo();

        /// <summary>
        /// 音声状態
        /// </summary>
        public CameraAudioInfo AudioInfo
        {
            get { return _audioInfo; }
            set { _audioInfo = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipment">機器</param>
        public AudioStatusComponent(CameraH265Component equipment)
        {
            _equipment = equipment;
            int interval;
            // Falls back to 1000 ms when the equipment type is missing or its
            // CameraStatusTimerInterval value does not parse as an int. For example, "500" gives
            // 500.
            _statusInterval = int.TryParse(equipment.EquipmentType == null ? null : equipment.EquipmentType.GetInfo("CameraStatusTimerInterval"), out interval) ? interval : 1000;
        }

        /// <summary>
        /// 音声状態取得を開始する
        /// </summary>
        public void StartCgi()
        {
            _threadStopFlag = false;
            // The flag is cleared first, so a thread that is still alive keeps looping. A new
            // thread is made only when none is running, so repeated calls never stack pollers.
            if (_audioStatusThread == null || !_audioStatusThread.IsAlive)
            {
                _audioStatusThread = new Thread(SendStatusThread) { IsBackground = true };
                _audioStatusThread.Start();
            }
        }

        /// <summary>
        /// 音声状態取得を止める
        /// </summary>
        public void StopCgi()
        {
            _threadStopFlag = true;
            if (_audioStatusThread != null && _audioStatusThread.IsAlive)
            {
                _audioStatusThread.Join();
            }
            // Reset only after the join, so a poll that was in flight cannot write a result over
            // the cleared one.
            _audioInfo = new CameraAudioInfo();
        }

        public void Dispose()
        {
            StopCgi();
        }

        private void SendStatusThread()
        {
            // MinValue makes the first eligible pass send at once.
            DateTime lastSendTime = DateTime.MinValue;
            while (!_threadStopFlag)
            {
                // The interval counts from the end of the previous attempt. With 1000 ms and 50 ms
                // ticks, sends come roughly every 1000 to 1050 ms plus the call time.
                if ((DateTime.Now - lastSendTime).TotalMilliseconds > _statusInterval && !string.IsNullOrEmpty(_equipment.LogOnInfo.Uid)
                    && _equipment.HealthCheckResult != HealthCheckStatus.NG)
                {
                    try
                    {
                        // A fresh connection is built from the owner's current settings on each
                        // poll, so later changes to host, proxy or credentials take effect on the
                        // next send.
                        HttpConnection http = new HttpConnection(_equipment.HostName, _equipment.HttpPort, _equipment.ProxyName, _equipment.ProxyPort, _equipment.ProxySetting,
                            _equipment.UserName, _equipment.Password, _equipment.SslFlag, _equipment.Authentication);
                        CameraAudioInfo info = (CameraAudioInfo)CgiSender.Instance.CallCgi(http, STATUS_CGI, CHANNEL, CgiSender.GetRandomValue);
                        // Null or non-OK replies keep the previous result, so AudioInfo holds the
                        // last good status until StopCgi resets it.
                        if (info != null && info.Result == CameraAudioResult.OK)
                        {
                            _audioInfo = info;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.Print(CameraH265Component.LOG_NAME, APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() ★Exception ex=" + ex.Message);
                    }
                    // Set even after an exception, so a failing camera is retried once per
                    // interval rather than on every tick.
                    lastSendTime = DateTime.Now;
                }
                Thread.Sleep(SLEEP_INTERVAL);
            }
        }
    }
}
