/*
 * Reads the T_MUSER rows whose USER_ID equals UserId into an AccountDataSet and exposes them
 * through AccountData. Set UserId before calling LoadData; Dispose disposes whichever dataset
 * AccountData holds at that moment.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// ログオンユーザー情報の読み込み
    /// </summary>
    public class LogOnUserInfoProvider : IDisposable
    {
        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 読み込んだアカウント情報
        /// </summary>
        public AccountDataSet AccountData { get; private set; } = new AccountDataSet();

        /// <summary>
        /// UserId のユーザー情報をデータベースから読み込む
        /// </summary>
        public void LoadData()
        {
            // Rows go into a fresh local dataset that is published only after the delegate
            // returns, so if ExecTransCommand throws, AccountData keeps its previous dataset.
            AccountDataSet account = new AccountDataSet();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MUSER WHERE USER_ID = @userId");
                command.Parameters.AddWithValue("@userId", this.UserId);
                // Merge copies the loaded table into account; a UserId with no match leaves it
                // without rows rather than failing.
                account.Merge(connection.ExecLoadTable("T_MUSER", command));
            });
            this.AccountData = account;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            this.AccountData.Dispose();
        }
    }
}
