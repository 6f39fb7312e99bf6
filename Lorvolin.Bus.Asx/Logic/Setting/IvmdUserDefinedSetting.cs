/*
 * Stores, reads and deletes the item rows of the IVMD screen modes in T_MIVMD_USER_DEFINED, each
 * row keyed by a mode number (IVMD_USER_DEFINED_ID) and an item ID. Each method runs its
 * statements in a delegate given to SQLiteDBConnection.ExecTransCommand and catches no exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// IVMD画面モード設定
    /// </summary>
    public class IvmdUserDefinedSetting
    {
        /// <summary>
        /// 画面モード設定情報を更新する（渡された画面モードの行を置き換える）
        /// </summary>
        /// <param name="iudModel">画面モード設定値</param>
        public void UpdateIvmdUserDefinedSetting(IvmdUserDefinedModel[] iudModel)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (IvmdUserDefinedModel model in iudModel)
                {
                    // INSERT OR REPLACE overwrites a conflicting row, so rows that the array does
                    // not include stay untouched; removing a mode's rows takes
                    // DeleteIvmdUserDefinedSetting.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MIVMD_USER_DEFINED (IVMD_USER_DEFINED_ID, ID, ITEM_NAME) VALUES (@ivmdUserDefinedId, @id, @itemName)");
                    command.Parameters.AddWithValue("@ivmdUserDefinedId", model.IvmdUserDefinedId);
                    command.Parameters.AddWithValue("@id", model.Id);
                    // A null item name is saved as an empty string and reads back as "".
                    command.Parameters.AddWithValue("@itemName", model.ItemName ?? string.Empty);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 画面モード設定情報を取得する
        /// </summary>
        /// <param name="ivmdUserDefinedList">画面モード設定値</param>
        /// <param name="count">画面モード数</param>
        public void SelectIvmdUserDefinedSetting(out List<IvmdUserDefinedModel> ivmdUserDefinedList, int count)
        {
            List<IvmdUserDefinedModel> list = new List<IvmdUserDefinedModel>();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Only modes numbered below count are returned. With count 3, rows with mode 3 or
                // higher are left out, and the rest come sorted by mode and then item ID.
                SQLiteCommand command = new SQLiteCommand("SELECT IVMD_USER_DEFINED_ID, ID, ITEM_NAME FROM T_MIVMD_USER_DEFINED WHERE IVMD_USER_DEFINED_ID < @count ORDER BY IVMD_USER_DEFINED_ID, ID");
                command.Parameters.AddWithValue("@count", count);
                // The reader is consumed directly and disposed by the using block before the
                // delegate returns.
                using (SQLiteDataReader reader = connection.ExecQuery(command))
                {
                    while (reader.Read())
                    {
                        list.Add(new IvmdUserDefinedModel
                        {
                            IvmdUserDefinedId = Convert.ToInt32(reader["IVMD_USER_DEFINED_ID"]),
                            Id = Convert.ToString(reader["ID"]),
                            ItemName = Convert.ToString(reader["ITEM_NAME"]),
                        });
                    }
                }
            });
            // The list is built before the delegate runs, so no matching rows gives an empty list,
            // not null.
            ivmdUserDefinedList = list;
        }

        /// <summary>
        /// 画面モード deleteNo の設定情報を削除する
        /// </summary>
        /// <param name="deleteNo">画面モード番号（IVMD_USER_DEFINED_ID）</param>
        public void DeleteIvmdUserDefinedSetting(int deleteNo)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Removes every item row of the given mode at once; a number with no rows deletes
                // nothing.
                SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MIVMD_USER_DEFINED WHERE IVMD_USER_DEFINED_ID = @ivmdUserDefinedId");
                command.Parameters.AddWithValue("@ivmdUserDefinedId", deleteNo);
                connection.ExecCommand(command);
            });
        }
    }
}
