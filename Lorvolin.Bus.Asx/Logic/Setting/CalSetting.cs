/*
 * Maps rows of T_MCAL_SERVER to and from CalServerSettingModel objects. GetCalSetting loads every
 * row ordered by CAL_SERVER_ID, SetCalSetting writes each model with INSERT OR REPLACE, and
 * DeleteCalSetting removes rows by CAL_SERVER_ID alone. All three run their SQL in a delegate
 * passed to SQLiteDBConnection.ExecTransCommand. The two methods that return a value log failures
 * and return -1; DeleteCalSetting has no catch, so its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 同時アクセスライセンスサーバ設定（T_MCAL_SERVER）
    /// </summary>
    public class CalSetting
    {
        /// <summary>
        /// サーバ一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetCalSetting(out List<CalServerSettingModel> calList)
        {
            List<CalServerSettingModel> list = new List<CalServerSettingModel>();
            // The out list is assigned before the query, so the caller gets a list even on
            // failure: either empty or holding the rows read before the exception.
            calList = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (DataRow row in connection.ExecLoadTable("T_MCAL_SERVER", new SQLiteCommand("SELECT * FROM T_MCAL_SERVER ORDER BY CAL_SERVER_ID")).Tables[0].Rows)
                    {
                        // IS_PROXY maps any nonzero value to true. A NULL in CAL_SERVER_ID,
                        // PORT_NO or IS_PROXY makes Convert.ToInt32 throw and ends the read with
                        // -1, while NULL text columns become empty strings.
                        list.Add(new CalServerSettingModel
                        {
                            CalServerID = Convert.ToInt32(row["CAL_SERVER_ID"]),
                            CalServerName = Convert.ToString(row["CAL_SERVER_NAME"]),
                            IpAddress = Convert.ToString(row["IP_ADDRESS"]),
                            PortNo = Convert.ToInt32(row["PORT_NO"]),
                            IsProxy = Convert.ToInt32(row["IS_PROXY"]) != 0,
                            UserName = Convert.ToString(row["USER_NAME"]),
                            Password = Convert.ToString(row["PASSWORD"]),
                            DispCatalogName = Convert.ToString(row["DISP_CATALOG_NAME"]),
                            MacAddress = Convert.ToString(row["MAC_ADDRESS"]),
                            VersionNo = Convert.ToString(row["VERSION_NO"]),
                        });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("CalSetting.GetCalSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// サーバを登録・更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetCalSetting(List<CalServerSettingModel> calList)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (CalServerSettingModel cal in calList)
                    {
                        // When CAL_SERVER_ID is a unique key, a model whose ID already exists
                        // replaces that server's row instead of failing.
                        SQLiteCommand command = new SQLiteCommand(
                            "INSERT OR REPLACE INTO T_MCAL_SERVER (CAL_SERVER_ID, CAL_SERVER_NAME, IP_ADDRESS, PORT_NO, IS_PROXY, USER_NAME, PASSWORD, DISP_CATALOG_NAME, MAC_ADDRESS, VERSION_NO) " +
                            "VALUES (@id, @name, @ip, @port, @proxy, @user, @password, @dispCatalog, @mac, @version)");
                        command.Parameters.AddWithValue("@id", cal.CalServerID);
                        // Null strings are stored as empty strings, so reading them back through
                        // GetCalSetting gives "" rather than null.
                        command.Parameters.AddWithValue("@name", cal.CalServerName ?? string.Empty);
                        command.Parameters.AddWithValue("@ip", cal.IpAddress ?? string.Empty);
                        command.Parameters.AddWithValue("@port", cal.PortNo);
                        // IsProxy is stored as 1 or 0, which matches the nonzero test in
                        // GetCalSetting.
                        command.Parameters.AddWithValue("@proxy", cal.IsProxy ? 1 : 0);
                        command.Parameters.AddWithValue("@user", cal.UserName ?? string.Empty);
                        command.Parameters.AddWithValue("@password", cal.Password ?? string.Empty);
                        command.Parameters.AddWithValue("@dispCatalog", cal.DispCatalogName ?? string.Empty);
                        command.Parameters.AddWithValue("@mac", cal.MacAddress ?? string.Empty);
                        command.Parameters.AddWithValue("@version", cal.VersionNo ?? string.Empty);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("CalSetting.SetCalSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// サーバを削除する
        /// </summary>
        public void DeleteCalSetting(List<CalServerSettingModel> calList)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (CalServerSettingModel cal in calList)
                {
                    // Only CalServerID is used and the model's other fields are ignored; an ID
                    // with no row deletes nothing and raises no error.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MCAL_SERVER WHERE CAL_SERVER_ID = @id");
                    command.Parameters.AddWithValue("@id", cal.CalServerID);
                    connection.ExecCommand(command);
                }
            });
        }
    }
}
