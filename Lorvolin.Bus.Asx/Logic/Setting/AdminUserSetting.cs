/*
 * Reads and updates the administrator account, which is the first T_MUSER row with a nonzero
 * ADMIN_FLG. Both methods run their SQL in a delegate passed to
 * SQLiteDBConnection.ExecTransCommand and hand results out through variables captured by that
 * delegate. Neither catches exceptions, so database errors reach the caller. The update writes
 * T_MUSER first. It copies the ID and password into db2.T_MUSER2 only when that write changed a
 * row.
 */
using System;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 管理者ユーザー設定（T_MUSER の ADMIN_FLG が立つ最初のユーザー）
    /// </summary>
    public class AdminUserSetting
    {
        /// <summary>
        /// 管理者ユーザー情報を取得する（いなければ空のモデル）
        /// </summary>
        /// <returns>0:正常 1:管理者なし</returns>
        public int GetAdminUserInfo(out AdminUserSettingModel adminUserInfo)
        {
            AdminUserSettingModel admin = new AdminUserSettingModel();
            // The status starts as no data and becomes Normal only when a row is read, so an empty
            // result needs no further branch.
            int result = (int)UserSettingStatus.SettingDataNothing;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Ordering by USER_SEQ picks the lowest-numbered administrator when more than one
                // exists.
                SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MUSER WHERE ADMIN_FLG <> 0 ORDER BY USER_SEQ LIMIT 1");
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    if (reader.Read())
                    {
                        // Convert.ToInt32 throws on a NULL column, and the exception is not caught
                        // in this method.
                        admin.UserSeq = Convert.ToInt32(reader["USER_SEQ"]);
                        admin.UserId = Convert.ToString(reader["USER_ID"]);
                        admin.Password = Convert.ToString(reader["PASSWORD"]);
                        admin.AdminFlag = Convert.ToInt32(reader["ADMIN_FLG"]);
                        admin.StartMonitorStatus = Convert.ToInt32(reader["START_MONITOR_STATUS"]);
                        admin.StartMonitorGroup = Convert.ToInt32(reader["START_MONITOR_GROUP"]);
                        admin.StartMonitorSequence = Convert.ToInt32(reader["START_MONITOR_SEQUENCE"]);
                        result = (int)UserSettingStatus.Normal;
                    }
                }
            });
            // On return, adminUserInfo holds an unfilled model when no administrator was found.
            adminUserInfo = admin;
            return result;
        }

        /// <summary>
        /// 管理者ユーザー情報（ID・パスワード・開始画面）を T_MUSER と db2.T_MUSER2 で更新する
        /// </summary>
        /// <returns>0:正常 1:該当なし</returns>
        public int UpdateAdminUserInfo(AdminUserSettingModel adminUserInfo)
        {
            int updated = 0;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // The ADMIN_FLG condition keeps the update from touching a non-admin user even
                // when UserSeq points at one. In that case no row changes and the method returns
                // the no-data status.
                SQLiteCommand command = new SQLiteCommand("UPDATE T_MUSER SET USER_ID = @userId, PASSWORD = @password, START_MONITOR_STATUS = @startMonitorStatus,"
                    + " START_MONITOR_GROUP = @startMonitorGroup, START_MONITOR_SEQUENCE = @startMonitorSequence, UPD_DATETIME = @now WHERE USER_SEQ = @userSeq AND ADMIN_FLG <> 0");
                command.Parameters.AddWithValue("@userSeq", adminUserInfo.UserSeq);
                command.Parameters.AddWithValue("@userId", adminUserInfo.UserId);
                // A null NewPassword falls back to Password, so the current value is written back
                // unchanged.
                command.Parameters.AddWithValue("@password", adminUserInfo.NewPassword ?? adminUserInfo.Password);
                command.Parameters.AddWithValue("@startMonitorStatus", adminUserInfo.StartMonitorStatus);
                command.Parameters.AddWithValue("@startMonitorGroup", adminUserInfo.StartMonitorGroup);
                command.Parameters.AddWithValue("@startMonitorSequence", adminUserInfo.StartMonitorSequence);
                command.Parameters.AddWithValue("@now", DateTime.Now);
                // updated is captured by the delegate and read after ExecTransCommand returns.
                updated = connection.ExecCommand(command);
                // The second table is touched only when T_MUSER changed. Its own affected-row
                // count is ignored, so a missing T_MUSER2 row still yields Normal.
                if (updated > 0)
                {
                    command = new SQLiteCommand("UPDATE db2.T_MUSER2 SET USER_ID = @userId, PASSWORD = @password, UPD_DATETIME = @now WHERE USER_SEQ = @userSeq");
                    command.Parameters.AddWithValue("@userSeq", adminUserInfo.UserSeq);
                    command.Parameters.AddWithValue("@userId", adminUserInfo.UserId);
                    command.Parameters.AddWithValue("@password", adminUserInfo.NewPassword ?? adminUserInfo.Password);
                    // DateTime.Now is read a second time here, so the two tables may record
                    // slightly different update times.
                    command.Parameters.AddWithValue("@now", DateTime.Now);
                    connection.ExecCommand(command);
                }
            }, 0, 1000, true);
            return updated > 0 ? (int)UserSettingStatus.Normal : (int)UserSettingStatus.SettingDataNothing;
        }
    }
}
