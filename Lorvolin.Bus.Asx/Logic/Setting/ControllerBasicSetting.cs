/*
 * Reads and writes the single controller connection row of T_MCONTROLLER_BASIC, which is fixed at
 * MANAGEMENT_SEQ 1. Both methods run their SQL inside a SQLiteDBConnection.ExecTransCommand
 * delegate. Any exception that reaches them is logged and turned into -1. Dispose does nothing, so
 * the class can sit in a using block without holding anything open.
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
    /// コントローラ基本設定（T_MCONTROLLER_BASIC の1行）
    /// </summary>
    public class ControllerBasicSetting : IDisposable
    {
        /// <summary>
        /// 保持する資源はありません（using で使われるため）
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// コントローラ基本設定を取得する（未登録なら既定値）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetControllerBasicSetting(out ControllerBasicSettingModel controllerBasicModel)
        {
            ControllerBasicSettingModel model = new ControllerBasicSettingModel();
            // The out model is assigned before the query, so the caller gets a non-null object
            // even on -1. That object is left as constructed, or partly filled if a later column
            // failed to convert.
            controllerBasicModel = model;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    DataRowCollection rows = connection.ExecLoadTable("T_MCONTROLLER_BASIC", new SQLiteCommand("SELECT * FROM T_MCONTROLLER_BASIC WHERE MANAGEMENT_SEQ = 1")).Tables[0].Rows;
                    // With no row yet, the model keeps its constructed defaults and the result is
                    // still 0.
                    if (rows.Count > 0)
                    {
                        // Convert.ToInt32 throws on a NULL CONNECTION_MODE, which ends in -1.
                        // Convert.ToString turns NULL text columns into empty strings.
                        model.ConnectionMode = Convert.ToInt32(rows[0]["CONNECTION_MODE"]);
                        model.IPAddress = Convert.ToString(rows[0]["IP_ADDRESS"]);
                        model.ConnectionKey = Convert.ToString(rows[0]["CONNECTION_KEY"]);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ControllerBasicSetting.GetControllerBasicSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// コントローラ基本設定を保存する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetControllerBasicSetting(ControllerBasicSettingModel controllerBasicModel)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // INSERT OR REPLACE with MANAGEMENT_SEQ fixed at 1 writes the same row that
                    // Get reads. It replaces the existing row where the two conflict on a unique
                    // key.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MCONTROLLER_BASIC (MANAGEMENT_SEQ, CONNECTION_MODE, IP_ADDRESS, CONNECTION_KEY) VALUES (1, @mode, @ip, @key)");
                    command.Parameters.AddWithValue("@mode", controllerBasicModel.ConnectionMode);
                    // Null strings are saved as empty strings, so they read back as empty rather
                    // than null.
                    command.Parameters.AddWithValue("@ip", controllerBasicModel.IPAddress ?? string.Empty);
                    command.Parameters.AddWithValue("@key", controllerBasicModel.ConnectionKey ?? string.Empty);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ControllerBasicSetting.SetControllerBasicSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
