/*
 * Saves and loads the threshold-exceeded messages in T_MHDD_THRESHOLD_MESSAGE, each row holding an
 * item ID, its name and two message texts. SetHDDThresholdMessageSetting upserts the given models
 * inside one ExecTransCommand delegate. GetHDDThresholdMessageSetting returns all rows ordered by
 * ID. Neither catches exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 閾値超過におけるメッセージ設定（T_MHDD_THRESHOLD_MESSAGE）
    /// </summary>
    public class HDDThresholdMessageSetting : IDisposable
    {
        /// <summary>
        /// メッセージ設定を保存する（同じIDの行は置き換える）
        /// </summary>
        public void SetHDDThresholdMessageSetting(List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (HDDThresholdMessageSettingModel model in hddThresholdMsgSettingModelList)
                {
                    // INSERT OR REPLACE lets a save overwrite the row that already uses the same
                    // key instead of failing on a duplicate; rows not in the list stay as they
                    // are.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MHDD_THRESHOLD_MESSAGE (ID, ITEM_NAME, THRESHOLD_MESSAGE1, THRESHOLD_MESSAGE2) VALUES (@id, @item, @msg1, @msg2)");
                    command.Parameters.AddWithValue("@id", model.ID);
                    // Null texts are stored as empty strings, so they read back as "" rather than
                    // null.
                    command.Parameters.AddWithValue("@item", model.ItemName ?? string.Empty);
                    command.Parameters.AddWithValue("@msg1", model.ThresholdMessage1 ?? string.Empty);
                    command.Parameters.AddWithValue("@msg2", model.ThresholdMessage2 ?? string.Empty);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// メッセージ設定を取得する
        /// </summary>
        public void GetHDDThresholdMessageSetting(out List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            // The list is assigned to the out parameter after ExecTransCommand returns; an empty
            // table gives an empty list.
            List<HDDThresholdMessageSettingModel> list = new List<HDDThresholdMessageSettingModel>();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT ID, ITEM_NAME, THRESHOLD_MESSAGE1, THRESHOLD_MESSAGE2 FROM T_MHDD_THRESHOLD_MESSAGE ORDER BY ID");
                foreach (DataRow row in connection.ExecLoadTable("T_MHDD_THRESHOLD_MESSAGE", command).Tables[0].Rows)
                {
                    list.Add(new HDDThresholdMessageSettingModel
                    {
                        ID = Convert.ToInt32(row["ID"]),
                        ItemName = Convert.ToString(row["ITEM_NAME"]),
                        ThresholdMessage1 = Convert.ToString(row["THRESHOLD_MESSAGE1"]),
                        ThresholdMessage2 = Convert.ToString(row["THRESHOLD_MESSAGE2"]),
                    });
                }
            });
            hddThresholdMsgSettingModelList = list;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
