/*
 * Keeps one shared set of subscribers for visibility-enhancement results. Callers connect or
 * disconnect handlers on the shared Instance. NotifyVisibilityEnhancement wraps a result in event
 * args and raises it to every connected handler.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 可視性向上処理の結果の通知先を管理する
    /// </summary>
    public class VisibilityEnhancementEventManager
    {
        private static readonly VisibilityEnhancementEventManager _instance = new VisibilityEnhancementEventManager();

        private event EventHandler<VisibilityEnhancementEventArgs> _notify;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static VisibilityEnhancementEventManager Instance
        {
            get { return _instance; }
        }

        private VisibilityEnhancementEventManager()
        {
        }

        /// <summary>
        /// 通知の排他用Mutex(プロセス間で通知を順番にする)
        /// </summary>
        public System.Threading.Mutex NoticeEventMutex { get; set; }

        public void ConnectImageEnhancemnetEventHandler(EventHandler<VisibilityEnhancementEventArgs> handler)
        {
            // Adding the same handler twice makes it run twice for each notification.
            _notify += handler;
        }

        public void DisconnectImageEnhancemnetEventHandler(EventHandler<VisibilityEnhancementEventArgs> handler)
        {
            _notify -= handler;
        }

        /// <summary>
        /// 可視性向上処理の結果を通知する
        /// </summary>
        public void NotifyVisibilityEnhancement(VisibilityEnhancementResult result)
        {
            // With no handlers connected, nothing is raised; the sender is always the shared
            // instance.
            _notify?.Invoke(this, new VisibilityEnhancementEventArgs(result));
        }
    }
}
