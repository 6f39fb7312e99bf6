/*
 * Stores the ordered list of controller customize keys in T_MCONTROLLER_CUSTOMIZE_KEY, one row per
 * entry with its command key and its shift-up and shift-down values. Saving rewrites the whole
 * table and takes each position from the list order. Loading sorts by that position, so a list
 * comes back from a save and load in the same order. Both methods log any exception that reaches
 * them and return -1.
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
    /// コントローラのカスタマイズキー設定（並び順ごと T_MCONTROLLER_CUSTOMIZE_KEY）
    /// </summary>
    public class ControllerCustomizeKeySetting
    {
        /// <summary>
        /// カスタマイズキー設定を並び順に取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetControllerCustomizeKeySetting(out List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            List<ControllerCustomizeKeySettingModel> list = new List<ControllerCustomizeKeySettingModel>();
            // Assigned before the query so the caller always receives a list. On -1 it may already
            // hold the rows read before the failure.
            controllerCustomizeKeySettingModel = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // ORDER BY ORDER_NO returns the entries in the order Set wrote them.
                    foreach (DataRow row in connection.ExecLoadTable("T_MCONTROLLER_CUSTOMIZE_KEY", new SQLiteCommand("SELECT * FROM T_MCONTROLLER_CUSTOMIZE_KEY ORDER BY ORDER_NO")).Tables[0].Rows)
                    {
                        list.Add(new ControllerCustomizeKeySettingModel
                        {
                            CommandKey = Convert.ToString(row["COMMAND_KEY"]),
                            ShiftUpKey = Convert.ToInt32(row["SHIFT_UP_KEY"]),
                            ShiftDownKey = Convert.ToInt32(row["SHIFT_DOWN_KEY"]),
                        });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ControllerCustomizeKeySetting.GetControllerCustomizeKeySetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カスタマイズキー設定を置き換える
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetControllerCustomizeKeySetting(List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // The table is cleared first, so entries missing from the new list disappear.
                    // An empty list leaves the table empty, and a null list throws when Count is
                    // read.
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM T_MCONTROLLER_CUSTOMIZE_KEY"));
                    for (int i = 0; i < controllerCustomizeKeySettingModel.Count; i++)
                    {
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MCONTROLLER_CUSTOMIZE_KEY (ORDER_NO, COMMAND_KEY, SHIFT_UP_KEY, SHIFT_DOWN_KEY) VALUES (@order, @key, @up, @down)");
                        // ORDER_NO is the list index, so stored positions always run 0, 1, 2 and
                        // so on, whatever order numbers existed before. For example, a three-entry
                        // list gets 0, 1 and 2.
                        command.Parameters.AddWithValue("@order", i);
                        command.Parameters.AddWithValue("@key", controllerCustomizeKeySettingModel[i].CommandKey ?? string.Empty);
                        command.Parameters.AddWithValue("@up", controllerCustomizeKeySettingModel[i].ShiftUpKey);
                        command.Parameters.AddWithValue("@down", controllerCustomizeKeySettingModel[i].ShiftDownKey);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ControllerCustomizeKeySetting.SetControllerCustomizeKeySetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
