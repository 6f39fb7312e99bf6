/*
 * Routes the four kinds of fault notice (network, hardware, alarm, system) to subscribed handlers.
 * Each Connect call stores the handler with the SynchronizationContext of the calling thread. Each
 * Fire method logs the event and calls every stored handler on its context, so UI subscribers run
 * on their UI thread. Every call runs inside Notice, which holds NoticeEventMutex when one is set,
 * so notices sharing that mutex do not overlap.
 */
using System;
using System.Collections.Generic;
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

        // 接続したハンドラーと接続時の同期コンテキスト
        private readonly List<KeyValuePair<Delegate, SynchronizationContext>> _networkError = new List<KeyValuePair<Delegate, SynchronizationContext>>();
        private readonly List<KeyValuePair<Delegate, SynchronizationContext>> _hardwareError = new List<KeyValuePair<Delegate, SynchronizationContext>>();
        private readonly List<KeyValuePair<Delegate, SynchronizationContext>> _alarm = new List<KeyValuePair<Delegate, SynchronizationContext>>();
        private readonly List<KeyValuePair<Delegate, SynchronizationContext>> _systemError = new List<KeyValuePair<Delegate, SynchronizationContext>>();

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

        /// <summary>
        /// Connect and Disconnect pairs add and remove handlers per event type; a delegate
        /// connected more than once is called once per registration.
        /// </summary>
        public void ConnectNetworkErrorEventHandler(EventHandler<NetworkErrorEventArgs> handler)
        {
            Connect(_networkError, handler);
        }

        public void DisconnectNetworkErrorEventHandler(EventHandler<NetworkErrorEventArgs> handler)
        {
            Disconnect(_networkError, handler);
        }

        public void ConnectHardwareErrorEventHandler(EventHandler<HardwareErrorEventArgs> handler)
        {
            Connect(_hardwareError, handler);
        }

        public void DisconnectHardwareErrorEventHandler(EventHandler<HardwareErrorEventArgs> handler)
        {
            Disconnect(_hardwareError, handler);
        }

        public void ConnectAlarmEventHandler(EventHandler<AlarmEventArgs> handler)
        {
            Connect(_alarm, handler);
        }

        public void DisconnectAlarmEventHandler(EventHandler<AlarmEventArgs> handler)
        {
            Disconnect(_alarm, handler);
        }

        public void ConnectSystemErrorEventHandler(EventHandler<SystemErrorEventArgs> handler)
        {
            Connect(_systemError, handler);
        }

        public void DisconnectSystemErrorEventHandler(EventHandler<SystemErrorEventArgs> handler)
        {
            Disconnect(_systemError, handler);
        }

        /// <summary>
        /// ネットワーク障害を通知する
        /// </summary>
        public void FireNetworkErrorEvent(NetworkErrorEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireNetworkErrorEvent() " + e.MessageId + " " + e.NetworkErrorInfo);
            Deliver(_networkError, e);
        }

        /// <summary>
        /// ハードウェア障害を通知する
        /// </summary>
        public void FireHardwareErrorEvent(HardwareErrorEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireHardwareErrorEvent() " + e.EquipmentId + " " + e.Message);
            Deliver(_hardwareError, e);
        }

        /// <summary>
        /// アラームを通知する
        /// </summary>
        public void FireAlarmEvent(AlarmEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireAlarmEvent() " + e.EquipmentId + " " + e.Message);
            Deliver(_alarm, e);
        }

        /// <summary>
        /// システム障害を通知する
        /// </summary>
        public void FireSystemErrorEvent(SystemErrorEventArgs e)
        {
            APLog.Print("ErrorEventManager", APLog.LogLevel.Information, "FireSystemErrorEvent() " + e.MessageId + " " + e.SystemErrorInfo);
            Deliver(_systemError, e);
        }

        private static void Connect(List<KeyValuePair<Delegate, SynchronizationContext>> handlers, Delegate handler)
        {
            lock (handlers)
            {
                // SynchronizationContext.Current is null on threads without one, such as
                // thread-pool threads; those handlers are later called directly on the firing
                // thread.
                handlers.Add(new KeyValuePair<Delegate, SynchronizationContext>(handler, SynchronizationContext.Current));
            }
        }

        private static void Disconnect(List<KeyValuePair<Delegate, SynchronizationContext>> handlers, Delegate handler)
        {
            lock (handlers)
            {
                // Removes only the most recently added registration equal to the delegate.
                // Delegates are equal when target and method match, so a newly created delegate
                // for the same method still finds it.
                handlers.Remove(handlers.FindLast(p => p.Key.Equals(handler)));
            }
        }

        /// <summary>
        /// 各ハンドラーを接続時の同期コンテキストのスレッドで呼ぶ(無いとき、そのスレッド上のときは直接)
        /// </summary>
        private void Deliver<T>(List<KeyValuePair<Delegate, SynchronizationContext>> handlers, T e) where T : EventArgs
        {
            KeyValuePair<Delegate, SynchronizationContext>[] copy;
            lock (handlers)
            {
                // Handlers run from a snapshot taken under the lock, so a handler may connect or
                // disconnect without changing this loop, and no lock is held while handlers run.
                copy = handlers.ToArray();
            }
            foreach (KeyValuePair<Delegate, SynchronizationContext> p in copy)
            {
                EventHandler<T> handler = (EventHandler<T>)p.Key;
                // Calls the handler directly when it has no context or the current thread already
                // uses that context, avoiding a Send back into the same context.
                if (p.Value == null || p.Value == SynchronizationContext.Current)
                {
                    Notice(() => handler(this, e));
                }
                else
                {
                    // Send waits until the handler has run on its context, so a Fire call returns
                    // only after every handler has finished.
                    p.Value.Send(_ => Notice(() => handler(this, e)), null);
                }
            }
        }

        private void Notice(Action notice)
        {
            // Read once so that the same mutex is waited on and released even if the property
            // changes meanwhile.
            Mutex mutex = NoticeEventMutex;
            bool owned = false;
            try
            {
                if (mutex != null)
                {
                    try
                    {
                        // Waits without a timeout; while the mutex is held elsewhere, the notice
                        // blocks.
                        owned = mutex.WaitOne();
                    }
                    catch (AbandonedMutexException)
                    {
                        // An abandoned mutex is still acquired by this thread, so it is treated as
                        // owned and released afterward.
                        owned = true;
                    }
                }
                notice();
            }
            finally
            {
                // Releases only a mutex actually acquired here, including when the handler throws.
                if (owned)
                {
                    mutex.ReleaseMutex();
                }
            }
        }
    }
}
