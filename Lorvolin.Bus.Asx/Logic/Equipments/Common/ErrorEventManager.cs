using System;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 障害イベント(ネットワーク、ハードウェア、アラーム、システム)の通知先を管理する
    /// </summary>
    public class ErrorEventManager
    {
        private static readonly ErrorEventManager _instance = new ErrorEventManager();

        private event EventHandler<NetworkErrorEventArgs> _networkError;
        private event EventHandler<HardwareErrorEventArgs> _hardwareError;
        private event EventHandler<AlarmEventArgs> _alarm;
        private event EventHandler<SystemErrorEventArgs> _systemError;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static ErrorEventManager Instance
        {
            get { return _instance; }
        }

        private ErrorEventManager()
        {
        }

        /// <summary>
        /// 通知の排他用Mutex(プロセス間で通知を順番にする)
        /// </summary>
        public Mutex NoticeEventMutex { get; set; }

        public void ConnectNetworkErrorEventHandler(EventHandler<NetworkErrorEventArgs> handler)
        {
            _networkError += handler;
        }

        public void DisconnectNetworkErrorEventHandler(EventHandler<NetworkErrorEventArgs> handler)
        {
            _networkError -= handler;
        }

        public void ConnectHardwareErrorEventHandler(EventHandler<HardwareErrorEventArgs> handler)
        {
            _hardwareError += handler;
        }

        public void DisconnectHardwareErrorEventHandler(EventHandler<HardwareErrorEventArgs> handler)
        {
            _hardwareError -= handler;
        }

        public void ConnectAlarmEventHandler(EventHandler<AlarmEventArgs> handler)
        {
            _alarm += handler;
        }

        public void DisconnectAlarmEventHandler(EventHandler<AlarmEventArgs> handler)
        {
            _alarm -= handler;
        }

        public void ConnectSystemErrorEventHandler(EventHandler<SystemErrorEventArgs> handler)
        {
            _systemError += handler;
        }

        public void DisconnectSystemErrorEventHandler(EventHandler<SystemErrorEventArgs> handler)
        {
            _systemError -= handler;
        }

        /// <summary>
        /// ネットワーク障害を通知する
        /// </summary>
        public void FireNetworkErrorEvent(NetworkErrorEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireNetworkErrorEvent() " + e.MessageId + " " + e.NetworkErrorInfo);
            Notice(() => _networkError?.Invoke(this, e));
        }

        /// <summary>
        /// ハードウェア障害を通知する
        /// </summary>
        public void FireHardwareErrorEvent(HardwareErrorEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireHardwareErrorEvent() " + e.EquipmentId + " " + e.Message);
            Notice(() => _hardwareError?.Invoke(this, e));
        }

        /// <summary>
        /// アラームを通知する
        /// </summary>
        public void FireAlarmEvent(AlarmEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireAlarmEvent() " + e.EquipmentId + " " + e.Message);
            Notice(() => _alarm?.Invoke(this, e));
        }

        /// <summary>
        /// システム障害を通知する
        /// </summary>
        public void FireSystemErrorEvent(SystemErrorEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireSystemErrorEvent() " + e.MessageId + " " + e.SystemErrorInfo);
            Notice(() => _systemError?.Invoke(this, e));
        }

        private void Notice(Action notice)
        {
            Mutex mutex = NoticeEventMutex;
            bool owned = false;
            try
            {
                if (mutex != null)
                {
                    try
                    {
                        owned = mutex.WaitOne();
                    }
                    catch (AbandonedMutexException)
                    {
                        owned = true;
                    }
                }
                notice();
            }
            finally
            {
                if (owned)
                {
                    mutex.ReleaseMutex();
                }
            }
        }
    }
}
