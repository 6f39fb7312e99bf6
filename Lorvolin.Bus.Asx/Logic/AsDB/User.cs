/*
 * Authenticates users, changes passwords and reads user rows from SQLite. Each method hands
 * SQLiteDBConnection.ExecTransCommand a delegate that builds and runs parameterized commands on
 * the supplied connection. Credentials are checked against db2.T_MUSER2. Start-screen values, the
 * password timestamp and the rows returned to callers come from T_MUSER, joined on USER_SEQ.
 * UpdatePassword writes the new password to both tables and stamps UPDATE_PASS_DATETIME, which
 * CheckLimitDateTime later reads for expiry. The row-reading methods share ReadUsers, and results
 * are reported as UserResult values cast to int.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// ユーザー（認証・パスワード変更・ユーザー情報）。
    /// 認証は認証用DB(db2.T_MUSER2)の ID・パスワードで行い、開始画面の値は T_MUSER から返す。
    /// </summary>
    public class User
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public enum UserResult
        {
            /// <summary>正常</summary>
            Normal = 0,
            /// <summary>ユーザーなし・パスワード不一致</summary>
            AuthenticationError = 1,
            /// <summary>データベース異常</summary>
            DBError = -1,
        }

        /// <summary>
        /// ユーザー認証
        /// </summary>
        /// <returns>0:認証成功 1:ユーザーなし・パスワード不一致 -1:データベース異常</returns>
        public int UserAuthentication(string userId, string password, out int adminFlag, out int startMonitorStatus,
            out int startGroupSeq, out int startSequenceSeq)
        {
            // The delegate captures these locals, and they are copied to the out parameters only
            // at the end, because an anonymous method cannot use out parameters. They stay 0 when
            // no row matches.
            int resultAdminFlag = 0, resultStatus = 0, resultGroup = 0, resultSequence = 0;
            // Starts as AuthenticationError, so an unknown ID or a wrong password, which yields no
            // row, needs no separate branch.
            int result = (int)UserResult.AuthenticationError;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // ADMIN_FLG comes from T_MUSER2, not T_MUSER, so the admin flag returned here
                    // can differ from UserDataModel.AdminFlag filled by ReadUsers. A T_MUSER2 row
                    // with no matching T_MUSER row yields nothing and counts as failed
                    // authentication.
                    SQLiteCommand command = new SQLiteCommand("SELECT U2.ADMIN_FLG, U.START_MONITOR_STATUS, U.START_MONITOR_GROUP, U.START_MONITOR_SEQUENCE"
                        + " FROM db2.T_MUSER2 U2 INNER JOIN T_MUSER U ON U.USER_SEQ = U2.USER_SEQ WHERE U2.USER_ID = @userId AND U2.PASSWORD = @password");
                    command.Parameters.AddWithValue("@userId", userId);
                    command.Parameters.AddWithValue("@password", password);
                    using (SQLiteDataReader reader = connection.ExecQuery(command))
                    {
                        // Only the first row is read; if several rows match, the rest are ignored.
                        if (reader.Read())
                        {
                            resultAdminFlag = Convert.ToInt32(reader[0]);
                            resultStatus = Convert.ToInt32(reader[1]);
                            resultGroup = Convert.ToInt32(reader[2]);
                            resultSequence = Convert.ToInt32(reader[3]);
                            result = (int)UserResult.Normal;
                        }
                    }
                }, 0, 1000, true);
            }
            catch (SQLiteException)
            {
                // Only SQLiteException becomes DBError (-1). The out values keep whatever was read
                // before the failure, and other exception types are not caught here.
                result = (int)UserResult.DBError;
            }
            adminFlag = resultAdminFlag;
            startMonitorStatus = resultStatus;
            startGroupSeq = resultGroup;
            startSequenceSeq = resultSequence;
            return result;
        }

        /// <summary>
        /// パスワードを変更する（現在のパスワードが一致する場合のみ）
        /// </summary>
        /// <returns>0:変更 1:ユーザーなし・パスワード不一致</returns>
        public int UpdatePassword(string userId, string oldPassword, string newPassword)
        {
            // Holds the row count of the T_MUSER2 update. Because the WHERE clause also requires
            // the old password, this count is the only sign that the change succeeded.
            int updated = 0;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("UPDATE db2.T_MUSER2 SET PASSWORD = @newPassword, UPD_DATETIME = @now WHERE USER_ID = @userId AND PASSWORD = @oldPassword");
                command.Parameters.AddWithValue("@userId", userId);
                command.Parameters.AddWithValue("@oldPassword", oldPassword);
                command.Parameters.AddWithValue("@newPassword", newPassword);
                command.Parameters.AddWithValue("@now", DateTime.Now);
                // Zero rows means the ID is unknown or oldPassword did not match, and in that case
                // T_MUSER is left untouched.
                updated = connection.ExecCommand(command);
                if (updated > 0)
                {
                    // Copies the new password into T_MUSER and resets UPDATE_PASS_DATETIME, which
                    // restarts the expiry window that CheckLimitDateTime checks. Both updates run
                    // in the same delegate on the same connection.
                    command = new SQLiteCommand("UPDATE T_MUSER SET PASSWORD = @newPassword, UPDATE_PASS_DATETIME = @now, UPD_DATETIME = @now WHERE USER_ID = @userId");
                    command.Parameters.AddWithValue("@userId", userId);
                    command.Parameters.AddWithValue("@newPassword", newPassword);
                    // DateTime.Now is read again here, so these timestamps can differ slightly
                    // from UPD_DATETIME in T_MUSER2.
                    command.Parameters.AddWithValue("@now", DateTime.Now);
                    connection.ExecCommand(command);
                }
            }, 0, 1000, true);
            // Any positive count is success, for example 2 when two T_MUSER2 rows share the ID and
            // the old password.
            return updated > 0 ? (int)UserResult.Normal : (int)UserResult.AuthenticationError;
        }

        /// <summary>
        /// 自動ログオンユーザーの情報を返す（システム設定の自動ログオンが有効な場合）
        /// </summary>
        /// <returns>0:自動ログオンユーザーあり 1:なし</returns>
        public int GetAutoLogOnUserInfo(out string userId, out int adminFlag, out int startMonitorStatus,
            out int startGroupSeq, out int startSequenceSeq)
        {
            UserDataModel user = null;
            // Reads the settings row with MANAGEMENT_SEQ 1, and a user is found only while
            // AUTO_LOGON_FLG is non-zero. The 0 is bound to @userSeq, which this query does not
            // reference.
            List<UserDataModel> users = ReadUsers("SELECT U.* FROM T_MUSER U INNER JOIN T_MSYSTEM_SETTING S ON S.AUTO_LOGON_USER_SEQ = U.USER_SEQ"
                + " WHERE S.MANAGEMENT_SEQ = 1 AND S.AUTO_LOGON_FLG <> 0", 0);
            if (users.Count > 0)
            {
                user = users[0];
            }
            // With no user, callers get an empty ID and zeros, together with the return value 1.
            userId = user == null ? string.Empty : user.UserId;
            adminFlag = user == null ? 0 : user.AdminFlag;
            startMonitorStatus = user == null ? 0 : user.StartMonitorStatus;
            startGroupSeq = user == null ? 0 : user.StartMonitorGroup;
            startSequenceSeq = user == null ? 0 : user.StartMonitorSequence;
            return user == null ? (int)UserResult.AuthenticationError : (int)UserResult.Normal;
        }

        /// <summary>
        /// パスワードの有効期限切れか（システム設定の有効期限が有効で、最終変更から LIMIT_DAYS 日を過ぎた場合）
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <param name="lineup">ラインナップ（判定には使わない）</param>
        /// <returns>true:期限切れ</returns>
        public bool CheckLimitDateTime(string userId, bool lineup)
        {
            bool limited = false;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // The settings table contributes a row only while LIMIT_DAYS_FLG is non-zero. With
                // the limit disabled or an unknown user ID, the reader is empty and the method
                // returns false.
                SQLiteCommand command = new SQLiteCommand("SELECT U.UPDATE_PASS_DATETIME, S.LIMIT_DAYS FROM T_MUSER U, T_MSYSTEM_SETTING S"
                    + " WHERE U.USER_ID = @userId AND S.MANAGEMENT_SEQ = 1 AND S.LIMIT_DAYS_FLG <> 0");
                command.Parameters.AddWithValue("@userId", userId);
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    // A user whose UPDATE_PASS_DATETIME is NULL is never reported as expired.
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        // A password is expired when the last change plus LIMIT_DAYS lies before
                        // now. Changed 10 days ago with LIMIT_DAYS 7, the deadline was 3 days ago,
                        // so the result is true; with LIMIT_DAYS 30 the deadline is 20 days ahead,
                        // so it is false.
                        limited = Convert.ToDateTime(reader[0]).AddDays(Convert.ToInt32(reader[1])) < DateTime.Now;
                    }
                }
            });
            return limited;
        }

        /// <summary>
        /// ユーザーIDのユーザーSEQを返す
        /// </summary>
        /// <returns>ユーザーSEQ（該当なしは0）</returns>
        public int GetUserCheckInfo(string userId)
        {
            int userSeq = 0;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT USER_SEQ FROM T_MUSER WHERE USER_ID = @userId");
                command.Parameters.AddWithValue("@userId", userId);
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    if (reader.Read())
                    {
                        // If duplicate USER_IDs exist, the first row the reader returns decides
                        // the result.
                        userSeq = Convert.ToInt32(reader[0]);
                    }
                }
            });
            return userSeq;
        }

        /// <summary>
        /// ユーザー情報を取得する
        /// </summary>
        /// <returns>0:正常 1:該当なし</returns>
        public int GetUserInfo(int userSeq, out UserDataModel user)
        {
            List<UserDataModel> users = ReadUsers("SELECT * FROM T_MUSER WHERE USER_SEQ = @userSeq", userSeq);
            // On a miss the out value is null, so callers must check the return value before using
            // it.
            user = users.Count > 0 ? users[0] : null;
            return users.Count > 0 ? (int)UserResult.Normal : (int)UserResult.AuthenticationError;
        }

        /// <summary>
        /// 全ユーザー情報を取得する
        /// </summary>
        /// <returns>0:正常</returns>
        public int GetAllUserInfo(out List<UserDataModel> userList)
        {
            // An empty T_MUSER yields an empty list and is still reported as Normal.
            userList = ReadUsers("SELECT * FROM T_MUSER ORDER BY USER_SEQ", 0);
            return (int)UserResult.Normal;
        }

        /// <summary>
        /// ユーザー行を読み込む
        /// </summary>
        private static List<UserDataModel> ReadUsers(string sql, int userSeq)
        {
            List<UserDataModel> users = new List<UserDataModel>();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand(sql);
                // @userSeq is bound for every query, whether or not the SQL refers to it, so
                // callers that have no sequence pass 0.
                command.Parameters.AddWithValue("@userSeq", userSeq);
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    while (reader.Read())
                    {
                        // Columns are read by name, so every query must return these T_MUSER
                        // columns. A NULL integer column makes Convert.ToInt32 throw, while a NULL
                        // text column becomes an empty string. AdminFlag and AdminFlagDirect both
                        // start from T_MUSER.ADMIN_FLG.
                        users.Add(new UserDataModel
                        {
                            UserSeq = Convert.ToInt32(reader["USER_SEQ"]),
                            UserId = Convert.ToString(reader["USER_ID"]),
                            Password = Convert.ToString(reader["PASSWORD"]),
                            AdminFlag = Convert.ToInt32(reader["ADMIN_FLG"]),
                            AdminFlagDirect = Convert.ToInt32(reader["ADMIN_FLG"]),
                            StartMonitorStatus = Convert.ToInt32(reader["START_MONITOR_STATUS"]),
                            StartMonitorGroup = Convert.ToInt32(reader["START_MONITOR_GROUP"]),
                            StartMonitorSequence = Convert.ToInt32(reader["START_MONITOR_SEQUENCE"]),
                        });
                    }
                }
            });
            return users;
        }
    }
}
