/*
 * Checks a user ID and password against the db2.T_MUSER2 table and, on a match, reports that
 * user's sequence number and admin flag. The query runs inside a callback passed to
 * SQLiteDBConnection.ExecTransCommand. Results are therefore written to captured locals and copied
 * to the out parameters only after that call returns.
 */
using System;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 設定画面のユーザー認証（認証用DB db2.T_MUSER2 の ID・パスワード）
    /// </summary>
    public class SettingAuthentication
    {
        /// <summary>
        /// ユーザー認証
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <param name="adminFlag">管理者フラグ（失敗時は0）</param>
        /// <param name="userSeq">ユーザーSEQ（失敗時は0）</param>
        /// <returns>0:認証成功 1:ユーザーなし・パスワード不一致</returns>
        public int UserAuthentication(string userId, string password, out int adminFlag, out int userSeq)
        {
            // C# does not let an anonymous method capture out parameters, so the values are
            // gathered in these locals. Both stay 0 when no row matches.
            int resultAdminFlag = 0, resultUserSeq = 0;
            // Starts as the not-found status and is switched to Normal only after a row is read.
            // An unknown ID and a wrong password therefore give the same result.
            int result = (int)UserSettingStatus.SettingDataNothing;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT USER_SEQ, ADMIN_FLG FROM db2.T_MUSER2 WHERE USER_ID = @userId AND PASSWORD = @password");
                command.Parameters.AddWithValue("@userId", userId);
                command.Parameters.AddWithValue("@password", password);
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    // Only the first matching row is read. Column 0 is USER_SEQ and column 1 is
                    // ADMIN_FLG, in the order of the SELECT list.
                    if (reader.Read())
                    {
                        resultUserSeq = Convert.ToInt32(reader[0]);
                        resultAdminFlag = Convert.ToInt32(reader[1]);
                        result = (int)UserSettingStatus.Normal;
                    }
                }
            }, 0, 1000, true);
            adminFlag = resultAdminFlag;
            userSeq = resultUserSeq;
            return result;
        }
    }
}
