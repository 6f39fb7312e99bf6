/*
 * Relays PC-MOR area-editing snapshot results from one notifier to any number of subscribers
 * through a private event on a single shared instance. Handlers attach and detach through the
 * Connect and Disconnect methods. NotifyGetSnapShot raises the event synchronously on the caller's
 * thread. NoticeEventMutex is only stored here; callers decide when to take it.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// PC-MOR検知エリア編集用のスナップショットの通知先を管理する
    /// </summary>
    public class PcMorRectEditEventManager
    {
        private static readonly PcMorRectEditEventManager _instance = new PcMorRectEditEventManager();

        private event EventHandler<GetSnapShotEventArgs> _getSnapShot;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static PcMorRectEditEventManager Instance
        {
            get { return _instance; }
        }

        private PcMorRectEditEventManager()
        {
        }

        /// <summary>
        /// 通知の排他用Mutex(プロセス間で通知を順番にする)
        /// </summary>
        public System.Threading.Mutex NoticeEventMutex { get; set; }

        public void ConnectGetSnapShotEventHandler(EventHandler<GetSnapShotEventArgs> handler)
        {
            _getSnapShot += handler;
        }

        public void DisconnectGetSnapShotEventHandler(EventHandler<GetSnapShotEventArgs> handler)
        {
            _getSnapShot -= handler;
        }

        /// <summary>
        /// スナップショットを通知する
        /// </summary>
        public void NotifyGetSnapShot(SnapShotResult snapShotResult)
        {
            // With no subscribers nothing happens. Otherwise one args object wrapping
            // snapShotResult is passed to every handler in turn.
            _getSnapShot?.Invoke(this, new GetSnapShotEventArgs(snapShotResult));
        }
    }
}
