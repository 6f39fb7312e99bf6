/*
 * Reads and writes the monitor maximum columns of the T_MSYSTEM_SETTING row with MANAGEMENT_SEQ =
 * 1. UpdateMonitorUseFlg sets MONITOR_USE_FLG from the stored LIVE_MONITOR_MAX.
 * LiveMonitorMaxCompensation clamps the three per-live limits to that stored value. Because both
 * work on stored values, they reflect new maximums only when called after UpdateMaxMonitorSetting.
 * No method catches exceptions, so failures reach the caller.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// モニタ最大数設定（T_MSYSTEM_SETTING の OPE_MONITOR_MAX, LIVE_MONITOR_MAX, LIVE_MONITOR1～3_MAX）
    /// </summary>
    public class MaxMonitorSetting
    {
        /// <summary>
        /// モニタ最大数を取得する
        /// </summary>
        public void GetMaxMonitorSetting(out MaxMonitorSettingModel maxMonitorSettingModel)
        {
            // With no matching row, the caller gets a model whose five maximums are all 0.
            MaxMonitorSettingModel model = new MaxMonitorSettingModel();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT OPE_MONITOR_MAX, LIVE_MONITOR_MAX, LIVE_MONITOR1_MAX, LIVE_MONITOR2_MAX, LIVE_MONITOR3_MAX FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
                DataTable table = connection.ExecLoadTable("T_MSYSTEM_SETTING", command).Tables[0];
                if (table.Rows.Count > 0)
                {
                    DataRow row = table.Rows[0];
                    model.OpeMonitorMax = Convert.ToInt32(row["OPE_MONITOR_MAX"]);
                    model.LiveMonitorMax = Convert.ToInt32(row["LIVE_MONITOR_MAX"]);
                    model.Live1MonitorMax = Convert.ToInt32(row["LIVE_MONITOR1_MAX"]);
                    model.Live2MonitorMax = Convert.ToInt32(row["LIVE_MONITOR2_MAX"]);
                    model.Live3MonitorMax = Convert.ToInt32(row["LIVE_MONITOR3_MAX"]);
                }
            });
            maxMonitorSettingModel = model;
        }

        /// <summary>
        /// モニタ最大数を更新する
        /// </summary>
        public void UpdateMaxMonitorSetting(MaxMonitorSettingModel maxMonitorSettingModel)
        {
            // A plain UPDATE writes nothing and raises no error when the row is absent.
            // MONITOR_USE_FLG and the clamping are not recomputed here.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand(
                    "UPDATE T_MSYSTEM_SETTING SET OPE_MONITOR_MAX = @ope, LIVE_MONITOR_MAX = @live, LIVE_MONITOR1_MAX = @live1, LIVE_MONITOR2_MAX = @live2, LIVE_MONITOR3_MAX = @live3 WHERE MANAGEMENT_SEQ = 1");
                command.Parameters.AddWithValue("@ope", maxMonitorSettingModel.OpeMonitorMax);
                command.Parameters.AddWithValue("@live", maxMonitorSettingModel.LiveMonitorMax);
                command.Parameters.AddWithValue("@live1", maxMonitorSettingModel.Live1MonitorMax);
                command.Parameters.AddWithValue("@live2", maxMonitorSettingModel.Live2MonitorMax);
                command.Parameters.AddWithValue("@live3", maxMonitorSettingModel.Live3MonitorMax);
                connection.ExecCommand(command);
            });
        }

        /// <summary>
        /// モニタ使用フラグを更新する（ライブモニタ最大数が1以上なら使用）
        /// </summary>
        public void UpdateMonitorUseFlg()
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // For example, LIVE_MONITOR_MAX 3 gives flag 1, while 0 or a negative value gives
                // 0.
                connection.ExecCommand(new SQLiteCommand("UPDATE T_MSYSTEM_SETTING SET MONITOR_USE_FLG = CASE WHEN LIVE_MONITOR_MAX > 0 THEN 1 ELSE 0 END WHERE MANAGEMENT_SEQ = 1"));
            });
        }

        /// <summary>
        /// ライブモニタ1～3の最大数がライブモニタ最大数を超えていれば最大数に合わせる
        /// </summary>
        public void LiveMonitorMaxCompensation()
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Scalar MIN can only lower a limit, never raise it. For example, with
                // LIVE_MONITOR_MAX 4, a LIVE_MONITOR2_MAX of 6 becomes 4 and a value of 2 stays 2.
                connection.ExecCommand(new SQLiteCommand(
                    "UPDATE T_MSYSTEM_SETTING SET LIVE_MONITOR1_MAX = MIN(LIVE_MONITOR1_MAX, LIVE_MONITOR_MAX), LIVE_MONITOR2_MAX = MIN(LIVE_MONITOR2_MAX, LIVE_MONITOR_MAX), " +
                    "LIVE_MONITOR3_MAX = MIN(LIVE_MONITOR3_MAX, LIVE_MONITOR_MAX) WHERE MANAGEMENT_SEQ = 1"));
            });
        }
    }
}
