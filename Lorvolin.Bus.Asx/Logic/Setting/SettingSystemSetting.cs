/*
 * Reads and writes the system-settings row of T_MSYSTEM_SETTING, grouped by topic. Each Get method
 * builds a fresh model and fills it from that row, and each Update method writes the matching
 * columns back. Most reads go through ReadRow, which selects MANAGEMENT_SEQ = 1. Most writes go
 * through UpdateRow, which runs an UPDATE inside SQLiteDBConnection.ExecTransCommand with the
 * values bound as parameters. Integer flag columns become true on read when nonzero and are
 * written back as 1 or 0.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// システム設定（基本設定）
    /// </summary>
    public class SettingSystemSetting : IDisposable
    {
        /// <summary>
        /// 保持する資源はありません（using で使われるため）
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// ASM300基本設定情報を取得する
        /// </summary>
        /// <param name="basicInfo">基本設定情報</param>
        public void GetSystemInfo(out BasicSettingModel basicInfo)
        {
            // The model is created before the lookup, so the out parameter is set even when the
            // row is missing and the method returns early.
            basicInfo = new BasicSettingModel();
            // This is the same query ReadRow uses. A null table and an empty table are both
            // treated as having no row.
            DataTable table = DBDataTable.LoadTable("T_MSYSTEM_SETTING", "SELECT * FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
            if (table == null || table.Rows.Count == 0)
            {
                return;
            }
            DataRow row = table.Rows[0];
            basicInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            // AuthenticationFlag stays an integer. The flags below become true for any nonzero
            // value, so a stored 2 reads as true and UpdateSystemInfo writes it back as 1.
            basicInfo.AuthenticationFlag = Convert.ToInt32(row["AUTHENTICATION_FLG"]);
            basicInfo.AutoLogOnFlag = Convert.ToInt32(row["AUTO_LOGON_FLG"]) != 0;
            // The auto-logon user sequence is read whether or not the auto-logon flag is set. The
            // same holds for the limit days and the logon attempt count.
            basicInfo.AutoLogOnUserSeq = Convert.ToInt32(row["AUTO_LOGON_USER_SEQ"]);
            basicInfo.LimitDays = Convert.ToInt32(row["LIMIT_DAYS"]);
            basicInfo.LimitDaysFlag = Convert.ToInt32(row["LIMIT_DAYS_FLG"]) != 0;
            basicInfo.LogOnAuthenticationCount = Convert.ToInt32(row["LOGON_AUTHENTICATION_COUNT"]);
            basicInfo.LogOnAuthenticationFlag = Convert.ToInt32(row["LOGON_AUTHENTICATION_FLG"]) != 0;
            // PasswordPolicy is copied as a plain integer with no range check here.
            basicInfo.PasswordPolicy = Convert.ToInt32(row["PASSWORD_POLICY"]);
        }

        /// <summary>
        /// ASM300基本設定情報を更新する
        /// </summary>
        /// <param name="basicInfo">基本設定情報</param>
        public void UpdateSystemInfo(BasicSettingModel basicInfo)
        {
            // Writes the eight basic-setting columns directly rather than through UpdateRow.
            // basicInfo.ManagementSeq is not used: row 1 is always the target, and MANAGEMENT_SEQ
            // itself is never changed.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("UPDATE T_MSYSTEM_SETTING SET AUTHENTICATION_FLG = @authenticationFlag, AUTO_LOGON_FLG = @autoLogOnFlag,"
                    + " AUTO_LOGON_USER_SEQ = @autoLogOnUserSeq, LIMIT_DAYS = @limitDays, LIMIT_DAYS_FLG = @limitDaysFlag,"
                    + " LOGON_AUTHENTICATION_COUNT = @logOnAuthenticationCount, LOGON_AUTHENTICATION_FLG = @logOnAuthenticationFlag,"
                    + " PASSWORD_POLICY = @passwordPolicy WHERE MANAGEMENT_SEQ = 1");
                command.Parameters.AddWithValue("@authenticationFlag", basicInfo.AuthenticationFlag);
                // Booleans are stored as 1 or 0, so they read back consistently through the
                // nonzero tests in GetSystemInfo.
                command.Parameters.AddWithValue("@autoLogOnFlag", basicInfo.AutoLogOnFlag ? 1 : 0);
                command.Parameters.AddWithValue("@autoLogOnUserSeq", basicInfo.AutoLogOnUserSeq);
                command.Parameters.AddWithValue("@limitDays", basicInfo.LimitDays);
                command.Parameters.AddWithValue("@limitDaysFlag", basicInfo.LimitDaysFlag ? 1 : 0);
                command.Parameters.AddWithValue("@logOnAuthenticationCount", basicInfo.LogOnAuthenticationCount);
                command.Parameters.AddWithValue("@logOnAuthenticationFlag", basicInfo.LogOnAuthenticationFlag ? 1 : 0);
                command.Parameters.AddWithValue("@passwordPolicy", basicInfo.PasswordPolicy);
                // The callback only builds and runs the command. Opening, committing or rolling
                // back the transaction is left to ExecTransCommand.
                connection.ExecCommand(command);
            });
        }

        /// <summary>
        /// アラーム設定情報を取得する
        /// </summary>
        public void GetAlarmInfo(out AlarmSettingModel alarmInfo)
        {
            // Same pattern as every getter below: defaults first, then an early return when
            // ReadRow finds nothing. A missing row is therefore not an error, only an all-defaults
            // model.
            alarmInfo = new AlarmSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            alarmInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            // Flag columns become true for any nonzero value. Integer columns such as the sound
            // output status, switch types and screen count are copied unchanged.
            alarmInfo.AlarmDispFlag = Convert.ToInt32(row["ALARM_DISP_FLG"]) != 0;
            alarmInfo.AlarmLinkMaskingPeriod = Convert.ToInt32(row["ALARM_LINK_MASKING_PERIOD"]);
            alarmInfo.AlarmSoundOutStatus = Convert.ToInt32(row["ALARM_SOUND_OUT_STATUS"]);
            alarmInfo.AlarmStateClear = Convert.ToInt32(row["ALARM_STATE_CLEAR"]) != 0;
            alarmInfo.AutoLivePlaySwitchType = Convert.ToInt32(row["AUTO_LIVE_PLAY_SWITCH_TYPE"]);
            alarmInfo.AutoLiveScreenCount = Convert.ToInt32(row["AUTO_LIVE_SCREEN_COUNT"]);
            alarmInfo.AutoLiveSwitchType = Convert.ToInt32(row["AUTO_LIVE_SWITCH_TYPE"]);
            alarmInfo.AutoMapSwitchFlag = Convert.ToInt32(row["AUTO_MAP_SWITCH_FLG"]) != 0;
            alarmInfo.AutoRetTime = Convert.ToInt32(row["AUTO_RET_TIME"]);
        }

        /// <summary>
        /// アラーム設定情報を更新する
        /// </summary>
        public void UpdateAlarmInfo(AlarmSettingModel alarmInfo)
        {
            // Each @name in the SET fragment needs a SQLiteParameter with the same name in the
            // list that follows. When adding a column, both the fragment and the list must change
            // together.
            UpdateRow("ALARM_DISP_FLG = @alarmDispFlag, ALARM_LINK_MASKING_PERIOD = @alarmLinkMaskingPeriod, ALARM_SOUND_OUT_STATUS = @alarmSoundOutStatus, ALARM_STATE_CLEAR = @alarmStateClear, AUTO_LIVE_PLAY_SWITCH_TYPE = @autoLivePlaySwitchType, AUTO_LIVE_SCREEN_COUNT = @autoLiveScreenCount, AUTO_LIVE_SWITCH_TYPE = @autoLiveSwitchType, AUTO_MAP_SWITCH_FLG = @autoMapSwitchFlag, AUTO_RET_TIME = @autoRetTime",
                new SQLiteParameter("@alarmDispFlag", alarmInfo.AlarmDispFlag ? 1 : 0),
                new SQLiteParameter("@alarmLinkMaskingPeriod", alarmInfo.AlarmLinkMaskingPeriod),
                new SQLiteParameter("@alarmSoundOutStatus", alarmInfo.AlarmSoundOutStatus),
                new SQLiteParameter("@alarmStateClear", alarmInfo.AlarmStateClear ? 1 : 0),
                new SQLiteParameter("@autoLivePlaySwitchType", alarmInfo.AutoLivePlaySwitchType),
                new SQLiteParameter("@autoLiveScreenCount", alarmInfo.AutoLiveScreenCount),
                new SQLiteParameter("@autoLiveSwitchType", alarmInfo.AutoLiveSwitchType),
                new SQLiteParameter("@autoMapSwitchFlag", alarmInfo.AutoMapSwitchFlag ? 1 : 0),
                new SQLiteParameter("@autoRetTime", alarmInfo.AutoRetTime));
        }

        /// <summary>
        /// エラー画面通知設定情報を取得する
        /// </summary>
        public void GetErrorInfo(out ErrorSettingModel errorInfo)
        {
            errorInfo = new ErrorSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            errorInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            // TROUBLE_DISP_FLG becomes a bool by the nonzero test, while the sound output status
            // keeps its integer code.
            errorInfo.TroubleDispFlag = Convert.ToInt32(row["TROUBLE_DISP_FLG"]) != 0;
            errorInfo.TroubleSoundOutStatus = Convert.ToInt32(row["TROUBLE_SOUND_OUT_STATUS"]);
        }

        /// <summary>
        /// エラー画面通知設定情報を更新する
        /// </summary>
        public void UpdateErrorInfo(ErrorSettingModel errorInfo)
        {
            // Only the two error-notification columns are named, so the other columns of the row
            // keep their stored values.
            UpdateRow("TROUBLE_DISP_FLG = @troubleDispFlag, TROUBLE_SOUND_OUT_STATUS = @troubleSoundOutStatus",
                new SQLiteParameter("@troubleDispFlag", errorInfo.TroubleDispFlag ? 1 : 0),
                new SQLiteParameter("@troubleSoundOutStatus", errorInfo.TroubleSoundOutStatus));
        }

        /// <summary>
        /// ネットワーク設定情報を取得する
        /// </summary>
        public void GetNetworkInfo(out NetworkSettingModel networkInfo)
        {
            networkInfo = new NetworkSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            networkInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            networkInfo.FtpMode = Convert.ToInt32(row["FTP_MODE"]) != 0;
            // Convert.ToString turns a DBNull address into an empty string, so a NULL proxy
            // address comes back as "" rather than null.
            networkInfo.FtpProxyAddress = Convert.ToString(row["FTP_PROXY_ADDRESS"]);
            networkInfo.FtpProxyPortNo = Convert.ToInt32(row["FTP_PROXY_PORT_NO"]);
            networkInfo.HttpProxyPortNo = Convert.ToInt32(row["HTTP_PROXY_PORT_NO"]);
            networkInfo.HttpProxyAddress = Convert.ToString(row["HTTP_PROXY_ADDRESS"]);
        }

        /// <summary>
        /// ネットワーク設定情報を更新する
        /// </summary>
        public void UpdateNetworkInfo(NetworkSettingModel networkInfo)
        {
            // Addresses and port numbers are written exactly as held in the model, with no format
            // or range check in this class.
            UpdateRow("FTP_MODE = @ftpMode, FTP_PROXY_ADDRESS = @ftpProxyAddress, FTP_PROXY_PORT_NO = @ftpProxyPortNo, HTTP_PROXY_PORT_NO = @httpProxyPortNo, HTTP_PROXY_ADDRESS = @httpProxyAddress",
                new SQLiteParameter("@ftpMode", networkInfo.FtpMode ? 1 : 0),
                new SQLiteParameter("@ftpProxyAddress", networkInfo.FtpProxyAddress),
                new SQLiteParameter("@ftpProxyPortNo", networkInfo.FtpProxyPortNo),
                new SQLiteParameter("@httpProxyPortNo", networkInfo.HttpProxyPortNo),
                new SQLiteParameter("@httpProxyAddress", networkInfo.HttpProxyAddress));
        }

        /// <summary>
        /// 独自アラーム通知設定情報を取得する
        /// </summary>
        public void GetOriginalAlarmNotificationInfo(out OriginalAlarmSettingModel originalAlarmInfo)
        {
            originalAlarmInfo = new OriginalAlarmSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            originalAlarmInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            // ORIGINAL_PORT_NO is copied as a plain integer. No range check is applied on read or
            // on write here.
            originalAlarmInfo.OriginalAlarmReceptionFlag = Convert.ToInt32(row["ORIGINAL_ALARM_RECEPTION_FLG"]) != 0;
            originalAlarmInfo.OriginalPortNo = Convert.ToInt32(row["ORIGINAL_PORT_NO"]);
        }

        /// <summary>
        /// 独自アラーム通知設定情報を更新する
        /// </summary>
        public void UpdateOriginalAlarmNotificationInfo(OriginalAlarmSettingModel originalAlarmInfo)
        {
            UpdateRow("ORIGINAL_ALARM_RECEPTION_FLG = @originalAlarmReceptionFlag, ORIGINAL_PORT_NO = @originalPortNo",
                new SQLiteParameter("@originalAlarmReceptionFlag", originalAlarmInfo.OriginalAlarmReceptionFlag ? 1 : 0),
                new SQLiteParameter("@originalPortNo", originalAlarmInfo.OriginalPortNo));
        }

        /// <summary>
        /// セキュア通信設定情報を取得する
        /// </summary>
        public void GetSecureInfo(out SecureSettingModel secureInfo)
        {
            secureInfo = new SecureSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            // Each of the four certificate-check columns becomes true when it holds any nonzero
            // value.
            secureInfo.CertificateConfirmation = Convert.ToInt32(row["SECURE_CERTIFICATE_CONFIRMATION"]) != 0;
            secureInfo.ExpirationDateConfirmation = Convert.ToInt32(row["SECURE_EXPIRATION_DATE_CONFIRMATION"]) != 0;
            secureInfo.FqdnConfirmation = Convert.ToInt32(row["SECURE_FQDN_CONFIRMATION"]) != 0;
            secureInfo.IpExclusionConfirmation = Convert.ToInt32(row["SECURE_IP_EXCLUSION_CONFIRMATION"]) != 0;
        }

        /// <summary>
        /// セキュア通信設定情報を更新する
        /// </summary>
        public void UpdateSecureInfo(SecureSettingModel secureInfo)
        {
            // All four values go back as 1 or 0, matching the nonzero test used when they are
            // read.
            UpdateRow("SECURE_CERTIFICATE_CONFIRMATION = @certificateConfirmation, SECURE_EXPIRATION_DATE_CONFIRMATION = @expirationDateConfirmation, SECURE_FQDN_CONFIRMATION = @fqdnConfirmation, SECURE_IP_EXCLUSION_CONFIRMATION = @ipExclusionConfirmation",
                new SQLiteParameter("@certificateConfirmation", secureInfo.CertificateConfirmation ? 1 : 0),
                new SQLiteParameter("@expirationDateConfirmation", secureInfo.ExpirationDateConfirmation ? 1 : 0),
                new SQLiteParameter("@fqdnConfirmation", secureInfo.FqdnConfirmation ? 1 : 0),
                new SQLiteParameter("@ipExclusionConfirmation", secureInfo.IpExclusionConfirmation ? 1 : 0));
        }

        /// <summary>
        /// ライブモニター設定情報を取得する
        /// </summary>
        public void GetLiveMonitorInfo(out LiveMonitorSettingModel liveMonitorInfo)
        {
            liveMonitorInfo = new LiveMonitorSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            liveMonitorInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            // The starting group and sequence are a base column plus three numbered ones. Each is
            // copied separately, and none is checked against existing groups or sequences here.
            liveMonitorInfo.MonitorUseFlag = Convert.ToInt32(row["MONITOR_USE_FLG"]) != 0;
            liveMonitorInfo.SequenceInterval = Convert.ToInt32(row["SEQUENCE_INTERVAL"]);
            liveMonitorInfo.StartGroupSeq = Convert.ToInt32(row["START_GROUP_SEQ"]);
            liveMonitorInfo.StartGroupSeq1 = Convert.ToInt32(row["START_GROUP_SEQ1"]);
            liveMonitorInfo.StartGroupSeq2 = Convert.ToInt32(row["START_GROUP_SEQ2"]);
            liveMonitorInfo.StartGroupSeq3 = Convert.ToInt32(row["START_GROUP_SEQ3"]);
            liveMonitorInfo.StartMonitorStatus = Convert.ToInt32(row["START_MONITOR_STATUS"]);
            liveMonitorInfo.StartSequenceSeq = Convert.ToInt32(row["START_SEQUENCE_SEQ"]);
            liveMonitorInfo.StartSequenceSeq1 = Convert.ToInt32(row["START_SEQUENCE_SEQ1"]);
            liveMonitorInfo.StartSequenceSeq2 = Convert.ToInt32(row["START_SEQUENCE_SEQ2"]);
            liveMonitorInfo.StartSequenceSeq3 = Convert.ToInt32(row["START_SEQUENCE_SEQ3"]);
        }

        /// <summary>
        /// ライブモニター設定情報を更新する
        /// </summary>
        public void UpdateLiveMonitorInfo(LiveMonitorSettingModel liveMonitorInfo)
        {
            // All eleven live-monitor columns are written at once. A caller changing one value
            // must pass a model that already holds the current values of the rest, or those
            // columns are overwritten with the model's values.
            UpdateRow("MONITOR_USE_FLG = @monitorUseFlag, SEQUENCE_INTERVAL = @sequenceInterval, START_GROUP_SEQ = @startGroupSeq, START_GROUP_SEQ1 = @startGroupSeq1, START_GROUP_SEQ2 = @startGroupSeq2, START_GROUP_SEQ3 = @startGroupSeq3, START_MONITOR_STATUS = @startMonitorStatus, START_SEQUENCE_SEQ = @startSequenceSeq, START_SEQUENCE_SEQ1 = @startSequenceSeq1, START_SEQUENCE_SEQ2 = @startSequenceSeq2, START_SEQUENCE_SEQ3 = @startSequenceSeq3",
                new SQLiteParameter("@monitorUseFlag", liveMonitorInfo.MonitorUseFlag ? 1 : 0),
                new SQLiteParameter("@sequenceInterval", liveMonitorInfo.SequenceInterval),
                new SQLiteParameter("@startGroupSeq", liveMonitorInfo.StartGroupSeq),
                new SQLiteParameter("@startGroupSeq1", liveMonitorInfo.StartGroupSeq1),
                new SQLiteParameter("@startGroupSeq2", liveMonitorInfo.StartGroupSeq2),
                new SQLiteParameter("@startGroupSeq3", liveMonitorInfo.StartGroupSeq3),
                new SQLiteParameter("@startMonitorStatus", liveMonitorInfo.StartMonitorStatus),
                new SQLiteParameter("@startSequenceSeq", liveMonitorInfo.StartSequenceSeq),
                new SQLiteParameter("@startSequenceSeq1", liveMonitorInfo.StartSequenceSeq1),
                new SQLiteParameter("@startSequenceSeq2", liveMonitorInfo.StartSequenceSeq2),
                new SQLiteParameter("@startSequenceSeq3", liveMonitorInfo.StartSequenceSeq3));
        }

        /// <summary>
        /// パフォーマンス設定情報を取得する
        /// </summary>
        public void GetPerformanceInfo(out PerformanceSettingModel perInfo)
        {
            perInfo = new PerformanceSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            perInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            perInfo.ReceptionFrameRate = Convert.ToInt32(row["RECEPTION_FRAME_RATE"]);
        }

        /// <summary>
        /// パフォーマンス設定情報を更新する
        /// </summary>
        public void UpdatePerformanceInfo(PerformanceSettingModel perInfo)
        {
            UpdateRow("RECEPTION_FRAME_RATE = @receptionFrameRate",
                new SQLiteParameter("@receptionFrameRate", perInfo.ReceptionFrameRate));
        }

        /// <summary>
        /// コントローラー設定情報を取得する
        /// </summary>
        public void GetControllerInfo(out ControllerSettingModel contInfo)
        {
            contInfo = new ControllerSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
        }

        /// <summary>
        /// コントローラー設定情報を更新する
        /// </summary>
        public void UpdateControllerInfo(ControllerSettingModel contInfo)
        {
        }

        /// <summary>
        /// 自動削除設定情報を取得する
        /// </summary>
        public void GetAutoDeleteInfo(out AutoDeleteSettingModel autoDeleInfo)
        {
            autoDeleInfo = new AutoDeleteSettingModel();
            DataRow row = ReadRow();
            if (row == null)
            {
                return;
            }
            autoDeleInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            // LOG_SAVE_DAYS is taken as a day count without a range check. Only the flag is
            // converted to a bool.
            autoDeleInfo.LogAutoDelFlag = Convert.ToInt32(row["LOG_AUTO_DEL_FLG"]) != 0;
            autoDeleInfo.LogSaveDays = Convert.ToInt32(row["LOG_SAVE_DAYS"]);
        }

        /// <summary>
        /// 自動削除設定情報を更新する
        /// </summary>
        public void UpdateAutoDeleteInfo(AutoDeleteSettingModel autoDeleInfo)
        {
            UpdateRow("LOG_AUTO_DEL_FLG = @logAutoDelFlag, LOG_SAVE_DAYS = @logSaveDays",
                new SQLiteParameter("@logAutoDelFlag", autoDeleInfo.LogAutoDelFlag ? 1 : 0),
                new SQLiteParameter("@logSaveDays", autoDeleInfo.LogSaveDays));
        }

        /// <summary>
        /// 自動立ち上げ情報を取得する
        /// </summary>
        public void GetAutoFSMonitor(out int starterFlg, out int ageGenderEnable, out int cautionFaceListEnable, out int alarmDeleteDialogEnable)
        {
            // Returns four plain integers rather than a model, each falling back to 0 when the row
            // is missing. They are always read from row 1, whatever row the update methods below
            // are told to write.
            DataRow row = ReadRow();
            starterFlg = row == null ? 0 : Convert.ToInt32(row["AUTO_FS_MONITOR_STARTER"]);
            ageGenderEnable = row == null ? 0 : Convert.ToInt32(row["AGE_GENDER_ENABLE"]);
            cautionFaceListEnable = row == null ? 0 : Convert.ToInt32(row["CAUTION_FACE_LIST_ENABLE"]);
            alarmDeleteDialogEnable = row == null ? 0 : Convert.ToInt32(row["ALARM_DELETE_DIALOG_ENABLE"]);
        }

        /// <summary>
        /// 自動立ち上げ情報を更新する
        /// </summary>
        public void UpdateAutoFSMonitor(int managementSeq, int starterNum, int ageGenderEnable, int cautionFaceEnable, int alarmDeleteDialogEnable)
        {
            // Unlike the topic updates above, this one takes the target MANAGEMENT_SEQ from the
            // caller, while GetAutoFSMonitor reads only row 1. With any other number the change
            // lands in a row that getter does not read. ALARM_DELETE_DIALOG_ENABLE is also written
            // by UpdateAlarmDeleteDialog, so whichever runs last decides the stored value.
            UpdateRow(managementSeq, "AUTO_FS_MONITOR_STARTER = @starterNum, AGE_GENDER_ENABLE = @ageGenderEnable, CAUTION_FACE_LIST_ENABLE = @cautionFaceEnable, ALARM_DELETE_DIALOG_ENABLE = @alarmDeleteDialogEnable",
                new SQLiteParameter("@starterNum", starterNum),
                new SQLiteParameter("@ageGenderEnable", ageGenderEnable),
                new SQLiteParameter("@cautionFaceEnable", cautionFaceEnable),
                new SQLiteParameter("@alarmDeleteDialogEnable", alarmDeleteDialogEnable));
        }

        /// <summary>
        /// 確認ウインドウ表示有無を更新する
        /// </summary>
        public void UpdateAlarmDeleteDialog(int managementSeq, int alarmDeleteDialogEnable)
        {
            // Changes only the delete-confirmation column and leaves the other three values stored
            // by UpdateAutoFSMonitor as they are.
            UpdateRow(managementSeq, "ALARM_DELETE_DIALOG_ENABLE = @alarmDeleteDialogEnable",
                new SQLiteParameter("@alarmDeleteDialogEnable", alarmDeleteDialogEnable));
        }

        /// <summary>
        /// DB同期日時を取得する（未同期は DateTime.MinValue）
        /// </summary>
        public void GetDBSyncDt(out DateTime syncDBDt)
        {
            DataRow row = ReadRow();
            // A missing row and a NULL SYNC_DB_DT both give DateTime.MinValue, which callers can
            // test for as never synchronized. The || short-circuits, so the column is not indexed
            // when row is null.
            syncDBDt = row == null || row["SYNC_DB_DT"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(row["SYNC_DB_DT"]);
        }

        /// <summary>
        /// DB同期日時を更新する
        /// </summary>
        public void UpdateDBSyncDt(DateTime syncDBDt)
        {
            // The DateTime is bound as a parameter, so its stored form is decided by the SQLite
            // provider. Convert.ToDateTime in GetDBSyncDt then reads it back.
            UpdateRow("SYNC_DB_DT = @syncDbDt", new SQLiteParameter("@syncDbDt", syncDBDt));
        }

        /// <summary>
        /// システム設定の行を読み込む（なければ null）
        /// </summary>
        private static DataRow ReadRow()
        {
            // Only the row with MANAGEMENT_SEQ = 1 is read. A null table and an empty one both
            // give null, which every getter treats as "keep the defaults".
            DataTable table = DBDataTable.LoadTable("T_MSYSTEM_SETTING", "SELECT * FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
            return table == null || table.Rows.Count == 0 ? null : table.Rows[0];
        }

        /// <summary>
        /// システム設定の行（MANAGEMENT_SEQ = 1）を更新する
        /// </summary>
        private static void UpdateRow(string sets, params SQLiteParameter[] parameters)
        {
            // Fixes the target to row 1, the same row ReadRow reads, so topic reads and writes
            // stay on one row.
            UpdateRow(1, sets, parameters);
        }

        /// <summary>
        /// システム設定の行を更新する
        /// </summary>
        private static void UpdateRow(int managementSeq, string sets, params SQLiteParameter[] parameters)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // The SET fragment is joined into the SQL text as it is, so it must be a valid
                // column assignment list; only the values travel as parameters. Columns not named
                // keep their stored values. When no row has the given MANAGEMENT_SEQ, the UPDATE
                // changes nothing and inserts nothing.
                SQLiteCommand command = new SQLiteCommand("UPDATE T_MSYSTEM_SETTING SET " + sets + " WHERE MANAGEMENT_SEQ = @managementSeq");
                // The caller's parameters are added first and @managementSeq after them. A SET
                // fragment must therefore not use that name for one of its own values.
                command.Parameters.AddRange(parameters);
                command.Parameters.AddWithValue("@managementSeq", managementSeq);
                connection.ExecCommand(command);
            });
        }
    }
}
