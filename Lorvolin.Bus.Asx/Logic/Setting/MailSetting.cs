/*
 * Maintains the list of mail recipients in T_MMAIL_SETTING. Reading builds a collection in MAIL_ID
 * order. Adding, updating and deleting all go through Execute, which binds @id, @name and @addr
 * and runs one statement per ExecTransCommand call. Each method logs exceptions through APLog and
 * returns -1 instead of throwing, except DeleteMailSetting, which returns nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// メール送信先設定（T_MMAIL_SETTING）
    /// </summary>
    public class MailSetting
    {
        /// <summary>
        /// メール送信先一覧を取得する
        /// </summary>
        /// <param name="mailList">メール送信先一覧</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetMailSetting(out Collection<MailSettingData> mailList)
        {
            Collection<MailSettingData> list = new Collection<MailSettingData>();
            // The collection is handed out before the query, so after a failure the caller still
            // holds the entries read up to that point.
            mailList = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT MAIL_ID, MAIL_NAME, MAIL_ADDR FROM T_MMAIL_SETTING ORDER BY MAIL_ID");
                    foreach (DataRow row in connection.ExecLoadTable("T_MMAIL_SETTING", command).Tables[0].Rows)
                    {
                        // Each entry is filled from MAIL_ADDR alone, and entries keep the MAIL_ID
                        // order of the query.
                        list.Add(new MailSettingData { MailAddr = Convert.ToString(row["MAIL_ADDR"]) });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("MailSetting.GetMailSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// メール送信先を追加する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddMailSetting(string name, string mailAddr)
        {
            // This INSERT does not write MAIL_ID, so the 0 only fills Execute's id argument.
            return this.Execute("INSERT INTO T_MMAIL_SETTING (MAIL_NAME, MAIL_ADDR) VALUES (@name, @addr)", 0, name, mailAddr);
        }

        /// <summary>
        /// メール送信先を更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateMailSetting(int id, string name, string mailAddr)
        {
            // An id that matches no row changes nothing and still returns 0.
            return this.Execute("UPDATE T_MMAIL_SETTING SET MAIL_NAME = @name, MAIL_ADDR = @addr WHERE MAIL_ID = @id", id, name, mailAddr);
        }

        /// <summary>
        /// メール送信先を削除する
        /// </summary>
        public void DeleteMailSetting(Collection<int> idList)
        {
            // Each id gets its own Execute call. Because Execute catches and logs, a failing id
            // does not stop the remaining ones, and the result codes are dropped.
            foreach (int id in idList)
            {
                this.Execute("DELETE FROM T_MMAIL_SETTING WHERE MAIL_ID = @id", id, null, null);
            }
        }

        /// <summary>
        /// Binds the same three parameters whatever statement it runs, so one helper serves INSERT,
        /// UPDATE and DELETE.
        /// </summary>
        private int Execute(string sql, int id, string name, string mailAddr)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    command.Parameters.AddWithValue("@id", id);
                    // Null name or address values bind as empty strings. This lets
                    // DeleteMailSetting pass null for both.
                    command.Parameters.AddWithValue("@name", name ?? string.Empty);
                    command.Parameters.AddWithValue("@addr", mailAddr ?? string.Empty);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("MailSetting.Execute", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
