/*
 * Stores, reads and prunes per-drive-model threshold and warning settings in
 * T_MHDD_ADVANCED_SETTING, one row per model name and item ID. SetHDDAdvancedSetting upserts rows,
 * and GetHDDAdvancedSetting reads them back grouped by model name.
 * DeleteNotInXmlHDDAvdancedSetting first reads the stored rows through GetHDDAdvancedSetting, then
 * deletes each stored model/ID pair that the caller's dictionary does not list. Every database
 * step runs inside a delegate passed to SQLiteDBConnection.ExecTransCommand, and no method catches
 * exceptions, so failures reach the caller.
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
    /// 閾値超過における動作の設定（T_MHDD_ADVANCED_SETTING：HDD型名と項目IDごと）
    /// </summary>
    public class HDDAdvancedSetting : IDisposable
    {
        /// <summary>
        /// 動作の設定を保存する（同じ型名・IDの行は置き換える）
        /// </summary>
        public void SetHDDAdvancedSetting(List<HDDAdvancedSettingModel> hddAdvancedSettingModelList)
        {
            // All rows of the list are written inside one ExecTransCommand delegate; an empty list
            // issues no statement.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (HDDAdvancedSettingModel model in hddAdvancedSettingModelList)
                {
                    // INSERT OR REPLACE overwrites a row that collides on a unique key instead of
                    // failing, so saving the same model and ID twice leaves the latest values.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MHDD_ADVANCED_SETTING (MODEL_NAME, ID, ITEM_NAME, THRESHOLD1, THRESHOLD2, WARNING1, WARNING2) VALUES (@model, @id, @item, @th1, @th2, @w1, @w2)");
                    // Null names are stored as empty strings, so a null ModelName read back
                    // through GetHDDAdvancedSetting comes back as "" and is grouped under that
                    // key.
                    command.Parameters.AddWithValue("@model", model.ModelName ?? string.Empty);
                    command.Parameters.AddWithValue("@id", model.ID);
                    command.Parameters.AddWithValue("@item", model.ItemName ?? string.Empty);
                    command.Parameters.AddWithValue("@th1", model.Threshold1);
                    command.Parameters.AddWithValue("@th2", model.Threshold2);
                    // The warning flags are stored as 1 or 0; GetHDDAdvancedSetting turns any
                    // non-zero value back into true.
                    command.Parameters.AddWithValue("@w1", model.Warning1 ? 1 : 0);
                    command.Parameters.AddWithValue("@w2", model.Warning2 ? 1 : 0);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 動作の設定を HDD型名ごとに取得する
        /// </summary>
        public void GetHDDAdvancedSetting(out Dictionary<string, List<HDDAdvancedSettingModel>> hddAdvancedSettingModelList)
        {
            // The dictionary is filled inside the delegate and handed to the out parameter only
            // after ExecTransCommand returns, so an empty table yields an empty dictionary, not
            // null.
            Dictionary<string, List<HDDAdvancedSettingModel>> dic = new Dictionary<string, List<HDDAdvancedSettingModel>>();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Ordering by MODEL_NAME then ID puts each model's list in ascending ID order.
                SQLiteCommand command = new SQLiteCommand("SELECT MODEL_NAME, ID, ITEM_NAME, THRESHOLD1, THRESHOLD2, WARNING1, WARNING2 FROM T_MHDD_ADVANCED_SETTING ORDER BY MODEL_NAME, ID");
                foreach (DataRow row in connection.ExecLoadTable("T_MHDD_ADVANCED_SETTING", command).Tables[0].Rows)
                {
                    HDDAdvancedSettingModel model = new HDDAdvancedSettingModel
                    {
                        ModelName = Convert.ToString(row["MODEL_NAME"]),
                        ID = Convert.ToInt32(row["ID"]),
                        ItemName = Convert.ToString(row["ITEM_NAME"]),
                        Threshold1 = Convert.ToInt32(row["THRESHOLD1"]),
                        Threshold2 = Convert.ToInt32(row["THRESHOLD2"]),
                        Warning1 = Convert.ToInt32(row["WARNING1"]) != 0,
                        Warning2 = Convert.ToInt32(row["WARNING2"]) != 0,
                    };
                    // Groups rows by model name: rows (A,1), (A,2) and (B,1) produce key A with
                    // two entries and key B with one.
                    if (!dic.ContainsKey(model.ModelName))
                    {
                        dic[model.ModelName] = new List<HDDAdvancedSettingModel>();
                    }
                    dic[model.ModelName].Add(model);
                }
            });
            hddAdvancedSettingModelList = dic;
        }

        /// <summary>
        /// 保存先（XML）にない型名・IDの設定を削除する
        /// </summary>
        /// <param name="xmlHDDModelHasIDListDic">型名ごとの残す項目ID</param>
        public void DeleteNotInXmlHDDAvdancedSetting(Dictionary<string, List<int>> xmlHDDModelHasIDListDic)
        {
            // Existing rows are loaded in a separate ExecTransCommand call before the delete pass
            // starts.
            Dictionary<string, List<HDDAdvancedSettingModel>> stored;
            this.GetHDDAdvancedSetting(out stored);
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (KeyValuePair<string, List<HDDAdvancedSettingModel>> pair in stored)
                {
                    List<int> keep;
                    // TryGetValue leaves keep null when the model is absent from the dictionary,
                    // and then every stored ID of that model is deleted. Example: stored A:[1,2]
                    // and B:[3] with keep A:[1] removes A/2 and B/3.
                    xmlHDDModelHasIDListDic.TryGetValue(pair.Key, out keep);
                    foreach (HDDAdvancedSettingModel model in pair.Value)
                    {
                        if (keep != null && keep.Contains(model.ID))
                        {
                            continue;
                        }
                        SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MHDD_ADVANCED_SETTING WHERE MODEL_NAME = @model AND ID = @id");
                        command.Parameters.AddWithValue("@model", pair.Key);
                        command.Parameters.AddWithValue("@id", model.ID);
                        connection.ExecCommand(command);
                    }
                }
            });
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
