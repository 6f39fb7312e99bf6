/*
 * Writes and reads T_TLOG_INFO rows in two SQLite databases reached by connection name: alarm logs
 * use the "AlarmLog" connection, while operation, system, network-error and hardware-error logs
 * use "LogInfo". The public Add methods funnel into two private writers. AddLog stamps both dates
 * with the current local time. AddEventLogs takes caller-supplied occurrence and camera times and
 * inserts any number of rows in one ExecTransCommand call. Most readers build a parameterized
 * SELECT, append optional IN filters through InCondition, and hand it to ReadLog, which runs it on
 * the chosen connection and maps each row to a LogInfoModel. The class keeps no instance state,
 * only two connection-name constants.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// ログ情報(T_TLOG_INFO)の書き込み。運用ログ・システムログはログ情報DB(asloginfo.db)に入る。
    /// </summary>
    public class LogInfo : IDisposable
    {
        /// <summary>
        /// ログ種別(LOG_STATUS)
        /// </summary>
        public enum LogStatus
        {
            /// <summary>アラームログ</summary>
            Alarm = 0,
            /// <summary>機器異常ログ</summary>
            HardwareError = 1,
            /// <summary>ネットワーク異常ログ</summary>
            NetworkError = 2,
            /// <summary>システムログ</summary>
            SystemError = 3,
            /// <summary>運用ログ（自動削除の対象）</summary>
            Operation = 4,
        }

        /// <summary>
        /// アラームログ1件分の引数（まとめて登録するときに使う）
        /// </summary>
        [Serializable]
        public class AlarmLogArgs
        {
            /// <summary>発生日時(GMT)</summary>
            public DateTime outbreakTime;
            /// <summary>ログ内容</summary>
            public string logContents;
            /// <summary>機器ID</summary>
            public int logEquipmentId;
            /// <summary>カメラID</summary>
            public int logCameraId;
            /// <summary>サマータイムフラグ</summary>
            public bool summerTimesFlag;
            /// <summary>GMT時差(分)</summary>
            public int timeZone;
            /// <summary>メッセージID</summary>
            public int messageId;
            /// <summary>カテゴリ区分</summary>
            public int categoryDiv;
            /// <summary>Repフラグ</summary>
            public bool repFlag;
            /// <summary>カメラでの発生日時</summary>
            public DateTime cameraOutbreakTime;
        }

        /// <summary>アラームログDBの接続名</summary>
        private const string ALARM_CONNECTION_NAME = "AlarmLog";

        /// <summary>ログ情報DBの接続名</summary>
        private const string CONNECTION_NAME = "LogInfo";

        /// <summary>
        /// 運用ログを追加する
        /// </summary>
        public void AddOperationLog(string logContents, int logEquipmentId, int logCameraId, int logUserSeq, string screenId)
        {
            // User-sequence variant: USER_ID is stored empty while the screen ID is kept, and the
            // row goes to the LogInfo connection.
            AddLog(LogStatus.Operation, logContents, logEquipmentId, logCameraId, logUserSeq, string.Empty, screenId);
        }

        /// <summary>
        /// 運用ログを追加する（ユーザーID指定）
        /// </summary>
        public void AddOperationLog(string logContents, int logEquipmentId, int logCameraId, string logUserId, string screenId)
        {
            // User-ID variant: USER_SEQ is stored as 0, so only the ID identifies the user.
            AddLog(LogStatus.Operation, logContents, logEquipmentId, logCameraId, 0, logUserId, screenId);
        }

        /// <summary>
        /// システムログを追加する
        /// </summary>
        public void AddSystemErrorLog(string logContents, int logEquipmentId, int logCameraId, int logUserSeq)
        {
            // System logs carry neither a user ID nor a screen ID; both are stored as empty
            // strings.
            AddLog(LogStatus.SystemError, logContents, logEquipmentId, logCameraId, logUserSeq, string.Empty, string.Empty);
        }

        /// <summary>
        /// 機器異常ログを追加する
        /// </summary>
        /// <param name="outbreakTime">発生日時(GMT)</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="logEquipmentId">機器ID</param>
        /// <param name="logCameraId">カメラID</param>
        /// <param name="summerTimesFlag">サマータイムフラグ</param>
        /// <param name="timeZone">GMT時差(分)</param>
        /// <param name="messageId">メッセージID</param>
        /// <param name="categoryDiv">カテゴリ区分</param>
        public void AddHardwareErrorLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv)
        {
            // Hardware errors have no separate camera time, so the occurrence time is copied into
            // cameraOutbreakTime; repFlag keeps its default of false.
            AlarmLogArgs args = new AlarmLogArgs
            {
                outbreakTime = outbreakTime,
                logContents = logContents,
                logEquipmentId = logEquipmentId,
                logCameraId = logCameraId,
                summerTimesFlag = summerTimesFlag,
                timeZone = timeZone,
                messageId = messageId,
                categoryDiv = categoryDiv,
                cameraOutbreakTime = outbreakTime,
            };
            // Although it shares AlarmLogArgs with alarms, this row is written to the LogInfo
            // connection, with no forced equipment name.
            AddEventLogs(CONNECTION_NAME, LogStatus.HardwareError, new AlarmLogArgs[] { args }, null);
        }

        /// <summary>
        /// アラームログを追加する
        /// </summary>
        /// <param name="forceEquipmentName">ログに残す機器名称（null:機器の名称）</param>
        public void AddAlarmLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv,
            bool repFlag, DateTime cameraOutbreakTime, string forceEquipmentName)
        {
            // Unlike the hardware-error path, the camera time is given separately from the
            // recorder's occurrence time, and repFlag is stored as passed.
            AlarmLogArgs args = new AlarmLogArgs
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
                cameraOutbreakTime = cameraOutbreakTime,
            };
            // forceEquipmentName goes to FORCE_EQUIPMENT_NAME; AddEventLogs stores null as an
            // empty string.
            AddEventLogs(ALARM_CONNECTION_NAME, LogStatus.Alarm, new AlarmLogArgs[] { args }, forceEquipmentName);
        }

        /// <summary>
        /// アラームログを追加する（Repフラグなし）
        /// </summary>
        public void AddAlarmLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv,
            DateTime cameraOutbreakTime)
        {
            // Delegates with repFlag false and no forced equipment name.
            AddAlarmLog(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, messageId, categoryDiv, false, cameraOutbreakTime, null);
        }

        /// <summary>
        /// アラームログをまとめて追加する（1トランザクション）
        /// </summary>
        public void AddAlarmLog(System.Collections.Generic.List<AlarmLogArgs> alarmLogArgsList)
        {
            // The whole list is inserted within one ExecTransCommand call; an empty list runs the
            // call but inserts nothing.
            AddEventLogs(ALARM_CONNECTION_NAME, LogStatus.Alarm, alarmLogArgsList, null);
        }

        /// <summary>
        /// 種別 logStatus のログを期間で取得する（新しい順）
        /// </summary>
        /// <param name="logAll">true:期間を問わず全件</param>
        /// <param name="logStatus">ログ種別(LOG_STATUS)</param>
        /// <param name="startDate">期間の開始（発生日時）</param>
        /// <param name="endDate">期間の終了（発生日時）</param>
        /// <param name="logData">ログ</param>
        /// <param name="logCount">件数</param>
        /// <returns>0:正常</returns>
        public int GetDatPeriodLog(bool logAll, int logStatus, DateTime startDate, DateTime endDate,
            out Collection<LogInfoModel> logData, out int logCount)
        {
            // This reader does not use ReadLog: it maps only six columns, so the flag, time-zone,
            // message and category fields of each model keep their defaults.
            Collection<LogInfoModel> logs = new Collection<LogInfoModel>();
            // Always queries the LogInfo connection, whatever logStatus is passed.
            SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
            {
                // BETWEEN includes both ends. When logAll is true the date clause is left out and
                // the two date parameters bound below are not referenced. LOG_SEQ DESC orders rows
                // that share an occurrence time.
                SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus"
                    + (logAll ? "" : " AND OUTBREAK_DATETIME BETWEEN @startDate AND @endDate")
                    + " ORDER BY OUTBREAK_DATETIME DESC, LOG_SEQ DESC");
                command.Parameters.AddWithValue("@logStatus", logStatus);
                command.Parameters.AddWithValue("@startDate", startDate);
                command.Parameters.AddWithValue("@endDate", endDate);
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    while (reader.Read())
                    {
                        logs.Add(new LogInfoModel
                        {
                            LogSeq = Convert.ToInt32(reader["LOG_SEQ"]),
                            OutbreakTime = Convert.ToDateTime(reader["OUTBREAK_DATETIME"]),
                            SearchDateTime = Convert.ToDateTime(reader["SEARCH_DATETIME"]),
                            LogContents = Convert.ToString(reader["LOG_CONTENTS"]),
                            EquipmentId = Convert.ToInt32(reader["EQUIPMENT_ID"]),
                            CameraId = Convert.ToInt32(reader["CAMERA_ID"]),
                        });
                    }
                }
            });
            // logCount is the size of the returned collection; the method's only return value is
            // 0, and database errors propagate.
            logData = logs;
            logCount = logs.Count;
            return 0;
        }

        /// <summary>
        /// ネットワーク異常ログを追加する
        /// </summary>
        public void AddNetworkErrorLog(string logContents, int logEquipmentId, int logCameraId)
        {
            // No occurrence time is passed; AddLog stamps the current local time and stores the
            // user fields as 0 and empty.
            AddLog(LogStatus.NetworkError, logContents, logEquipmentId, logCameraId, 0, string.Empty, string.Empty);
        }

        /// <summary>
        /// ネットワーク異常ログを発生日時・時差付きで追加する
        /// </summary>
        /// <param name="apparatusName">ログに残す機器名称</param>
        public void AddNetworkErrorLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, string apparatusName)
        {
            // messageId, categoryDiv and repFlag keep their defaults (0, 0, false), and the
            // occurrence time doubles as the camera time.
            AlarmLogArgs args = new AlarmLogArgs
            {
                outbreakTime = outbreakTime,
                logContents = logContents,
                logEquipmentId = logEquipmentId,
                logCameraId = logCameraId,
                summerTimesFlag = summerTimesFlag,
                timeZone = timeZone,
                cameraOutbreakTime = outbreakTime,
            };
            // apparatusName is stored as FORCE_EQUIPMENT_NAME on the LogInfo connection.
            AddEventLogs(CONNECTION_NAME, LogStatus.NetworkError, new AlarmLogArgs[] { args }, apparatusName);
        }

        /// <summary>
        /// システムログを追加する（ユーザー名指定）
        /// </summary>
        public void AddSystemErrorLog(string logContents, int logEquipmentId, int logCameraId, string logUserName)
        {
            // The user name goes into USER_ID and USER_SEQ is 0.
            AddLog(LogStatus.SystemError, logContents, logEquipmentId, logCameraId, 0, logUserName, string.Empty);
        }

        /// <summary>
        /// 種別 logStatus のログを取得する（新しい順、logAll が false なら定数 MaxAlarmLog 件まで）
        /// </summary>
        /// <returns>0:正常</returns>
        public int GetLog(bool logAll, LogStatus logStatus, out Collection<LogInfoModel> logData)
        {
            // LIMIT is appended only when logAll is false, though @max is bound either way.
            // Ordering by LOG_SEQ DESC makes the limit keep the newest rows: with MaxAlarmLog at
            // 100 and 250 matching rows, the 100 with the highest LOG_SEQ come back.
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus ORDER BY LOG_SEQ DESC" + (logAll ? "" : " LIMIT @max"));
            command.Parameters.AddWithValue("@logStatus", (int)logStatus);
            command.Parameters.AddWithValue("@max", Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("MaxAlarmLog"));
            // The Alarm status reads the alarm DB; every other status reads the LogInfo DB.
            logData = ReadLog(logStatus == LogStatus.Alarm ? ALARM_CONNECTION_NAME : CONNECTION_NAME, command);
            return 0;
        }

        /// <summary>
        /// 種別 logStatus のログを LOG_SEQ の一覧で取得する（新しい順）
        /// </summary>
        /// <returns>0:正常</returns>
        public int GetLog(int[] logSequences, LogStatus logStatus, out Collection<LogInfoModel> logData)
        {
            SQLiteCommand command = new SQLiteCommand();
            // A null list is treated as empty so InCondition can still run. With no sequences it
            // adds no clause, which is why the query is skipped below rather than returning every
            // row of that status.
            command.CommandText = "SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus" + InCondition(command, "LOG_SEQ", logSequences ?? new int[0]) + " ORDER BY LOG_SEQ DESC";
            command.Parameters.AddWithValue("@logStatus", (int)logStatus);
            // Null or empty input yields an empty collection without touching the database.
            logData = logSequences == null || logSequences.Length == 0
                ? new Collection<LogInfoModel>()
                : ReadLog(logStatus == LogStatus.Alarm ? ALARM_CONNECTION_NAME : CONNECTION_NAME, command);
            return 0;
        }

        /// <summary>
        /// アラームログを期間で取得する（新しい順）
        /// </summary>
        /// <param name="logAll">true:期間を問わず全件</param>
        /// <returns>0:正常</returns>
        public int GetAlarmLog(bool logAll, DateTime startDate, DateTime endDate, out Collection<LogInfoModel> logData)
        {
            // Same date filtering as GetDatPeriodLog, but run through ReadLog on the alarm DB, so
            // all eleven mapped columns are filled.
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus"
                + (logAll ? "" : " AND OUTBREAK_DATETIME BETWEEN @startDate AND @endDate") + " ORDER BY OUTBREAK_DATETIME DESC, LOG_SEQ DESC");
            command.Parameters.AddWithValue("@logStatus", (int)LogStatus.Alarm);
            command.Parameters.AddWithValue("@startDate", startDate);
            command.Parameters.AddWithValue("@endDate", endDate);
            logData = ReadLog(ALARM_CONNECTION_NAME, command);
            return 0;
        }

        /// <summary>
        /// 期間・曜日・カメラ・アラーム内容・国籍・年代・団体・指令結果の条件でアラームログを取得する（新しい順、空の条件は問わない）
        /// </summary>
        /// <param name="condDayOfWeek">曜日ID（0 以下は問わない）</param>
        /// <param name="condCameras">カメラIDリスト</param>
        /// <returns>0:正常</returns>
        public int GetAlarmLogForReporting(bool logAll, DateTime startDate, DateTime endDate, int condDayOfWeek, Collection<string> condCameras,
            Collection<int> condColContentId, Collection<int> condColCountryId, Collection<int> condColAgeId, Collection<int> condColGroupId,
            Collection<int> condColResultId, out Collection<LogInfoModel> logData)
        {
            // The command exists before its text so InCondition can bind parameters while the
            // WHERE clause is assembled; CommandText is set once every filter is in.
            SQLiteCommand command = new SQLiteCommand();
            string sql = "SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus" + (logAll ? "" : " AND OUTBREAK_DATETIME BETWEEN @startDate AND @endDate");
            command.Parameters.AddWithValue("@logStatus", (int)LogStatus.Alarm);
            command.Parameters.AddWithValue("@startDate", startDate);
            command.Parameters.AddWithValue("@endDate", endDate);
            // A day ID of zero or below means any day, so no WEEK_ID clause is added.
            if (condDayOfWeek > 0)
            {
                sql += " AND WEEK_ID = @week";
                command.Parameters.AddWithValue("@week", condDayOfWeek);
            }
            List<int> cameras = new List<int>();
            // Camera IDs arrive as strings and entries that do not parse as int are dropped. ["3",
            // "abc"] gives CAMERA_ID IN (@camera_id0) bound to 3; if none parse, no camera filter
            // is applied at all.
            if (condCameras != null)
            {
                foreach (string camera in condCameras)
                {
                    int cameraId;
                    if (int.TryParse(camera, out cameraId))
                    {
                        cameras.Add(cameraId);
                    }
                }
            }
            // A null or empty collection adds nothing, so that criterion matches every row; filled
            // ones are ANDed, each as its own IN list.
            sql += InCondition(command, "CAMERA_ID", cameras);
            sql += InCondition(command, "MESSAGE_ID", condColContentId);
            sql += InCondition(command, "COUNTRY_ID", condColCountryId);
            sql += InCondition(command, "AGE_ID", condColAgeId);
            sql += InCondition(command, "GROUP_ID", condColGroupId);
            sql += InCondition(command, "RESULT_ID", condColResultId);
            command.CommandText = sql + " ORDER BY OUTBREAK_DATETIME DESC, LOG_SEQ DESC";
            logData = ReadLog(ALARM_CONNECTION_NAME, command);
            return 0;
        }

        /// <summary>
        /// アラームログにレポートの内容（指令結果・性別・年齢・団体・備考・国籍・曜日）を記録する
        /// </summary>
        public void UpdateAlarmLog(int logSeq, int reportId, int sexId, int ageId, int groupId, string note, int countryId, int weekId, int resultId)
        {
            // Matches rows by LOG_SEQ in the alarm DB and overwrites all eight report columns
            // together; a null note is stored as an empty string.
            SQLiteDBConnection.ExecTransCommand(ALARM_CONNECTION_NAME, delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("UPDATE T_TLOG_INFO SET REPORT_ID = @report, SEX_ID = @sex, AGE_ID = @age, GROUP_ID = @group, NOTE = @note,"
                    + " COUNTRY_ID = @country, WEEK_ID = @week, RESULT_ID = @result WHERE LOG_SEQ = @logSeq");
                command.Parameters.AddWithValue("@report", reportId);
                command.Parameters.AddWithValue("@sex", sexId);
                command.Parameters.AddWithValue("@age", ageId);
                command.Parameters.AddWithValue("@group", groupId);
                command.Parameters.AddWithValue("@note", note ?? string.Empty);
                command.Parameters.AddWithValue("@country", countryId);
                command.Parameters.AddWithValue("@week", weekId);
                command.Parameters.AddWithValue("@result", resultId);
                command.Parameters.AddWithValue("@logSeq", logSeq);
                connection.ExecCommand(command);
            });
        }

        /// <summary>
        /// ログ情報DBとアラームログDBのログを全て削除する
        /// </summary>
        /// <returns>true:正常</returns>
        public bool DeleteAllLogInfo()
        {
            // Each database is cleared in its own ExecTransCommand call, LogInfo first, so the two
            // deletions are not one unit.
            foreach (string connectionName in new string[] { CONNECTION_NAME, ALARM_CONNECTION_NAME })
            {
                SQLiteDBConnection.ExecTransCommand(connectionName, delegate (SQLiteDBConnection connection)
                {
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM T_TLOG_INFO"));
                });
            }
            // There is no false path; true is returned whenever both deletions finish.
            return true;
        }

        /// <summary>
        /// 指定したアラームログを削除する
        /// </summary>
        /// <param name="deleteLogSeqList">ログSEQ のカンマ区切り</param>
        public void DeleteSpecificLogInfo(string deleteLogSeqList)
        {
            List<int> seqs = new List<int>();
            // Splits on commas, trims each piece and keeps only integers: "3, x,7" gives [3, 7]. A
            // null string is treated as empty.
            foreach (string seq in (deleteLogSeqList ?? string.Empty).Split(','))
            {
                int logSeq;
                if (int.TryParse(seq.Trim(), out logSeq))
                {
                    seqs.Add(logSeq);
                }
            }
            SQLiteCommand command = new SQLiteCommand();
            // WHERE 1 = 1 lets InCondition append its clause with a leading AND.
            command.CommandText = "DELETE FROM T_TLOG_INFO WHERE 1 = 1" + InCondition(command, "LOG_SEQ", seqs);
            // With an empty list the statement would be a DELETE with an always-true condition
            // that clears the table, so nothing runs when no sequence parsed.
            if (seqs.Count > 0)
            {
                // Deletes from the alarm DB only.
                SQLiteDBConnection.ExecTransCommand(ALARM_CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    connection.ExecCommand(command);
                });
            }
        }

        /// <summary>
        /// 値の一覧を column IN (...) の条件にする（空なら条件なし）
        /// </summary>
        private static string InCondition(SQLiteCommand command, string column, IList<int> values)
        {
            // Empty input returns no clause, meaning "no filter", not "match nothing"; callers
            // that need the latter check the list themselves, as GetLog and DeleteSpecificLogInfo
            // do.
            if (values == null || values.Count == 0)
            {
                return string.Empty;
            }
            List<string> names = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                // Names are the lower-cased column plus an index: LOG_SEQ with [5, 9] binds
                // @log_seq0 and @log_seq1 and returns " AND LOG_SEQ IN (@log_seq0, @log_seq1)".
                string name = "@" + column.ToLowerInvariant() + i;
                names.Add(name);
                command.Parameters.AddWithValue(name, values[i]);
            }
            return " AND " + column + " IN (" + string.Join(", ", names) + ")";
        }

        /// <summary>
        /// アラームログを取得する（新しい順）
        /// </summary>
        /// <param name="logAll">true:全件 false:定数 MaxAlarmLog 件まで</param>
        /// <param name="logData">ログ</param>
        /// <returns>0:正常</returns>
        public int GetAlarmLog2(bool logAll, out Collection<LogInfoModel> logData)
        {
            // Same query as GetLog with the Alarm status: it reads the alarm DB and applies the
            // MaxAlarmLog limit when logAll is false.
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus ORDER BY LOG_SEQ DESC"
                + (logAll ? "" : " LIMIT @max"));
            command.Parameters.AddWithValue("@logStatus", (int)LogStatus.Alarm);
            command.Parameters.AddWithValue("@max", Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("MaxAlarmLog"));
            logData = ReadLog(ALARM_CONNECTION_NAME, command);
            return 0;
        }

        /// <summary>
        /// logSeq より後に追加されたアラームログを取得する（新しい順）
        /// </summary>
        /// <param name="logSeq">取得済みの最終ログSEQ</param>
        /// <param name="logData">ログ</param>
        /// <returns>0:正常</returns>
        public int GetAlarmLog(int logSeq, out Collection<LogInfoModel> logData)
        {
            // Serves incremental refresh: only rows past the last seen LOG_SEQ, newest first, so
            // the first element holds the value to pass next time. logSeq 120 with rows up to 123
            // returns 123, 122, 121; an empty result means nothing new.
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus AND LOG_SEQ > @logSeq ORDER BY LOG_SEQ DESC");
            command.Parameters.AddWithValue("@logStatus", (int)LogStatus.Alarm);
            command.Parameters.AddWithValue("@logSeq", logSeq);
            logData = ReadLog(ALARM_CONNECTION_NAME, command);
            return 0;
        }

        /// <summary>
        /// アラームレポート用に、対象機器・アラーム種別（ログ内容の先頭）・期間でアラームログを取得する
        /// </summary>
        /// <param name="condTargets">対象の機器ID（空なら全機器）</param>
        /// <param name="condAlarmTypes">アラーム種別（空なら全種別）</param>
        /// <param name="startDate">期間の開始（発生日時）</param>
        /// <param name="endDate">期間の終了（発生日時）</param>
        /// <param name="logData">ログ</param>
        /// <param name="logCount">件数</param>
        /// <returns>0:正常</returns>
        public int GetAlarmReportLog(Collection<int> condTargets, Collection<string> condAlarmTypes, DateTime startDate, DateTime endDate,
            out Collection<LogInfoModel> logData, out int logCount)
        {
            SQLiteCommand command = new SQLiteCommand();
            // The date range is always applied here; there is no logAll switch.
            string sql = "SELECT * FROM T_TLOG_INFO WHERE LOG_STATUS = @logStatus AND OUTBREAK_DATETIME BETWEEN @startDate AND @endDate";
            command.Parameters.AddWithValue("@logStatus", (int)LogStatus.Alarm);
            command.Parameters.AddWithValue("@startDate", startDate);
            command.Parameters.AddWithValue("@endDate", endDate);
            sql += InCondition(command, "EQUIPMENT_ID", condTargets);
            // Each alarm type becomes a prefix match on LOG_CONTENTS, ORed together: ["Motion",
            // "Tamper"] binds @type0 = "Motion%" and @type1 = "Tamper%". The type text is not
            // escaped, so % or _ in it also act as wildcards, and SQLite LIKE ignores ASCII case
            // by default.
            if (condAlarmTypes != null && condAlarmTypes.Count > 0)
            {
                List<string> likes = new List<string>();
                for (int i = 0; i < condAlarmTypes.Count; i++)
                {
                    likes.Add("LOG_CONTENTS LIKE @type" + i);
                    command.Parameters.AddWithValue("@type" + i, condAlarmTypes[i] + "%");
                }
                sql += " AND (" + string.Join(" OR ", likes) + ")";
            }
            command.CommandText = sql + " ORDER BY OUTBREAK_DATETIME DESC, LOG_SEQ DESC";
            logData = ReadLog(ALARM_CONNECTION_NAME, command);
            // logCount mirrors logData.Count.
            logCount = logData.Count;
            return 0;
        }

        /// <summary>
        /// ログ内容のアラーム名を画面モード設定（ユーザー定義名）の名前に置き換える
        /// </summary>
        /// <param name="messageId">メッセージID（ユーザー定義の ID）</param>
        /// <param name="logContents">ログ内容</param>
        /// <param name="setData">ユーザー定義名</param>
        public void AlarmNameChange(byte messageId, ref string logContents, List<IvmdUserDefinedModel> setData)
        {
            // setData must not be null. The first entry whose Id equals the decimal text of
            // messageId and whose ItemName is non-empty replaces the whole log text; with no
            // match, logContents is left unchanged.
            foreach (IvmdUserDefinedModel userDefined in setData)
            {
                if (userDefined.Id == messageId.ToString() && !string.IsNullOrEmpty(userDefined.ItemName))
                {
                    logContents = userDefined.ItemName;
                    return;
                }
            }
        }

        /// <summary>
        /// 接続名 connectionName のログ DB からログを読む
        /// </summary>
        private static Collection<LogInfoModel> ReadLog(string connectionName, SQLiteCommand command)
        {
            // Runs the prepared command on the named connection and maps eleven columns per row;
            // the integer flag columns become true for any nonzero value.
            Collection<LogInfoModel> logs = new Collection<LogInfoModel>();
            SQLiteDBConnection.ExecTransCommand(connectionName, delegate (SQLiteDBConnection connection)
            {
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    while (reader.Read())
                    {
                        logs.Add(new LogInfoModel
                        {
                            LogSeq = Convert.ToInt32(reader["LOG_SEQ"]),
                            OutbreakTime = Convert.ToDateTime(reader["OUTBREAK_DATETIME"]),
                            SearchDateTime = Convert.ToDateTime(reader["SEARCH_DATETIME"]),
                            LogContents = Convert.ToString(reader["LOG_CONTENTS"]),
                            EquipmentId = Convert.ToInt32(reader["EQUIPMENT_ID"]),
                            CameraId = Convert.ToInt32(reader["CAMERA_ID"]),
                            SummerTimeFlag = Convert.ToInt32(reader["SUMMER_TIME_FLG"]) != 0,
                            TimeZone = Convert.ToInt32(reader["TIME_ZONE"]),
                            MessageId = Convert.ToInt32(reader["MESSAGE_ID"]),
                            CategoryDiv = Convert.ToInt32(reader["CATEGORY_DIV"]),
                            RepFlag = Convert.ToInt32(reader["REP_FLG"]) != 0,
                        });
                    }
                }
            });
            return logs;
        }

        /// <summary>
        /// ログを1件追加する
        /// </summary>
        private void AddLog(LogStatus status, string logContents, int logEquipmentId, int logCameraId, int logUserSeq, string logUserId, string screenId)
        {
            // One timestamp is taken before the call so OUTBREAK_DATETIME and SEARCH_DATETIME
            // match; these rows go to the LogInfo DB, and null strings are stored as empty.
            DateTime now = DateTime.Now;
            SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("INSERT INTO T_TLOG_INFO (LOG_STATUS, OUTBREAK_DATETIME, SEARCH_DATETIME, LOG_CONTENTS, EQUIPMENT_ID, CAMERA_ID, USER_SEQ, USER_ID, SCREEN_ID)"
                    + " VALUES (@logStatus, @outbreakDateTime, @searchDateTime, @logContents, @equipmentId, @cameraId, @userSeq, @userId, @screenId)");
                command.Parameters.AddWithValue("@logStatus", (int)status);
                command.Parameters.AddWithValue("@outbreakDateTime", now);
                command.Parameters.AddWithValue("@searchDateTime", now);
                command.Parameters.AddWithValue("@logContents", logContents ?? string.Empty);
                command.Parameters.AddWithValue("@equipmentId", logEquipmentId);
                command.Parameters.AddWithValue("@cameraId", logCameraId);
                command.Parameters.AddWithValue("@userSeq", logUserSeq);
                command.Parameters.AddWithValue("@userId", logUserId ?? string.Empty);
                command.Parameters.AddWithValue("@screenId", screenId ?? string.Empty);
                connection.ExecCommand(command);
            });
        }

        /// <summary>
        /// 同じ機器・カメラ・カメラ発生日時のアラームログを更新する（画面表示区分ありはログ内容だけ、なしは日時・区分を更新し Rep とする）
        /// </summary>
        /// <param name="updateLogCount">更新した件数</param>
        public void UpdateSimilarAlarmLog(DateTime cameraOutbreakTime, DateTime recorderOutbreakTime, bool summerTimesFlag, int timeZone, string logContents,
            int categoryDiv, int logEquipmentId, int logCameraId, bool picout, out int updateLogCount)
        {
            // The count goes out through a local because C# does not let an anonymous delegate
            // assign an out parameter.
            int count = 0;
            SQLiteDBConnection.ExecTransCommand(ALARM_CONNECTION_NAME, delegate (SQLiteDBConnection connection)
            {
                // When picout is true only LOG_CONTENTS is rewritten. Otherwise the recorder
                // occurrence time, category, summer-time flag and time zone are replaced and
                // REP_FLG is forced to 1. Both forms bind every parameter below, even ones their
                // text does not use.
                SQLiteCommand command = new SQLiteCommand(picout
                    ? "UPDATE T_TLOG_INFO SET LOG_CONTENTS = @logContents"
                    : "UPDATE T_TLOG_INFO SET OUTBREAK_DATETIME = @outbreakDateTime, CAMERA_OUTBREAK_DATETIME = @cameraOutbreakDateTime,"
                        + " CATEGORY_DIV = @categoryDiv, REP_FLG = 1, SUMMER_TIME_FLG = @summerTimeFlg, TIME_ZONE = @timeZone");
                // Rows match on alarm status, equipment, camera and exact camera occurrence time,
                // so every row sharing that key is updated; the non-picout form sets
                // CAMERA_OUTBREAK_DATETIME to the value it matched on.
                command.CommandText += " WHERE LOG_STATUS = @logStatus AND EQUIPMENT_ID = @equipmentId AND CAMERA_ID = @cameraId AND CAMERA_OUTBREAK_DATETIME = @cameraOutbreakDateTime";
                command.Parameters.AddWithValue("@logContents", logContents ?? string.Empty);
                command.Parameters.AddWithValue("@outbreakDateTime", recorderOutbreakTime);
                command.Parameters.AddWithValue("@cameraOutbreakDateTime", cameraOutbreakTime);
                command.Parameters.AddWithValue("@categoryDiv", categoryDiv);
                command.Parameters.AddWithValue("@summerTimeFlg", summerTimesFlag ? 1 : 0);
                command.Parameters.AddWithValue("@timeZone", timeZone);
                command.Parameters.AddWithValue("@logStatus", (int)LogStatus.Alarm);
                command.Parameters.AddWithValue("@equipmentId", logEquipmentId);
                command.Parameters.AddWithValue("@cameraId", logCameraId);
                // ExecCommand's return value is passed out as updateLogCount.
                count = connection.ExecCommand(command);
            });
            updateLogCount = count;
        }

        /// <summary>
        /// 発生日時・時差付きのログ（アラーム・機器異常）を追加する
        /// </summary>
        private void AddEventLogs(string connectionName, LogStatus status, System.Collections.Generic.IEnumerable<AlarmLogArgs> logs, string forceEquipmentName)
        {
            // One Now is shared as SEARCH_DATETIME by every row in the batch, while
            // OUTBREAK_DATETIME comes from each entry.
            DateTime now = DateTime.Now;
            SQLiteDBConnection.ExecTransCommand(connectionName, delegate (SQLiteDBConnection connection)
            {
                // All rows are inserted inside the single delegate given to ExecTransCommand; a
                // new command is built per row so parameters do not carry over.
                foreach (AlarmLogArgs log in logs)
                {
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_TLOG_INFO (LOG_STATUS, OUTBREAK_DATETIME, SEARCH_DATETIME, LOG_CONTENTS, EQUIPMENT_ID, CAMERA_ID,"
                        + " SUMMER_TIME_FLG, TIME_ZONE, MESSAGE_ID, CATEGORY_DIV, REP_FLG, CAMERA_OUTBREAK_DATETIME, FORCE_EQUIPMENT_NAME)"
                        + " VALUES (@logStatus, @outbreakDateTime, @searchDateTime, @logContents, @equipmentId, @cameraId,"
                        + " @summerTimeFlg, @timeZone, @messageId, @categoryDiv, @repFlg, @cameraOutbreakDateTime, @forceEquipmentName)");
                    command.Parameters.AddWithValue("@logStatus", (int)status);
                    command.Parameters.AddWithValue("@outbreakDateTime", log.outbreakTime);
                    command.Parameters.AddWithValue("@searchDateTime", now);
                    command.Parameters.AddWithValue("@logContents", log.logContents ?? string.Empty);
                    command.Parameters.AddWithValue("@equipmentId", log.logEquipmentId);
                    command.Parameters.AddWithValue("@cameraId", log.logCameraId);
                    command.Parameters.AddWithValue("@summerTimeFlg", log.summerTimesFlag ? 1 : 0);
                    command.Parameters.AddWithValue("@timeZone", log.timeZone);
                    command.Parameters.AddWithValue("@messageId", log.messageId);
                    command.Parameters.AddWithValue("@categoryDiv", log.categoryDiv);
                    command.Parameters.AddWithValue("@repFlg", log.repFlag ? 1 : 0);
                    command.Parameters.AddWithValue("@cameraOutbreakDateTime", log.cameraOutbreakTime);
                    // The same forced equipment name applies to every row in the batch; null
                    // becomes an empty string.
                    command.Parameters.AddWithValue("@forceEquipmentName", forceEquipmentName ?? string.Empty);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
