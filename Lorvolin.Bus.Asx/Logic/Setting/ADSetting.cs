/*
 * Reads and writes the directory-service connection record in the T_MAD_CONNECT table of the
 * SQLite database, mapping it to and from ADConnectModel. Both accessors run their SQL inside a
 * delegate handed to SQLiteDBConnection.ExecTransCommand. Each catches any exception, logs it
 * through APLog and returns -1; otherwise it returns 0. CheckActiveDirectoryEnable is built on
 * GetADSetting, so its answer depends on that same read.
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
    /// ディレクトリサービス接続設定（T_MAD_CONNECT、1行）
    /// </summary>
    public class ADSetting
    {
        /// <summary>
        /// 接続設定を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetADSetting(out ADConnectModel adConnect)
        {
            ADConnectModel model = new ADConnectModel();
            // The out parameter is assigned before the try, so it is set even on failure. The
            // delegate fills this same instance through the closure, so a read that throws partway
            // keeps the fields already copied and leaves the rest at their defaults.
            adConnect = model;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // When several rows exist, the one with the lowest ACTIVE_DIRECTORY_ID is
                    // taken.
                    DataTable table = connection.ExecLoadTable("T_MAD_CONNECT", new SQLiteCommand("SELECT * FROM T_MAD_CONNECT ORDER BY ACTIVE_DIRECTORY_ID LIMIT 1")).Tables[0];
                    // An empty table is not an error: the method still returns 0 with the unfilled
                    // model.
                    if (table.Rows.Count == 0)
                    {
                        return;
                    }
                    DataRow row = table.Rows[0];
                    model.ActiveDirectoryID = Convert.ToInt32(row["ACTIVE_DIRECTORY_ID"]);
                    // Any nonzero flag counts as enabled, which matches SetADSetting, since it
                    // stores 1 or 0.
                    model.DirectroryServiceFlag = Convert.ToInt32(row["DIRECTORY_SERVICE_FLG"]) != 0;
                    // Convert.ToString turns a NULL column into an empty string. The
                    // Convert.ToInt32 calls throw on NULL instead, which sends the method to the
                    // catch block.
                    model.IPAddress = Convert.ToString(row["IP_ADDRESS"]);
                    model.Port = Convert.ToInt32(row["PORT"]);
                    model.BaseDN = Convert.ToString(row["BASE_DN"]);
                    model.LogonUser = Convert.ToString(row["LOGON_USER"]);
                    model.LogonPassword = Convert.ToString(row["LOGON_PASSWORD"]);
                    model.Schema = Convert.ToInt32(row["SCHEMA_TYPE"]);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ADSetting.GetADSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 接続設定を保存する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetADSetting(ADConnectModel adConnect)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // INSERT OR REPLACE overwrites an existing row only on a unique-constraint
                    // conflict. Otherwise a further row is added, and GetADSetting keeps reading
                    // the row with the lowest ID.
                    SQLiteCommand command = new SQLiteCommand(
                        "INSERT OR REPLACE INTO T_MAD_CONNECT (ACTIVE_DIRECTORY_ID, DIRECTORY_SERVICE_FLG, IP_ADDRESS, PORT, BASE_DN, LOGON_USER, LOGON_PASSWORD, SCHEMA_TYPE) " +
                        "VALUES (@id, @flg, @ip, @port, @baseDn, @user, @password, @schema)");
                    command.Parameters.AddWithValue("@id", adConnect.ActiveDirectoryID);
                    command.Parameters.AddWithValue("@flg", adConnect.DirectroryServiceFlag ? 1 : 0);
                    // Null strings are stored as empty strings, so reading them back gives an
                    // empty string rather than null.
                    command.Parameters.AddWithValue("@ip", adConnect.IPAddress ?? string.Empty);
                    command.Parameters.AddWithValue("@port", adConnect.Port);
                    command.Parameters.AddWithValue("@baseDn", adConnect.BaseDN ?? string.Empty);
                    command.Parameters.AddWithValue("@user", adConnect.LogonUser ?? string.Empty);
                    command.Parameters.AddWithValue("@password", adConnect.LogonPassword ?? string.Empty);
                    command.Parameters.AddWithValue("@schema", adConnect.Schema);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ADSetting.SetADSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// ディレクトリサービス連携が有効か
        /// </summary>
        public bool CheckActiveDirectoryEnable()
        {
            ADConnectModel model;
            // The && short-circuits, so a failed read (-1) gives false without looking at the
            // flag. An empty table gives whatever the model's flag holds by default.
            return this.GetADSetting(out model) == 0 && model.DirectroryServiceFlag;
        }
    }
}
