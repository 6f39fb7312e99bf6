/*
 * Relays ReturnInfo results from the live-only monitor to subscribers through a private event on a
 * single shared instance. Handlers attach and detach through the Connect and Disconnect methods.
 * NotifyReturn raises the event synchronously, and the stored NoticeEventMutex is left to callers
 * to take.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// ライブ専用モニタからの処理結果(ReturnInfo)の通知先を管理する
    /// </summary>
    public class ReturnEventManager
    {
        private static readonly ReturnEventManager _instance = new ReturnEventManager();

        private event EventHandler<ReturnEventArgs> _return;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static ReturnEventManager Instance
        {
            get { return _instance; }
        }

        private ReturnEventManager()
        {
        }

        /// <summary>
        /// 通知の排他用Mutex(プロセス間で通知を順番にする)
        /// </summary>
        public System.Threading.Mutex NoticeEventMutex { get; set; }

        public void ConnectReturnEventHandler(EventHandler<ReturnEventArgs> handler)
        {
            _return += handler;
        }

        public void DisconnectReturnEventHandler(EventHandler<ReturnEventArgs> handler)
        {
            _return -= handler;
        }

        /// <summary>
        /// 処理結果を通知する
        /// </summary>
        public void NotifyReturn(ReturnInfo returnInfo)
        {
            // With no subscribers nothing happens. Otherwise every handler receives the same args
            // object wrapping returnInfo.
            _return?.Invoke(this, new ReturnEventArgs(returnInfo));
        }
    }
}
