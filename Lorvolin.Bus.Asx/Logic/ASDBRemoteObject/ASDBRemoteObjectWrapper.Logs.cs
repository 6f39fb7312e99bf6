/*
 * Each public method forwards its arguments unchanged to the same-named method on
 * ASDBRemoteObjectManager.Instance.ASDB and returns that method's result, or hands back its ref
 * outputs. The calls cover log queries, log inserts, log deletion, alarm log reads and updates,
 * map and icon images, network mic linkage, PC mobile monitoring settings, DB recovery info and
 * sequence lists. Every call goes through the shared static _lock and uses the same retry loop: up
 * to ten attempts, each failure logged at Fatal with code "ASM300", a 100 ms pause between
 * attempts, and the tenth failure rethrown. Most methods take the lock once per attempt, but
 * AddAlarmLog, UpdateAlarmLog, GetAlarmLog2 and GetAlarmLog hold it across the whole loop. No call
 * order between methods is required.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using PACPA_ASMI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.NetworkMicModel;
using PACXA_ASEI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel;
using PACRA_ASLI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.LogInfoModel;
using PACSA_ASMM = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.MapMonitorInfoModel;
using PACLA_ASSI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.SequenceListModel;
using PCMOR_SETTING_MODEL = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.PCMORSettingModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// 資料存取共有ラッパークラス
    /// </summary>
    public static partial class ASDBRemoteObjectWrapper
    {
        #region ログ情報の読み込み
        /// <summary>
        /// NW障害ログ情報取得
        /// </summary>
        /// <param name="logAll">全件取得フラグ</param>
        /// <param name="startDate">検索条件：開始日時</param>
        /// <param name="endDate">検索条件：終了日時</param>
        /// <param name="logData">[OUT]ログ情報</param>
        /// <returns></returns>
        public static int GetNetworkErrorLog(bool logAll, DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData)
        {
            // retryCount runs from 0 through 9, so there are at most ten attempts. The first
            // successful call returns straight out of the loop, so a call that works on its first
            // try never sleeps and writes no Fatal entry.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    // The lock is taken inside the try for each attempt. When an attempt throws,
                    // the lock is released before the catch runs, so other threads can reach ASDB
                    // during the 100 ms pause before the retry.
                    lock (_lock)
                    {
                        // The remote int is returned as is. logData is passed by ref, so the
                        // caller's variable ends up holding whatever the remote method assigns,
                        // and the same caller variable is handed in again on every retry.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetNetworkErrorLog(logAll, startDate, endDate, ref logData);
                    }
                }
                catch (Exception e)
                {
                    // Every failed attempt is logged at Fatal, even when a later attempt succeeds.
                    // For example, two failures followed by a success leave two Fatal entries and
                    // about 200 ms of sleep before the third attempt's result is returned.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    // retryCount is 9 only on the tenth attempt, so the caller receives the
                    // exception from that attempt. By then the method has slept nine times for 100
                    // ms, about 900 ms in total, plus the time the calls themselves took.
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    // The pause runs with the lock released, because the exception already left
                    // the lock block before the catch ran.
                    Thread.Sleep(100);
                }
            }
            return -1;            
        }

        /// <summary>
        /// 期間日付ログ取得
        /// </summary>
        /// <param name="logAll">検索条件：全件取得</param>
        /// <param name="logStatus">検索条件：ログ種別</param>
        /// <param name="startDate">検索条件：開始日</param>
        /// <param name="endDate">検索条件：終了日</param>
        /// <param name="logData">[OUT]ログ情報リスト</param>
        /// <param name="logCount">[OUT]全件数</param>
        /// <param name="restoreFlag">リストア済グループを含むフラグ</param>
        /// <returns></returns>
        public static int GetDatPeriodLog(bool logAll, int logStatus,
            DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData,
            ref int logCount, bool restoreFlag)
        {
            // The retry layout is the same as GetNetworkErrorLog, but two ref outputs come back
            // from the remote call: logData with the rows and logCount with the total.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // logAll, logStatus, the date range and restoreFlag go through as given.
                        // Nothing here checks that startDate precedes endDate, so a reversed or
                        // empty range reaches the remote method unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetDatPeriodLog(logAll, logStatus,
                            startDate, endDate, ref logData, ref logCount, restoreFlag);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        // When this rethrow happens, no result is returned, and logData and
                        // logCount hold whatever values the variables had at that point.
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 日付別命令ログ取得
        /// </summary>
        /// <param name="logAll">検索条件：全件取得</param>
        /// <param name="logStatus">検索条件：ログ種別</param>
        /// <param name="logData">[OUT]ログ情報リスト</param>
        /// <param name="logCount">[OUT]全件数</param>
        /// <param name="restoreFlag">リストア済グループを含むフラグ</param>
        /// <returns></returns>
        public static int GetDatePeriodLog(bool logAll, int logStatus, ref Collection<PACRA_ASLI> logData,
            ref int logCount, bool restoreFlag)
        {
            // Unlike GetDatPeriodLog, no start or end date is forwarded. The remote call receives
            // only logAll, logStatus, restoreFlag and the two ref outputs.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The total in logCount is set by the remote method; this wrapper neither
                        // computes it nor compares it with the size of logData.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetDatePeriodLog
                            (logAll, logStatus, ref logData, ref logCount, restoreFlag);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region 各種ログの書き込み
        /// <summary>
        /// アラームログ情報追加
        /// </summary>
        /// <param name="outbreakTime">発生時刻</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器</param>
        /// <param name="logCameraId">ログカメラ</param>
        /// <param name="summerTimesFlag">サマータイム有無フラグ</param>
        /// <param name="timeZone">発生タイムゾーン</param>
        /// <param name="messageId">AID</param>
        /// <param name="categoryDiv">区分</param>
        /// <param name="repFlag">Repフラグ</param>
        /// <param name="cameraOutbreakTime">カメラ発生時刻</param>
        /// <param name="forceEquipmentName">機器名称上書き</param>
        public static void AddAlarmLog(DateTime outbreakTime, string logContents, int logEquipmentId,
            int logCameraId, bool summerTimesFlag, int timeZone, int messageId,
            int categoryDiv, bool repFlag, DateTime cameraOutbreakTime,string forceEquipmentName=null)
        {
            // Here the lock wraps the whole retry loop, not a single attempt. It stays held
            // through every 100 ms pause, so while an alarm write keeps failing, every other
            // wrapper call waits up to about 900 ms plus the call time.
            lock (_lock)
            {
                for (int retryCount = 0; retryCount < 10; retryCount++)
                {
                    try
                    {
                        // forceEquipmentName is null when the caller omits it and is forwarded
                        // unchanged. Both outbreakTime and cameraOutbreakTime are passed
                        // separately, with no conversion for timeZone or summerTimesFlag here.
                        ASDBRemoteObjectManager.Instance.ASDB.AddAlarmLog(outbreakTime,
                            logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone,
                            messageId,categoryDiv,repFlag, cameraOutbreakTime, forceEquipmentName);
                        // break ends the loop after the first successful insert. Without it, the
                        // same alarm log would be added again on each of the remaining attempts,
                        // up to ten times.
                        break;
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                        if (retryCount >= 9)
                        {
                            // The rethrow happens while the lock is still held. The lock statement
                            // releases it as the exception leaves the block.
                            throw e;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
        }
        /// <summary>
        /// ログ機器NW障害ログ追加
        /// </summary>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        public static void AddNetworkErrorLog(string logContents, int logEquipmentId, int logCameraId)
        {
            // This overload sends no outbreak time, time zone or summer-time flag. The
            // six-argument overload below forwards those values explicitly.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddNetworkErrorLog
                            (logContents, logEquipmentId, logCameraId);
                        // break first leaves the lock block and then the for loop, so retries stop
                        // after one successful insert.
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// ログ機器NW障害ログ追加
        /// </summary>
        /// <param name="outbreakTime">発生時刻</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        /// <param name="summerTimesFlag">サマータイム有無フラグ</param>
        /// <param name="timeZone">発生タイムゾーン</param>
        public static void AddNetworkErrorLog(DateTime outbreakTime, string logContents,
            int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone)
        {
            // The compiler picks this overload when a DateTime comes first. The remote call
            // resolves the same way, matching its overload by argument types.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddNetworkErrorLog(outbreakTime,
                            logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone);
                        // Without this break, a successful insert would be repeated on every
                        // remaining iteration, because nothing else ends the loop for a void call.
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }
        /// <summary>
        /// ログ機器NW障害ログ追加
        /// </summary>
        /// <param name="outbreakTime">発生時刻</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        /// <param name="summerTimesFlag">サマータイム有無フラグ</param>
        /// <param name="timeZone">発生タイムゾーン</param>
        /// <param name="apparatusName">機器名上書き</param>
        public static void AddNetworkErrorLogExp(DateTime outbreakTime, string logContents,
            int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, string apparatusName)
        {
            // apparatusName is forwarded as the seventh argument with no null or empty check.
            // Apart from that, the call matches the six-argument AddNetworkErrorLog, including the
            // retry and lock-per-attempt layout.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddNetworkErrorLogExp(outbreakTime,
                            logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, apparatusName);
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// ハードエラーログ追加
        /// </summary>
        /// <param name="outbreakTime">発生時刻</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        /// <param name="summerTimesFlag">サマータイム有無</param>
        /// <param name="timeZone">発生タイムゾーン</param>
        /// <param name="messageId">AID</param>
        /// <param name="categoryDiv">区分</param>
        public static void AddHardwareErrorLog(DateTime outbreakTime, string logContents, int logEquipmentId,
            int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv)
        {
            // messageId and categoryDiv are plain ints forwarded without a range check, so any
            // value the caller supplies reaches the remote insert.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddHardwareErrorLog(outbreakTime,
                            logContents, logEquipmentId, logCameraId,summerTimesFlag,timeZone,messageId,categoryDiv);
                        break;
                    }
                }
                catch (Exception e)
                {
                    // Because the exception text goes to APLog rather than to the caller, a
                    // hardware-error insert that succeeds on a later attempt leaves only these
                    // Fatal entries as a trace of the earlier failures.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// ISSTATION系ログ追加
        /// </summary>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        /// <param name="logUserSeq">ログユーザシーケンス</param>
        public static void AddSystemErrorLog(string logContents, int logEquipmentId, int logCameraId, int logUserSeq)
        {
            // Any exception type triggers a retry. A failure that repeats every time, such as an
            // argument the remote side rejects, still costs ten attempts, ten Fatal log entries
            // and about 900 ms before it reaches the caller.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddSystemErrorLog
                            (logContents, logEquipmentId, logCameraId, logUserSeq);
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// IS-STATIONログ拡張追加
        /// </summary>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        /// <param name="logUserName">ログユーザ名</param>
        public static void AddSystemErrorLogExt(string logContents, int logEquipmentId, int logCameraId,
            string logUserName)
        {
            // This method takes the user as a name string, while AddSystemErrorLog takes an int
            // sequence. They are separate remote methods, not overloads of one another.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddSystemErrorLogExt(logContents, logEquipmentId,
                            logCameraId, logUserName);
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// 操作ログ追加
        /// </summary>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        /// <param name="logUserSeq">ログユーザシーケンス</param>
        /// <param name="screenId">画面選択履歴ID</param>
        public static void AddOperationLog(string logContents, int logEquipmentId, int logCameraId,
            int logUserSeq, string screenId)
        {
            // This overload and the next differ only in the type of the fourth argument. An int
            // logUserSeq selects this one and a string logUserId selects the other, and each
            // forwards to the matching remote overload.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddOperationLog(logContents, logEquipmentId,
                            logCameraId, logUserSeq, screenId);
                        // break stops the loop once the operation log is written, so a success on
                        // attempt n leaves exactly one insert.
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }
        /// <summary>
        /// 操作ログ追加
        /// </summary>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">ログ機器ID</param>
        /// <param name="logCameraId">ログカメラID</param>
        /// <param name="logUserId">ログユーザID</param>
        /// <param name="screenId">画面選択履歴ID</param>
        public static void AddOperationLog(string logContents, int logEquipmentId, int logCameraId, string logUserId,
            string screenId)
        {
            // screenId is the last argument in both overloads and is forwarded without any check.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddOperationLog(logContents, logEquipmentId,
                            logCameraId, logUserId, screenId);
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        #endregion
        #region ログ情報の削除
        /// <summary>
        /// ログ情報全件削除
        /// </summary>
        /// <returns>ture：成功、false：ロールバック</returns>
        public static bool DeleteAllLogInfo()
        {
            // The remote bool is returned directly. An exception is never turned into false here;
            // it is retried, and on the tenth failure it is rethrown.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // A retry sends the whole delete request again. The wrapper keeps no
                        // record of what an earlier failed attempt may already have done on the
                        // remote side.
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteAllLogInfo();
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// ログ情報通常複数件削除
        /// </summary>
        /// <param name="deleteLogSeqList">ログシーケンスのリスト</param>
        public static void DeleteSpecificLogInfo(string deleteLogSeqList)
        {
            // deleteLogSeqList is one string handed over unparsed. This wrapper neither splits it
            // nor validates it, and an empty string goes to the remote method as is.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteSpecificLogInfo(deleteLogSeqList);
                        // A void delete needs this break. Otherwise, after a success the loop
                        // would keep issuing the same delete up to ten times.
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        #endregion
        #region アラームログの読み込み・更新を一時的に集合
        /// <summary>
        /// アラームログ情報の更新を一時的に集合
        /// </summary>
        /// <param name="logSeq">アラームログシーケンス</param>
        /// <param name="reportId">レポート有無・指令結果</param>
        /// <param name="sexId">性別ID</param>
        /// <param name="ageId">年齢ID</param>
        /// <param name="groupId">グループID</param>
        /// <param name="note">備考</param>
        /// <param name="countryId">国籍ID</param>
        /// <param name="weekId">曜日ID</param>
        /// <param name="resultId">指令結果ID</param>
        public static void UpdateAlarmLog(int logSeq, int reportId, int sexId, int ageId,
            int groupId, string note, int countryId, int weekId, int resultId)
        {
            // Like AddAlarmLog, this method holds the lock for the entire loop. No other wrapper
            // call can reach ASDB between a failed update and its retry, at the cost of blocking
            // them all during the pauses.
            lock (_lock)
            {
                for (int retryCount = 0; retryCount < 10; retryCount++)
                {
                    try
                    {
                        // All nine values, including the note string, are forwarded in declaration
                        // order with no range or null check.
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateAlarmLog(logSeq, reportId, sexId, ageId,
                            groupId, note, countryId, weekId, resultId);
                        break;
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                        if (retryCount >= 9)
                        {
                            // The tenth failure leaves this method while the lock is still held.
                            // The lock statement releases it as the exception propagates.
                            throw e;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// アラームログ情報の読み込みを一時的に集合
        /// </summary>
        /// <param name="logAll">件取得フラグ</param>
        /// <param name="startDate">検索条件：開始日</param>
        /// <param name="endDate">検索条件：終了日</param>
        /// <param name="condDayOfWeek">検索条件：曜日</param>
        /// <param name="condCameras">検索条件：カメラIDリスト</param>
        /// <param name="condColContentId">検索条件：アラーム内容カラム名</param>
        /// <param name="condColCountryId">検索条件：国籍カラム名</param>
        /// <param name="condColAgeId">検索条件：年代カラム名</param>
        /// <param name="condColGroupId">検索条件：団体カラム名</param>
        /// <param name="condColResultId">検索条件：指令結果カラム名</param>
        /// <param name="condIdList">検索条件：詳細リスト</param>
        /// <param name="logData">[OUT]アラームログ情報リスト</param>
        /// <returns></returns>
        public static int GetAlarmLogForReporting(bool logAll, DateTime startDate, DateTime endDate,
                     int condDayOfWeek, Collection<string> condCameras,
                     Collection<int> condColContentId, Collection<int> condColCountryId,
                     Collection<int> condColAgeId, Collection<int> condColGroupId,
                     Collection<int> condColResultId, Dictionary<int,Collection<int>> condIdList,
                     ref Collection<PACRA_ASLI> logData)
        {
            // Only logData is passed by ref. The condition collections and condIdList are ordinary
            // arguments, so the remote method cannot replace the caller's variables that hold
            // them.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // condDayOfWeek and every condition collection pass through unchanged,
                        // null or empty included, because nothing here inspects them before the
                        // remote query.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLogForReporting(logAll,
                            startDate, endDate, condDayOfWeek, condCameras, condColContentId, condColCountryId,
                            condColAgeId, condColGroupId, condColResultId, condIdList, ref logData);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// アラームログ情報の描画を一時的に集合
        /// </summary>
        /// <param name="logAll">全件取得フラグ</param>
        /// <param name="logData">[OUT]アラームログ情報</param>
        /// <returns></returns>
        public static int GetAlarmLog2(bool logAll, ref Collection<PACRA_ASLI> logData)
        {
            // The lock is held across all attempts. A read that keeps failing therefore blocks
            // every other wrapper method for the whole retry period, about 900 ms of sleep at
            // most.
            lock (_lock)
            {
                for (int retryCount = 0; retryCount < 10; retryCount++)
                {
                    try
                    {
                        // return inside the try leaves the loop and the lock block at once, so the
                        // lock is released as soon as a result is available.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLog2(logAll, ref logData);
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                        if (retryCount >= 9)
                        {
                            throw e;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// アラームログ情報の描画を一時的に集合
        /// </summary>
        /// <param name="logSeq">検索条件指定：アラームログシーケンス</param>        
        /// <param name="logData">[OUT]アラームログ情報</param>
        /// <returns></returns>
        public static int GetAlarmLog(int logSeq, ref Collection<PACRA_ASLI> logData)
        {
            // Same lock-around-loop layout as GetAlarmLog2, but logSeq is the only selection
            // argument forwarded with the ref output.
            lock (_lock)
            {
                for (int retryCount = 0; retryCount < 10; retryCount++)
                {
                    try
                    {
                        // The int result and logData come straight from the remote call. This
                        // wrapper does not check how many entries logData holds for the given
                        // logSeq.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLog(logSeq, ref logData);
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                        if (retryCount >= 9)
                        {
                            throw e;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// アラームリポート実績ログ取得
        /// </summary>
        /// <param name="condTargets">検索条件：対象グループ対象映像識別子</param>
        /// <param name="condAlarmTypes">検索条件：アラーム種別</param>
        /// <param name="startDate">検索条件：開始日</param>
        /// <param name="endDate">検索条件：終了日</param>
        /// <param name="logData">[OUT]ログ情報リスト</param>
        /// <param name="logCount">[OUT]全件数</param>
        /// <returns>関数</returns>
        public static int GetAlarmReportLog(Collection<int> condTargets, Collection<string> condAlarmTypes,
                     DateTime startDate, DateTime endDate,
                     ref Collection<PACRA_ASLI> logData, ref int logCount)
        {
            // condTargets and condAlarmTypes go through unchanged, as do the dates. logData and
            // logCount are the two ref outputs, as in GetDatPeriodLog.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The lock is per attempt here, so between retries other threads may run
                        // their own ASDB calls, which the alarm methods that hold the lock across
                        // the loop do not allow.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmReportLog(condTargets, condAlarmTypes,
                                                                  startDate, endDate, ref logData, ref logCount);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region マップ情報の読み込み
        /// <summary>
        /// マップ情報リスト取得
        /// </summary>
        /// <param name="mapData">[OUT]マップ情報リスト</param>
        /// <returns></returns>
        public static int GetMapList(ref Collection<PACSA_ASMM> mapData)
        {
            // mapData is the only argument. It is a ref Collection of the map monitor alias type,
            // filled through the remote call.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMapList(ref mapData);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        /// <summary>
        /// マップ画像を取得
        /// </summary>
        /// <param name="sequenceSeq">マップシーケンス</param>
        /// <param name="mapImage">[OUT]マップ画像</param>
        /// <returns></returns>
        public static int GetMapImage(int sequenceSeq, ref byte[] mapImage)
        {
            // mapImage is a ref byte array set by the remote call. This wrapper reads neither its
            // length nor its contents and returns the remote int alongside it.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMapImage(sequenceSeq, ref mapImage);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        /// <summary>
        /// アイコン画像を取得
        /// </summary>
        /// <param name="arrangeSeq">配置シーケンス</param>
        /// <param name="iconImage">[OUT]アイコン画像</param>
        /// <returns></returns>
        public static int GetIconImage(int arrangeSeq, ref byte[] iconImage)
        {
            // arrangeSeq is forwarded without a range check. An unknown value yields whatever the
            // remote method returns; if the remote method throws instead, that exception is
            // retried like any other.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetIconImage(arrangeSeq, ref iconImage);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region ネットワークマイク連動情報の読み込み
        /// <summary>
        /// ネットワークマイク連動情報を取得(単体)
        /// </summary>
        /// <param name="camID">カメラID</param>
        /// <param name="micLinkageCamInfo">[OUT]マイク</param>
        /// <param name="isMic">マイク判定フラグ</param>
        public static int GetMicLinkageInfo(int camID, ref PACPA_ASMI micLinkageCamInfo, bool isMic)
        {
            // This single-entry form forwards camID and isMic and fills one model through ref. The
            // overload further down takes no key and fills a whole dictionary.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMicLinkageInfo
                                                            (camID, ref micLinkageCamInfo, isMic);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ネットワークマイクの情報を取得
        /// </summary>
        /// <param name="networkMicID">ネットワークマイクID</param>
        /// <param name="micInfo">[OUT]ネットワークマイク情報</param>
        public static int GetNetworkMicInfo(int networkMicID, ref PACXA_ASEI micInfo)
        {
            // networkMicID is forwarded as is, and micInfo, of the equipment model alias type, is
            // the ref output set by the remote call.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetNetworkMicInfo(networkMicID, ref micInfo);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ネットワークマイク連動情報を取得(複数)
        /// </summary>
        /// <param name="micLinkageCamInfo">[OUT]マイク連動リスト</param>
        public static int GetMicLinkageInfo(ref Dictionary<int, PACPA_ASMI> micLinkageCamInfo)
        {
            // This overload takes no key arguments. The whole dictionary is the ref output, so the
            // caller's variable holds whatever the remote method assigns to it.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMicLinkageInfo(ref micLinkageCamInfo);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region PCモバイル用監視情報の読み込み
        /// <summary>
        /// PCモバイル用監視情報リストを取得
        /// </summary>
        /// <param name="pcMorList">PCモバイル用監視情報リスト</param>
        /// <returns>Stored Procedureの返り値</returns>
        public static int GetPCMORInfoList(ref SortedList<int, List<PCMOR_SETTING_MODEL>> pcMorList)
        {
            // pcMorList is a SortedList keyed by int, whose values are lists of setting models.
            // The remote call fills it through ref, and its int result is returned as is.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetPCMORInfoList(ref pcMorList);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region DBリストア情報の読み込み
        /// <summary>
        /// DBリストア情報の取得
        /// </summary>
        public static int GetASDBRecoveryInfo()
        {
            // This method takes no arguments and returns only the remote int, so no ref output is
            // passed again across retries.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetASDBRecoveryInfo();
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region シークエンスリスト情報の取得
        /// <summary>
        /// シーケンスの情報を取得
        /// </summary>
        /// <param name="sequenceListData">[OUT]シーケンス情報</param>
        public static int GetSequenceListODM(ref Collection<PACLA_ASSI> sequenceListData)
        {
            // GetSequenceListODM and GetSequenceList below share the same signature and retry
            // layout here. They differ only in which remote method they call.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetSequenceListODM(ref sequenceListData);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// シーケンスの情報を取得
        /// </summary>
        /// <param name="sequenceListData">[OUT]シーケンス情報</param>
        public static int GetSequenceList(ref Collection<PACLA_ASSI> sequenceListData)
        {
            // sequenceListData is the same ref Collection type as in GetSequenceListODM. This
            // wrapper returns the remote int unchanged and adds no merging or sorting.
            for (int retryCount = 0; retryCount < 10; retryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetSequenceList(ref sequenceListData);
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "ex=" + e);
                    if (retryCount >= 9)
                    {
                        throw e;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
    }
}
