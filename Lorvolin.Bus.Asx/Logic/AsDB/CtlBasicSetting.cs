using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// コントローラー基本設定（T_MCONTROLLER_BASIC_SETTING）の取得・更新
    /// </summary>
    public class CtlBasicSetting : IDisposable
    {
        /// <summary>
        /// コントローラー基本設定を取得する
        /// </summary>
        /// <returns>0:正常</returns>
        public int GetControllerBasicSetting(out ControllerBasicSettingModel basicSetting)
        {
            ControllerBasicSettingModel model = new ControllerBasicSettingModel();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT CONNECTION_KEY, CONNECTION_MODE, IP_ADDRESS FROM T_MCONTROLLER_BASIC_SETTING WHERE MANAGEMENT_SEQ = 1");
                DataTable table = connection.ExecLoadTable("T_MCONTROLLER_BASIC_SETTING", command).Tables[0];
                if (table.Rows.Count > 0)
                {
                    model.ConnectionKey = Convert.ToString(table.Rows[0]["CONNECTION_KEY"]);
                    model.ConnectionMode = Convert.ToInt32(table.Rows[0]["CONNECTION_MODE"]);
                    model.IPAddress = Convert.ToString(table.Rows[0]["IP_ADDRESS"]);
                }
            });
            basicSetting = model;
            return RetValue.OK;
        }

        /// <summary>
        /// コントローラー基本設定を更新する
        /// </summary>
        /// <returns>0:正常</returns>
        public int SetControllerBasicSetting(ControllerBasicSettingModel basicSetting)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("UPDATE T_MCONTROLLER_BASIC_SETTING SET CONNECTION_KEY = @connectionKey, CONNECTION_MODE = @connectionMode, IP_ADDRESS = @ipAddress WHERE MANAGEMENT_SEQ = 1");
                command.Parameters.AddWithValue("@connectionKey", basicSetting.ConnectionKey ?? string.Empty);
                command.Parameters.AddWithValue("@connectionMode", basicSetting.ConnectionMode);
                command.Parameters.AddWithValue("@ipAddress", basicSetting.IPAddress ?? string.Empty);
                connection.ExecCommand(command);
            });
            return RetValue.OK;
        }

        /// <summary>
        /// 保持する資源はありません
        /// </summary>
        public void Dispose()
        {
        }
    }
}
