/*
 * Reads and writes the two HDD information fields, HDD_GET_INFO and HDD_RETENTION_PERIOD, held in
 * the single T_MSYSTEM_SETTING row whose MANAGEMENT_SEQ is 1. Both methods work inside an
 * ExecTransCommand delegate and let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// HDD情報取得設定（T_MSYSTEM_SETTING の HDD_GET_INFO, HDD_RETENTION_PERIOD）
    /// </summary>
    public class HDDGetInfoSetting
    {
        /// <summary>
        /// HDD情報取得設定を取得する
        /// </summary>
        public void GetHDDGetInfoSetting(out HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            HDDGetInfoSettingModel model = new HDDGetInfoSettingModel();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT HDD_GET_INFO, HDD_RETENTION_PERIOD FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
                DataTable table = connection.ExecLoadTable("T_MSYSTEM_SETTING", command).Tables[0];
                // If the row is missing, the returned model keeps the default values from its
                // constructor instead of raising an error.
                if (table.Rows.Count > 0)
                {
                    model.HDDGetInfo = Convert.ToInt32(table.Rows[0]["HDD_GET_INFO"]);
                    model.HDDRetentionPeriod = Convert.ToInt32(table.Rows[0]["HDD_RETENTION_PERIOD"]);
                }
            });
            // The model is created before the delegate runs, so the out parameter is never null
            // when this returns normally.
            hddGetInfoSettingModel = model;
        }

        /// <summary>
        /// HDD情報取得設定を更新する
        /// </summary>
        public void UpdateHDDGetInfoSetting(HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Only updates the existing row; when no row has MANAGEMENT_SEQ 1, nothing is
                // written and no row is inserted.
                SQLiteCommand command = new SQLiteCommand("UPDATE T_MSYSTEM_SETTING SET HDD_GET_INFO = @info, HDD_RETENTION_PERIOD = @period WHERE MANAGEMENT_SEQ = 1");
                command.Parameters.AddWithValue("@info", hddGetInfoSettingModel.HDDGetInfo);
                command.Parameters.AddWithValue("@period", hddGetInfoSettingModel.HDDRetentionPeriod);
                connection.ExecCommand(command);
            });
        }
    }
}
