/*
 * Lists the registered equipment access levels from T_MEQUIP_ACC_LEVEL as the keys of a sorted
 * list. Each key is paired with a new, empty AccessLevelInfo.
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
    /// 機器アクセスレベル設定（T_MEQUIP_ACC_LEVEL：レベルごとの機器ログオンアカウント）
    /// </summary>
    public class EquipmentAccessUserSetting
    {
        /// <summary>
        /// 登録されている機器アクセスレベルの一覧を取得する
        /// </summary>
        public void GetEquipmentAccessLevelInfoList(out SortedList<int, AccessLevelInfo> accessLevels)
        {
            SortedList<int, AccessLevelInfo> list = new SortedList<int, AccessLevelInfo>();
            // This method has no try/catch, so database errors are not caught here. Neither is a
            // duplicate ACCESS_LEVEL, which makes SortedList.Add throw. accessLevels is assigned
            // only once the query has finished.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT ACCESS_LEVEL FROM T_MEQUIP_ACC_LEVEL ORDER BY ACCESS_LEVEL");
                foreach (DataRow row in connection.ExecLoadTable("T_MEQUIP_ACC_LEVEL", command).Tables[0].Rows)
                {
                    list.Add(Convert.ToInt32(row["ACCESS_LEVEL"]), new AccessLevelInfo());
                }
            });
            accessLevels = list;
        }
    }
}
