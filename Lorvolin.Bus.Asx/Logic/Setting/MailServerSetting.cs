/*
 * Loads and saves the single mail server configuration row, the one with MANAGEMENT_SEQ = 1 in
 * T_MMAIL_SERVER_SETTING. GetMailServerSetting copies its columns into a MailServerSettingModel.
 * UpdateMailServerSetting writes every field back in one upsert that always uses key 1, so the
 * next read finds the same row. Both methods log any exception through APLog and return -1 instead
 * of throwing.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// メールサーバ設定（T_MMAIL_SERVER_SETTING、1行）
    /// </summary>
    public class MailServerSetting
    {
        /// <summary>
        /// メールサーバ設定を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetMailServerSetting(out MailServerSettingModel info)
        {
            // info is assigned before the query, so the caller always gets a model object. After a
            // failure it may hold only the fields set before the exception.
            MailServerSettingModel model = new MailServerSettingModel();
            info = model;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MMAIL_SERVER_SETTING WHERE MANAGEMENT_SEQ = 1");
                    DataTable table = connection.ExecLoadTable("T_MMAIL_SERVER_SETTING", command).Tables[0];
                    if (table.Rows.Count == 0)
                    {
                        // This return leaves only the delegate. With no stored row the method
                        // still returns 0, and every property keeps the model's default value.
                        return;
                    }
                    DataRow row = table.Rows[0];
                    model.MailServerIpAddress = Convert.ToString(row["MAIL_SERVER_IP_ADDRESS"]);
                    // A NULL in an integer column makes Convert.ToInt32 throw
                    // InvalidCastException. The catch below then turns that into -1.
                    model.MailServerPort = Convert.ToInt32(row["MAIL_SERVER_PORT"]);
                    model.SendMailAddress = Convert.ToString(row["SEND_MAIL_ADDRESS"]);
                    model.SendMailName = Convert.ToString(row["SEND_MAIL_NAME"]);
                    model.ServerAuthentication = Convert.ToInt32(row["SERVER_AUTHENTICATION"]);
                    model.LoginName = Convert.ToString(row["LOGIN_NAME"]);
                    model.LoginPass = Convert.ToString(row["LOGIN_PASS"]);
                    model.Starttls = Convert.ToInt32(row["STARTTLS"]);
                    model.TransmissionMethod = Convert.ToInt32(row["TRANSMISSION_METHOD"]);
                    model.AttachedImage = Convert.ToInt32(row["ATTACHED_IMAGE"]);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("MailServerSetting.GetMailServerSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// メールサーバ設定を更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateMailServerSetting(MailServerSettingModel info)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // MANAGEMENT_SEQ is written as the literal 1 to match the WHERE clause of the
                    // read. OR REPLACE overwrites a conflicting row instead of failing.
                    SQLiteCommand command = new SQLiteCommand(
                        "INSERT OR REPLACE INTO T_MMAIL_SERVER_SETTING (MANAGEMENT_SEQ, MAIL_SERVER_IP_ADDRESS, MAIL_SERVER_PORT, SEND_MAIL_ADDRESS, SEND_MAIL_NAME, " +
                        "SERVER_AUTHENTICATION, LOGIN_NAME, LOGIN_PASS, STARTTLS, TRANSMISSION_METHOD, ATTACHED_IMAGE) " +
                        "VALUES (1, @ip, @port, @addr, @name, @auth, @login, @pass, @tls, @method, @image)");
                    // Null strings are stored as empty strings, so a later read returns "" where
                    // null was passed.
                    command.Parameters.AddWithValue("@ip", info.MailServerIpAddress ?? string.Empty);
                    command.Parameters.AddWithValue("@port", info.MailServerPort);
                    command.Parameters.AddWithValue("@addr", info.SendMailAddress ?? string.Empty);
                    command.Parameters.AddWithValue("@name", info.SendMailName ?? string.Empty);
                    command.Parameters.AddWithValue("@auth", info.ServerAuthentication);
                    command.Parameters.AddWithValue("@login", info.LoginName ?? string.Empty);
                    command.Parameters.AddWithValue("@pass", info.LoginPass ?? string.Empty);
                    command.Parameters.AddWithValue("@tls", info.Starttls);
                    command.Parameters.AddWithValue("@method", info.TransmissionMethod);
                    command.Parameters.AddWithValue("@image", info.AttachedImage);
                    connection.ExecCommand(command);
                });
                // Success means only that ExecTransCommand returned without throwing.
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("MailServerSetting.UpdateMailServerSetting", APLog.LogLevel.ERROR, ex.ToString());
                // The exception text is logged and -1 is returned, so callers must check the code.
                return -1;
            }
        }
    }
}
