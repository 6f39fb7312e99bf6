/*
 * Holds a single process-wide registry. Handlers for alarm deletion notices are added to a private
 * event, and a mutex property lets callers set and share one object for serialising notices.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// アラーム消去(ALARM_DELETE_MESSAGE)の通知先を管理する
    /// </summary>
    public class AlarmDeleteEventManager
    {
        private static readonly AlarmDeleteEventManager _instance = new AlarmDeleteEventManager();

        /// <summary>
        /// Subscriptions accumulate, so adding the same handler twice makes it run twice each time
        /// the event is raised.
        /// </summary>
        private event EventHandler<AlarmDeleteEventArgs> _notify;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static AlarmDeleteEventManager Instance
        {
            get { return _instance; }
        }

        private AlarmDeleteEventManager()
        {
        }

        /// <summary>
        /// 通知の排他用Mutex(プロセス間で通知を順番にする)
        /// </summary>
        public System.Threading.Mutex NoticeEventMutex { get; set; }

        public void ConnectAlarmDeleteEventHandler(EventHandler<AlarmDeleteEventArgs> handler)
        {
            _notify += handler;
        }
    }
}
