/*
 * Reads and replaces the per-level category lists kept in T_MLEVEL_SETTING, one row per pair of
 * operate level and category. GetLevelSetting groups the rows into one model per level.
 * UpdateLevelSetting rewrites only the levels present in the dictionary it is given. Both methods
 * run their SQL inside the delegate handed to SQLiteDBConnection.ExecTransCommand. Neither catches
 * exceptions, so a database or conversion error reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// レベル設定（操作レベルごとに許可する機能カテゴリ、T_MLEVEL_SETTING）
    /// </summary>
    public class LevelSetting
    {
        /// <summary>
        /// レベル設定を取得する
        /// </summary>
        /// <param name="levelDateDictionary">操作レベル → レベル設定</param>
        /// <returns>0:正常</returns>
        public int GetLevelSetting(out Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            // Rows come sorted by level and then by category, so each list is in ascending order.
            // For example, rows (1,A), (1,B), (2,A) give {1:[A,B], 2:[A]}. A level with no rows
            // gets no key.
            Dictionary<int, LevelSettingModel> levels = new Dictionary<int, LevelSettingModel>();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT OPERATE_LEVEL, CATEGORY FROM T_MLEVEL_SETTING ORDER BY OPERATE_LEVEL, CATEGORY");
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    while (reader.Read())
                    {
                        int level = Convert.ToInt32(reader[0]);
                        LevelSettingModel model;
                        // The first row of a level creates its model, and later rows of that level
                        // only append to it.
                        if (!levels.TryGetValue(level, out model))
                        {
                            model = new LevelSettingModel();
                            levels.Add(level, model);
                        }
                        // A NULL CATEGORY becomes an empty string through Convert.ToString.
                        model.CategoryCollection.Add(Convert.ToString(reader[1]));
                    }
                }
            });
            levelDateDictionary = levels;
            // Always 0 when the method returns. Any failure leaves by an exception instead.
            return 0;
        }

        /// <summary>
        /// 渡された操作レベルのレベル設定を置き換える
        /// </summary>
        /// <param name="levelDateDictionary">操作レベル → レベル設定</param>
        public void UpdateLevelSetting(Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            // Levels missing from the dictionary keep their rows. A level passed with an empty
            // collection ends with no rows, so GetLevelSetting then omits it.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (KeyValuePair<int, LevelSettingModel> level in levelDateDictionary)
                {
                    // The delete runs before the inserts, so the level ends with exactly the
                    // passed categories and not a merge with the old ones.
                    SQLiteCommand delete = new SQLiteCommand("DELETE FROM T_MLEVEL_SETTING WHERE OPERATE_LEVEL = @operateLevel");
                    delete.Parameters.AddWithValue("@operateLevel", level.Key);
                    connection.ExecCommand(delete);
                    foreach (string category in level.Value.CategoryCollection)
                    {
                        // OR IGNORE skips a row that breaks a table constraint, such as a repeated
                        // category under a unique key, instead of aborting the whole update.
                        SQLiteCommand insert = new SQLiteCommand("INSERT OR IGNORE INTO T_MLEVEL_SETTING (OPERATE_LEVEL, CATEGORY) VALUES (@operateLevel, @category)");
                        insert.Parameters.AddWithValue("@operateLevel", level.Key);
                        insert.Parameters.AddWithValue("@category", category);
                        connection.ExecCommand(insert);
                    }
                }
            });
        }
    }
}
