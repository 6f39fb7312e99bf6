/*
 * Reads and edits categories in T_MCATEGORY, each a name plus an RGB display colour keyed by
 * CATEGORY_ID. Reading fills two SortedLists that share the same keys, and the single-list
 * overload calls it and discards the colours. Add, update and delete all go through Execute, which
 * binds the same five parameters every time and turns any exception into -1 after logging it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// カテゴリ設定（T_MCATEGORY：カテゴリ名と表示色）
    /// </summary>
    public class CategorySetting
    {
        /// <summary>
        /// カテゴリ名一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetCategorySetting(out SortedList<int, string> CategoryList)
        {
            SortedList<int, int[]> colors;
            return this.GetCategorySetting(out CategoryList, out colors);
        }

        /// <summary>
        /// カテゴリ名と表示色（R, G, B）の一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetCategorySetting(out SortedList<int, string> CategoryList, out SortedList<int, int[]> ColorList)
        {
            SortedList<int, string> names = new SortedList<int, string>();
            SortedList<int, int[]> colors = new SortedList<int, int[]>();
            // The out lists are assigned before the query, so on failure the caller still gets
            // them, possibly holding rows read before the error.
            CategoryList = names;
            ColorList = colors;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT CATEGORY_ID, CATEGORY_NAME, COLOR_R, COLOR_G, COLOR_B FROM T_MCATEGORY");
                    foreach (DataRow row in connection.ExecLoadTable("T_MCATEGORY", command).Tables[0].Rows)
                    {
                        // The query has no ORDER BY, so the order comes from SortedList keyed by
                        // CATEGORY_ID. Example: row (3, "Door", 255, 0, 0) gives names[3] = "Door"
                        // and colors[3] = {255, 0, 0}. A repeated ID makes Add throw, and the
                        // method returns -1.
                        int id = Convert.ToInt32(row["CATEGORY_ID"]);
                        names.Add(id, Convert.ToString(row["CATEGORY_NAME"]));
                        colors.Add(id, new int[] { Convert.ToInt32(row["COLOR_R"]), Convert.ToInt32(row["COLOR_G"]), Convert.ToInt32(row["COLOR_B"]) });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("CategorySetting.GetCategorySetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カテゴリを追加する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddCategoryLinkage(string categoryName, int r, int g, int b)
        {
            // The insert sets no CATEGORY_ID, so the table definition supplies it; the 0 only
            // fills the @id parameter, which this statement does not use.
            return this.Execute("INSERT INTO T_MCATEGORY (CATEGORY_NAME, COLOR_R, COLOR_G, COLOR_B) VALUES (@name, @r, @g, @b)", 0, categoryName, r, g, b);
        }

        /// <summary>
        /// カテゴリを更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateCategoryLinkage(int categoryID, string categoryName, int r, int g, int b)
        {
            return this.Execute("UPDATE T_MCATEGORY SET CATEGORY_NAME = @name, COLOR_R = @r, COLOR_G = @g, COLOR_B = @b WHERE CATEGORY_ID = @id", categoryID, categoryName, r, g, b);
        }

        /// <summary>
        /// カテゴリを削除する
        /// </summary>
        public void DeleteCategorySetting(Collection<int> idList)
        {
            foreach (int id in idList)
            {
                // Each ID gets its own Execute call and the return code is discarded, so a failing
                // ID is only logged and the loop goes on. The name and colour arguments are unused
                // by the DELETE.
                this.Execute("DELETE FROM T_MCATEGORY WHERE CATEGORY_ID = @id", id, null, 0, 0, 0);
            }
        }

        private int Execute(string sql, int id, string name, int r, int g, int b)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    command.Parameters.AddWithValue("@id", id);
                    // A null name is stored as an empty string.
                    command.Parameters.AddWithValue("@name", name ?? string.Empty);
                    command.Parameters.AddWithValue("@r", r);
                    command.Parameters.AddWithValue("@g", g);
                    command.Parameters.AddWithValue("@b", b);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("CategorySetting.Execute", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
