/*
 * Keeps one process-wide list of handlers for face-tracking results. Callers add and remove
 * handlers through the connect and disconnect methods. NotifyFaceTrack wraps the detection list
 * and the menu selection in FaceTrackEventArgs and calls every handler synchronously, on the
 * caller's thread.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 顔追跡の結果の通知先を管理する
    /// </summary>
    public class FaceTrackEventManager
    {
        private static readonly FaceTrackEventManager _instance = new FaceTrackEventManager();

        private event EventHandler<FaceTrackEventArgs> _notify;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static FaceTrackEventManager Instance
        {
            get { return _instance; }
        }

        private FaceTrackEventManager()
        {
        }

        /// <summary>
        /// 通知の排他用Mutex(プロセス間で通知を順番にする)
        /// </summary>
        public System.Threading.Mutex NoticeEventMutex { get; set; }

        public void ConnectFaceTrackEventHandler(EventHandler<FaceTrackEventArgs> handler)
        {
            // Adding the same handler twice makes it run twice per notification, and each
            // disconnect removes one copy.
            _notify += handler;
        }

        public void DisconnectFaceTrackEventHandler(EventHandler<FaceTrackEventArgs> handler)
        {
            _notify -= handler;
        }

        /// <summary>
        /// 顔追跡の結果を通知する
        /// </summary>
        public void NotifyFaceTrack(System.Collections.ObjectModel.Collection<DetectResult_asm> detectResult, int particularPersonMenuSelect)
        {
            // With no handler connected, the call does nothing and no event arguments are created.
            _notify?.Invoke(this, new FaceTrackEventArgs(detectResult, particularPersonMenuSelect));
        }
    }
}
