/*
 * Turns alarm and emergency notifications into alarm log rows and forwards each one to the main
 * application through its remote object. Process builds a log text for each camera. With a quick
 * review option on, it first tries to merge the event into an existing row through
 * UpdateSimilarAlarmLog; otherwise it queues a new row with AddAlarmLog. Queued rows sit in one
 * static batch shared by every instance, and each queued row starts a delayed task. The last of
 * those tasks to run writes the whole batch to the database and sends a notification with default
 * arguments. RequestUpdate lets other code force the next task to flush, and isAddAlarmComplete
 * reports when nothing is pending or being written.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.AsDB;
using static Lorvolin.Bus.Asx.Logic.Equipments.AlarmEventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// アラーム通知の処理を行うクラスです。
    /// </summary>
    internal class AlarmNotificationProcessor : IAlarmProcessor
    {
        /// <summary>
        /// Pending alarm rows shared by all instances; read and changed only under
        /// SyteTix.SyncObjectForAddLog, apart from the check in isAddAlarmComplete.
        /// </summary>
        private static AddAlarmLogData _addAlarmLogData = new AddAlarmLogData();
        /// <summary>
        /// Held only while a batch is written to the database, so batch writes run one at a time.
        /// It is separate from SyteTix.SyncObjectForAddLog, so rows can still be queued during a
        /// write.
        /// </summary>
        private static object _syncObjectUpdateAlarmLog = new object();
        /// <summary>
        /// True from the moment a delayed task takes the batch until its database write finishes;
        /// RequestUpdate waits on it, and isAddAlarmComplete reports false while it is set.
        /// </summary>
        private static bool _isUpdating = false;
        /// <summary>
        /// Set by RequestUpdate; the next delayed task that runs flushes the batch at once and
        /// sends the notification whatever the counters say, then clears it.
        /// </summary>
        private static bool _requestUpdate = false;

        #region IAlarmProcessor メンバ
        /// <summary>
        /// アラーム通知の処理を行います。
        /// </summary>
        /// <param name="receivedDataInfo">処理を行うのに必要なデータ</param>
        /// <param name="map">マップを表示するか</param>
        public void Process(ReceivedDataInfo receivedDataInfo, Boolean map)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "AlarmNotificationProcessor.Process()");

            // Each camera in CameraIdList gets its own log text, log row and notification; the
            // formatted paths read AlarmData.Channels at the same index.
            for (int index = 0; index < receivedDataInfo.CameraIdList.Count; index++)
            {
                #region ログメッセージの取得
                String logContents = null;

                String language = RegistryMove.GetLanguageSetting();

                // addLog turns false only when the event was merged into an existing row, which
                // suppresses the per-event notification below; picout is the flag sent to the main
                // application with it.
                bool addLog = true;
                bool picout = true;

                //警報イベント時には、詳細メッセージをそのまま使用する
                if (ActionIdConverter.ContainsEventId(receivedDataInfo.AlarmData.Category,
                    (int)receivedDataInfo.AlarmData.MsgId, language, receivedDataInfo.AlarmData.Message))
                {
                    logContents = receivedDataInfo.AlarmData.Message;
                }
                else
                {
                    // リコーダーから取得したメッセージIDをもとにログメッセージを作り出す
                    string format1 = AlarmLogMessageManager.Instance.GetMessage(receivedDataInfo.AlarmData.Category,
                        receivedDataInfo.AlarmData.MsgId, receivedDataInfo.AlarmData.AlarmReason, receivedDataInfo.AlarmData.MacAddress, receivedDataInfo.AlarmData.Channels[index]);
                    // The first choice is a format looked up with the MAC address and channel; a
                    // format that String.Format rejects is logged and treated as not found,
                    // falling through to the generic lookup.
                    if (format1 != null)
                    {
                        try
                        {
                            logContents = String.Format(null, format1, receivedDataInfo.AlarmData.Channels[index]);
                        }
                        catch (FormatException ex)
                        {
                            APLog.Print("AlarmNotificationProcessor.Process", APLog.LogLevel.TRACE, ex.ToString());
                        }
                    }

                    // This is the generic lookup without MAC address or channel; a FormatException
                    // from this format is not caught here and leaves Process.
                    if (logContents == null)
                    {
                        // リコーダーから取得したメッセージIDと警報データ1でログメッセージが見つからない場合
                        string format2 = AlarmLogMessageManager.Instance.GetMessage(receivedDataInfo.AlarmData.Category,
                            receivedDataInfo.AlarmData.MsgId, receivedDataInfo.AlarmData.AlarmReason, null, 0);
                        if (format2 != null)
                        {
                            logContents = String.Format(null, format2, receivedDataInfo.AlarmData.Channels[index]);
                        }
                        else
                        {
                            // リコーダーから取得したメッセージをそのまま転送する
                            logContents = receivedDataInfo.AlarmData.Message;
                        }
                    }

                }
                #endregion

                #region //ログ記録
                // This is the same lock AddAlarmLog and UpdateSimilarAlarmLog expect their callers
                // to hold around the shared batch, and ErrorNotificationProcessor takes it for its
                // log writes.
                lock (SyteTix.SyncObjectForAddLog)
                {
                    // With either quick review option, an event with the same equipment, camera
                    // and camera-side time updates the earlier row instead of adding one.
                    if (ConstantManager.OptionList.Contains(OptionFunction.QuickReview) || ConstantManager.OptionList.Contains(OptionFunction.HybridQuickReview))
                    {
                        Int32 updateLogCount = 0;
                        UpdateSimilarAlarmLog(receivedDataInfo.AlarmData.BaseMsg.Gmt, receivedDataInfo.Gmt, receivedDataInfo.Summertime, receivedDataInfo.TimeZone, logContents, receivedDataInfo.AlarmData.Category, receivedDataInfo.EquipmentId, receivedDataInfo.CameraIdList[index], receivedDataInfo.Picout, out updateLogCount);
                        picout = receivedDataInfo.Picout;
                        // Zero means nothing matched, either in the queued batch or in the
                        // database. A new row is then queued with repFlag set to the inverse of
                        // Picout, and the same inverted value is sent on. For example, Picout true
                        // gives repFlag false and picout false.
                        if (updateLogCount == 0)
                        {
                            AddAlarmLog(receivedDataInfo.Gmt,
                            logContents,
                            receivedDataInfo.EquipmentId,
                            receivedDataInfo.CameraIdList[index],
                            receivedDataInfo.Summertime,
                            receivedDataInfo.TimeZone,
                            receivedDataInfo.AlarmData.MsgId,
                            receivedDataInfo.AlarmData.Category,
                            !receivedDataInfo.Picout,
                            receivedDataInfo.AlarmData.BaseMsg.Gmt);
                            picout = !receivedDataInfo.Picout;
                        }
                        else
                        {
                            // The merged row is not notified here; UpdateSimilarAlarmLog or the
                            // batch task sends the update notification instead.
                            addLog = false;
                        }
                    }
                    else
                    {
                        // Without quick review, every event becomes a new row with repFlag true,
                        // and picout keeps its initial true.
                        AddAlarmLog(receivedDataInfo.Gmt,
                            logContents,
                            receivedDataInfo.EquipmentId,
                            receivedDataInfo.CameraIdList[index],
                            receivedDataInfo.Summertime,
                            receivedDataInfo.TimeZone,
                            receivedDataInfo.AlarmData.MsgId,
                            receivedDataInfo.AlarmData.Category,
                            true,
                            receivedDataInfo.AlarmData.BaseMsg.Gmt);
                    }
                }
                #endregion
                #region アラーム通知
                try
                {
                    //IM拡張対応 MainAP識別処理の追加
                    if (index != 0)
                    {
                        // Only the first camera of a notification may ask for the map; once reset,
                        // map stays false for the rest of the loop.
                        map = false;
                    }

                    // The non-short-circuit & still calls CheckRemoteObjectClient when addLog is
                    // false; either way, nothing is sent unless both are true.
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject") & addLog) //MainAPがリモートオブジェクトサーバーに登録されているかを確認する
                    {
                        MainAPRemoteObjectWrapper.NotifyAlarm((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"),
                        receivedDataInfo.Gmt, receivedDataInfo.TimeZone, receivedDataInfo.Summertime, receivedDataInfo.EquipmentId, receivedDataInfo.CameraIdList[index], logContents, receivedDataInfo.Popup, map, receivedDataInfo.Picout, receivedDataInfo.IsFourStreamMatch,
                        receivedDataInfo.FMAlarmData, receivedDataInfo.AlarmData.MsgId,
                        picout,
                        receivedDataInfo.AlarmData.Category);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failed notification is logged at trace level, and the loop goes on with
                    // the next camera.
                    APLog.Print("AlarmNotificationProcessor.Process", APLog.LogLevel.TRACE, ex.ToString());
                }
            }
        }

        /// <summary>
        /// アラーム通知を処理出来るかどうかをチェックします。
        /// </summary>
        /// <param name="receivedDataInfo">判別を行うための受信データ</param>
        /// <returns>true 処理可能 / false 処理不可能</returns>
        public Boolean CanProcess(ReceivedDataInfo receivedDataInfo)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "AlarmNotificationProcessor.CanProcess()");

            // Accepts the alarm and emergency kinds only; a null argument gives false.
            if (receivedDataInfo != null)
            {
                if (receivedDataInfo.AlarmData.Kind == PanapKind.Alarm ||
                    receivedDataInfo.AlarmData.Kind == PanapKind.Emergency)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region // アラームログ関係

        /// <summary>
        /// アラームログを追加します。
        /// </summary>
        /// <param name="outbreakTime">警報発生の日時</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">機器ID</param>
        /// <param name="logCameraId">カメラID</param>
        /// <param name="summerTimesFlag">サマータイム格納フラグ</param>
        /// <param name="timeZone">GMT時差</param>
        /// <param name="messageId">警報メッセージID</param>
        /// <param name="categoryDiv">カテゴリ区分</param>
        private void AddAlarmLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, Boolean summerTimesFlag, int timeZone, int messageId, Int32 categoryDiv, Boolean repFlag, DateTime cameraOutbreakTime)
        {
            // Rows are queued and written later in one batch by a delayed task, not saved here.
            // Callers must hold SyteTix.SyncObjectForAddLog.
            LogInfo.AlarmLogArgs alarmLogArgs = new LogInfo.AlarmLogArgs
            {
                outbreakTime = outbreakTime,
                logContents = logContents,
                logEquipmentId = logEquipmentId,
                logCameraId = logCameraId,
                summerTimesFlag = summerTimesFlag,
                timeZone = timeZone,
                messageId = messageId,
                categoryDiv = categoryDiv,
                repFlag = repFlag,
                cameraOutbreakTime = cameraOutbreakTime
            };

            // requestCount counts rows queued since the last flush; each row also starts exactly
            // one delayed task.
            _addAlarmLogData.alarmLogArgsList.Add(alarmLogArgs);
            _addAlarmLogData.requestCount++;
            // The task is not awaited, so Process never waits for the database write; errors from
            // that write are caught and logged inside the task.
            _ = Task.Run(async () =>
            {
                // A row waits at least one second, and each later row pushes the flush back,
                // because only the last outstanding task passes the check below.
                await Task.Delay(1000);
                List<LogInfo.AlarmLogArgs> updateLogArgs = null;
                bool notifyMainAP = false;

                lock (SyteTix.SyncObjectForAddLog)
                {
                    // tryCount counts tasks that have run minus rows already flushed, so it equals
                    // requestCount exactly when every task started so far has run. Example: rows
                    // A, B and C are queued within a second, giving requestCount 3. A's task
                    // brings tryCount to 1 and B's to 2; only C's, reaching 3, flushes all three.
                    _addAlarmLogData.tryCount++;
                    // The batch is also flushed once 500 rows are waiting, or when RequestUpdate
                    // asked for it. Example: flushing 500 rows while tryCount is 1 leaves tryCount
                    // at -499. The remaining 499 tasks must bring it back to 0 before the equality
                    // test can flush any later row.
                    if (_addAlarmLogData.tryCount == _addAlarmLogData.requestCount || _addAlarmLogData.requestCount >= 500 || _requestUpdate)
                    {
                        // A task that passes with nothing queued, such as a forced one after an
                        // earlier flush, only resets the counters.
                        if (_addAlarmLogData.requestCount > 0)
                        {
                            // The list itself is handed to the write and a new empty list replaces
                            // it, so rows queued during the write go into the next batch.
                            updateLogArgs = _addAlarmLogData.alarmLogArgsList;
                            _isUpdating = true;
                        }

                        _addAlarmLogData.tryCount -= _addAlarmLogData.requestCount;
                        _addAlarmLogData.requestCount = 0;
                        _addAlarmLogData.alarmLogArgsList = new List<LogInfo.AlarmLogArgs>();

                        // After the reset, requestCount is 0, so this tests whether tryCount is 0,
                        // meaning no delayed task is still outstanding; only then, or when forced,
                        // is the main application told.
                        if (_addAlarmLogData.tryCount == _addAlarmLogData.requestCount || _requestUpdate)
                        {
                            _requestUpdate = false;
                            notifyMainAP = true;
                        }
                    }
                }

                if (updateLogArgs != null)
                {
                    lock (_syncObjectUpdateAlarmLog)
                    {
                        using (LogInfo logger = new LogInfo())
                        {
                            // A failed write is logged and that batch is dropped; _isUpdating is
                            // cleared either way.
                            try
                            {
                                logger.AddAlarmLog(updateLogArgs);
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("AlarmNotificationProcessor", APLog.LogLevel.ERROR, "Alarm log write error:" + ex.ToString());
                            }
                            _isUpdating = false;
                        }
                    }
                }

                if (notifyMainAP)
                {
                    // The notification carries only default arguments and is skipped while other
                    // tasks are still outstanding.
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                    {
                        MainAPRemoteObjectWrapper.NotifyAlarm((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"),
                            new DateTime(), 0, false, 0, 0, "", false, false, false, false, null, 0, false, 0);
                    }
                }
                return;
            });
            // The calling thread sleeps 8 milliseconds while it still holds the caller's
            // SyncObjectForAddLog lock, so consecutive AddAlarmLog calls are at least that far
            // apart.
            Thread.Sleep(8);
        }

        /// <summary>
        /// アラームログ更新(類似ログ)
        /// </summary>
        /// <param name="cameraOutbreakTime">警報発生の日時(カメラ発生日時)</param>
        /// <param name="recorderOutbreakTime">警報発生の日時(録画機発生日時)</param>
        /// <param name="summerTimesFlag">サマータイム格納フラグ</param>
        /// <param name="timeZone">GMT時差</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="categoryDiv">カテゴリ区分</param>
        /// <param name="logEquipmentId">機器ID</param>
        /// <param name="logCameraId">カメラID</param>
        /// <param name="picout">画面表示区分</param>
        /// <param name="updateLogCount">更新した件数</param>
        public void UpdateSimilarAlarmLog(DateTime cameraOutbreakTime, DateTime recorderOutbreakTime, Boolean summerTimesFlag, int timeZone, string logContents, Int32 categoryDiv, Int32 logEquipmentId, Int32 logCameraId, Boolean picout, out Int32 updateLogCount)
        {
            // Merging first checks rows still waiting in the batch, matching equipment, camera and
            // camera-side event time; only unmatched events go to the database. Caller must hold
            // SyteTix.SyncObjectForAddLog.
            int index = _addAlarmLogData.alarmLogArgsList.FindIndex((LogInfo.AlarmLogArgs args) => args.logEquipmentId == logEquipmentId && args.logCameraId == logCameraId && args.cameraOutbreakTime == cameraOutbreakTime);
            // A match in the queue is changed in place, so the row is still written only once,
            // with the newer values.
            if (index >= 0)
            {
                // With picout true, only the log text is replaced. Otherwise the recorder time,
                // category, summer time and time zone come from the new event and repFlag becomes
                // true, keeping the text first queued.
                if (picout)
                {
                    _addAlarmLogData.alarmLogArgsList[index].logContents = logContents;
                }
                else
                {
                    _addAlarmLogData.alarmLogArgsList[index].outbreakTime = recorderOutbreakTime;
                    _addAlarmLogData.alarmLogArgsList[index].cameraOutbreakTime = cameraOutbreakTime;
                    _addAlarmLogData.alarmLogArgsList[index].categoryDiv = categoryDiv;
                    _addAlarmLogData.alarmLogArgsList[index].repFlag = true;
                    _addAlarmLogData.alarmLogArgsList[index].summerTimesFlag = summerTimesFlag;
                    _addAlarmLogData.alarmLogArgsList[index].timeZone = timeZone;
                }
                // A queued match always counts as exactly one update.
                updateLogCount = 1;
            }
            else
            {
                // With no queued match, LogInfo searches the stored rows and reports through
                // updateLogCount how many it changed.
                using (LogInfo logger = new LogInfo())
                {
                    logger.UpdateSimilarAlarmLog(cameraOutbreakTime, recorderOutbreakTime, summerTimesFlag, timeZone, logContents, categoryDiv, logEquipmentId, logCameraId, picout, out updateLogCount);
                }
            }

            // A merge into the queue leaves the batch non-empty, so isAddAlarmComplete is false
            // and this notification fires only for database updates made while nothing is queued,
            // outstanding or being written; otherwise the batch task notifies later.
            if (updateLogCount > 0 && isAddAlarmComplete())
            {
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    MainAPRemoteObjectWrapper.NotifyAlarm((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"),
                        new DateTime(), 0, false, 0, 0, "", false, false, false, false, null, 0, false, 0);
                }
            }
        }

        /// <summary>
        /// アラームログの登録完了チェック
        /// </summary>
        public static Boolean isAddAlarmComplete()
        {
            // Reads the shared counters without taking a lock; it is true only when no delayed
            // task is outstanding, no row is queued and no write is in progress.
            return _addAlarmLogData.tryCount == 0 && _addAlarmLogData.requestCount == 0 &&
                _addAlarmLogData.alarmLogArgsList.Count == 0 && !_isUpdating;
        }

        /// <summary>
        /// アラームログの更新リクエスト
        /// </summary>
        public static object RequestUpdate()
        {
            // Waits inside SyncObjectForAddLog for a running write to finish, checking every 10
            // ms; the write clears _isUpdating without taking this lock.
            lock (SyteTix.SyncObjectForAddLog)
            {
                while (_isUpdating)
                {
                    Thread.Sleep(10);
                }


                // With rows queued, the flag forces the next delayed task to flush them, and the
                // outbreak time of the first queued row is returned as a boxed DateTime; with none
                // queued, the result is null.
                if (_addAlarmLogData.requestCount > 0)
                {
                    _requestUpdate = true;
                    return _addAlarmLogData.alarmLogArgsList[0].outbreakTime;
                }
            }
            return null;
        }

        /// <summary>
        /// AddAlarmLog用の一時記憶クラス
        /// </summary>
        private class AddAlarmLogData
        {
            /// <summary>
            /// Rows queued since the last flush.
            /// </summary>
            public Int32 requestCount;

            /// <summary>
            /// Delayed tasks that have run minus rows already flushed; it goes negative when a
            /// flush happens before all tasks have run, as with the 500-row limit.
            /// </summary>
            public Int32 tryCount;

            /// <summary>
            /// Replaced rather than cleared on each flush, because the write still uses the old
            /// list.
            /// </summary>
            public List<LogInfo.AlarmLogArgs> alarmLogArgsList;

            public AddAlarmLogData()
            {
                this.requestCount = 0;
                this.tryCount = 0;
                this.alarmLogArgsList = new List<LogInfo.AlarmLogArgs>();
            }
        }
        #endregion

        #region 非公開メソッド
        /// <summary>
        /// ミューテックスから所有権を取得します。
        /// </summary>
        /// <param name="mutex">ミューテックス</param>
        /// <returns>所有権を取得出来た場合はtrue、失敗した場合はfalseを返します</returns>
        private static Boolean WaitMutex(System.Threading.Mutex mutex)
        {
            try
            {
                // Tries to take the mutex without waiting; it returns false when another holder
                // has it, or when WaitOne throws AbandonedMutexException, which is logged.
                return mutex.WaitOne(0, false);
            }
            catch (System.Threading.AbandonedMutexException ex)
            {
                APLog.Print("AlarmNotificationProcessor.WaitMutex", APLog.LogLevel.TRACE, ex.ToString());
            }
            return false;
        }
        #endregion
    }
}
