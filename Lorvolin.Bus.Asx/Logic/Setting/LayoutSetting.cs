/*
 * Reads and rewrites the layout table T_MLAYOUT_SETTING, which pairs each LAYOUT_SEQ with a screen
 * count. GetLayoutSetting returns all rows sorted by LAYOUT_SEQ, and UpdateLayoutSetting replaces
 * the whole table inside one ExecTransCommand delegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// レイアウト設定（T_MLAYOUT_SETTING：LAYOUT_SEQ, SCREEN_COUNT）
    /// </summary>
    public class LayoutSetting
    {
        /// <summary>
        /// レイアウト設定を取得する
        /// </summary>
        public void GetLayoutSetting(out List<LayoutSettingModel> layoutSettingModel)
        {
            // The list is set on the out parameter only after ExecTransCommand returns; exceptions
            // are not caught and reach the caller.
            List<LayoutSettingModel> list = new List<LayoutSettingModel>();
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT LAYOUT_SEQ, SCREEN_COUNT FROM T_MLAYOUT_SETTING ORDER BY LAYOUT_SEQ");
                foreach (DataRow row in connection.ExecLoadTable("T_MLAYOUT_SETTING", command).Tables[0].Rows)
                {
                    list.Add(new LayoutSettingModel
                    {
                        LayoutSeq = Convert.ToInt32(row["LAYOUT_SEQ"]),
                        ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]),
                    });
                }
            });
            layoutSettingModel = list;
        }

        /// <summary>
        /// レイアウト設定を更新する（全行を置き換える）
        /// </summary>
        public void UpdateLayoutSetting(List<LayoutSettingModel> layoutSettingModel)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Every row is deleted before the inserts, so the table ends up holding exactly
                // the passed list, and an empty list leaves it empty.
                connection.ExecCommand(new SQLiteCommand("DELETE FROM T_MLAYOUT_SETTING"));
                foreach (LayoutSettingModel model in layoutSettingModel)
                {
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MLAYOUT_SETTING (LAYOUT_SEQ, SCREEN_COUNT) VALUES (@seq, @count)");
                    command.Parameters.AddWithValue("@seq", model.LayoutSeq);
                    command.Parameters.AddWithValue("@count", model.ScreenCount);
                    connection.ExecCommand(command);
                }
            });
        }
    }
}
