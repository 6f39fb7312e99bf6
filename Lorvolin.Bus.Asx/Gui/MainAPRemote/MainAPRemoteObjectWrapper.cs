/*
 * Sends calls from this process to a MainAPRemoteObject through one static lock, so queries
 * (logged-on user, edition, lineup, destination, option list) and notifications (alarms, hardware
 * errors, live-monitor results, snapshots, face tracking, visibility enhancement) run strictly one
 * at a time. Every method shares the same _lock, so a slow call of any kind delays all the others,
 * whichever remote instance they target. Nothing is caught or retried. An exception from the
 * remote call leaves the method as thrown, and the lock is released on the way out. The caller
 * supplies the remote object on every call, and no instance is stored here.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.MainAPRemote
{
    /// <summary>
    /// 運用クライアントのリモートオブジェクト ラッパークラス
    /// 通信エラーは呼び出し元へそのまま通知する
    /// </summary>
    public static class MainAPRemoteObjectWrapper
    {
        /// <summary> 同一プロセス内のリモート呼び出しを1つずつ行う </summary>
        private static object _lock = new object();

        /// <summary>
        /// ログオン中のユーザIDを取得
        /// </summary>
        /// <param name="remote">リモートオブジェクト</param>
        /// <returns>ユーザID（未ログオン時はnull）</returns>
        public static string GetLogOnUserId(MainAPRemoteObject remote)
        {
            // A null remote throws NullReferenceException inside the lock, and the lock statement
            // still releases _lock, so later callers are not blocked.
            lock (_lock)
            {
                return remote.GetLogOnUserId();
            }
        }

        /// <summary>
        /// エディションを取得
        /// </summary>
        public static ConstantManager.EditionType GetEdition(MainAPRemoteObject remote)
        {
            lock (_lock)
            {
                return remote.GetEdition();
            }
        }

        /// <summary>
        /// ラインナップを取得
        /// </summary>
        public static ConstantManager.LineupValue GetLineup(MainAPRemoteObject remote)
        {
            lock (_lock)
            {
                return remote.GetLineup();
            }
        }

        /// <summary>
        /// 仕向けを取得
        /// </summary>
        public static ConstantManager.DestinationType GetDestination(MainAPRemoteObject remote)
        {
            lock (_lock)
            {
                return remote.GetDestination();
            }
        }

        /// <summary>
        /// オプション一覧を取得
        /// </summary>
        public static List<LicenceKeyManage.OptionFunction> GetOptionList(MainAPRemoteObject remote)
        {
            lock (_lock)
            {
                // The list is handed back exactly as the remote call returns it, so anything the
                // caller does with it happens after _lock is released.
                return remote.GetOptionList();
            }
        }

        /// <summary>
        /// アラームを運用クライアントへ通知
        /// </summary>
        public static void NotifyAlarm(MainAPRemoteObject remote, DateTime gmt, int timeZone, bool summertime, int equipmentId, int cameraId, string message,
            bool popup, bool map, bool picout, bool isFourStreamMatch, AlarmEventArgs.FaceMatchingAlarmData fmAlarmData,
            int messageId, bool repFlag, int category)
        {
            lock (_lock)
            {
                // All fourteen values go through in parameter order. Several are same-typed bools
                // (popup, map, picout, isFourStreamMatch, repFlag), so a reordering here would
                // still compile and silently swap flags.
                remote.NotifyAlarm(gmt, timeZone, summertime, equipmentId, cameraId, message, popup, map, picout, isFourStreamMatch, fmAlarmData,
                    messageId, repFlag, category);
            }
        }

        /// <summary>
        /// 機器異常を運用クライアントへ通知
        /// </summary>
        public static void NotifyHardwareError(MainAPRemoteObject remote, DateTime gmt, int timeZone, bool summertime, int equipmentId, int cameraId, string message,
            int category, int messageId, string cameraNameStr, bool isNoUseCameraId, bool getMessageRecourseFlag, string[] messageParam)
        {
            lock (_lock)
            {
                // Unlike NotifyAlarm, category comes before messageId here. Both are int, so a
                // swapped order would compile without error.
                remote.NotifyHardwareError(gmt, timeZone, summertime, equipmentId, cameraId, message, category, messageId,
                    cameraNameStr, isNoUseCameraId, getMessageRecourseFlag, messageParam);
            }
        }

        /// <summary>
        /// ライブ専用モニタからの処理結果を通知
        /// </summary>
        public static void NotifyMessageReturn(MainAPRemoteObject remote, ReturnInfo returnInfo)
        {
            lock (_lock)
            {
                remote.NotifyMessageReturn(returnInfo);
            }
        }
    

        /// <summary>
        /// ライブ専用モニタのスナップショットを通知
        /// </summary>
        public static void NotifySnapShot(MainAPRemoteObject remote, SnapShotResult snapShotResult)
        {
            lock (_lock)
            {
                remote.NotifySnapShot(snapShotResult);
            }
        }
    

        /// <summary>
        /// ライブ専用モニタの顔追跡の結果を通知
        /// </summary>
        public static void NotifyFaceTrackResult(MainAPRemoteObject remote, System.Collections.ObjectModel.Collection<DetectResult_asm> detectResult, int particularPersonMenuSelect)
        {
            lock (_lock)
            {
                // The collection reference is forwarded as given, with no copy or check here, so
                // an empty or null collection reaches the remote call unchanged.
                remote.NotifyFaceTrackResult(detectResult, particularPersonMenuSelect);
            }
        }

        /// <summary>
        /// ライブ専用モニタの可視性向上処理の結果を通知
        /// </summary>
        public static void NotifyVisibilityEnhancementResult(MainAPRemoteObject remote, VisibilityEnhancementResult result)
        {
            lock (_lock)
            {
                remote.NotifyVisibilityEnhancementResult(result);
            }
        }
    }
}
