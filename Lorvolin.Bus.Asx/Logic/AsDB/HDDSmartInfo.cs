/*
 * Inserts, searches and purges HDD SMART rows in T_THDD_SMART_INFO through the connection named
 * CONNECTION_NAME, which HDDRecordingInfo shares. Each fixed SMART attribute in SMART_IDS maps by
 * name to column ID{n}, parameter @id{n} and property ID{n} of HDDSmartInfoDataModel. The mapping
 * is resolved by reflection, so the array drives both the insert and the read. SearchCondition
 * builds the equipment, HDD-slot and date filter, adding its values as parameters, for both this
 * class and HDDRecordingInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// HDD SMART情報(T_THDD_SMART_INFO)の登録・検索・削除。HDD情報DB(ashddInfo.db)に入る。
    /// </summary>
    public class HDDSmartInfo : IDisposable
    {
        /// <summary>HDD情報DBの接続名</summary>
        internal const string CONNECTION_NAME = "HDDSMARTInfoService";

        /// <summary>専用カラムを持つSMART属性ID（カラム名 ID{n}）</summary>
        private static readonly int[] SMART_IDS = { 1, 3, 4, 5, 7, 9, 10, 11, 12, 13, 184, 187, 188, 192, 193, 194, 195, 196, 197, 198, 199, 200, 202, 220 };

        /// <summary>
        /// HDD SMART情報を登録する
        /// </summary>
        /// <param name="hddSmartInfoDataList">登録するHDD SMART情報</param>
        /// <returns>0:正常 -1:異常</returns>
        public int SetHDDSmartInfoDataList(List<HDDSmartInfoDataModel> hddSmartInfoDataList)
        {
            // A null or empty list is treated as success without touching the database.
            if (hddSmartInfoDataList == null || hddSmartInfoDataList.Count == 0)
            {
                return 0;
            }
            try
            {
                // The column and parameter lists are built once, before the loop, giving 7 fixed
                // columns plus 24 ID columns, for 31 values per row.
                StringBuilder columns = new StringBuilder("EQUIPMENT_ID, GET_INFO_RESULT, GET_INFO_TIME, ITEM_NAME, MODEL_NAME, RAID_ERROR_COUNT, OTHER_ID_INFO");
                StringBuilder values = new StringBuilder("@equipmentId, @getInfoResult, @getInfoTime, @itemName, @modelName, @raidErrorCount, @otherIdInfo");
                foreach (int id in SMART_IDS)
                {
                    columns.Append(", ID").Append(id);
                    values.Append(", @id").Append(id);
                }
                string sql = "INSERT INTO T_THDD_SMART_INFO (" + columns + ") VALUES (" + values + ")";
                SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    foreach (HDDSmartInfoDataModel data in hddSmartInfoDataList)
                    {
                        // A new command is created for each row, so each row's parameters are
                        // bound to a fresh command.
                        SQLiteCommand command = new SQLiteCommand(sql);
                        command.Parameters.AddWithValue("@equipmentId", data.EquipmentID);
                        command.Parameters.AddWithValue("@getInfoResult", data.GetInfoResult);
                        command.Parameters.AddWithValue("@getInfoTime", data.GetInfoTime);
                        command.Parameters.AddWithValue("@itemName", data.ItemName ?? string.Empty);
                        command.Parameters.AddWithValue("@modelName", data.ModelName ?? string.Empty);
                        command.Parameters.AddWithValue("@raidErrorCount", data.RaidErrorCount);
                        command.Parameters.AddWithValue("@otherIdInfo", data.OtherIdInfo ?? string.Empty);
                        foreach (int id in SMART_IDS)
                        {
                            // If the model has no property named ID{n}, IdProperty returns null
                            // and GetValue throws NullReferenceException, which the catch turns
                            // into -1.
                            command.Parameters.AddWithValue("@id" + id, IdProperty(id).GetValue(data, null));
                        }
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HDDSmartInfo.SetHDDSmartInfoDataList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 検索条件に一致するHDD SMART情報を取得する（機器・取得日時順）
        /// </summary>
        /// <param name="equipmentIDList">機器ID一覧</param>
        /// <param name="targetHDD">対象HDD（0:全て 1:本体 2:増設全て 3～7:増設1～5）</param>
        /// <param name="startDate">取得日時の開始（null:指定なし）</param>
        /// <param name="endDate">取得日時の終了（null:指定なし）</param>
        /// <param name="hddSmartInfoDataList">HDD SMART情報</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetHDDSmartInfoMatchesTheSearchConditions(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate,
            out List<HDDSmartInfoDataModel> hddSmartInfoDataList)
        {
            List<HDDSmartInfoDataModel> result = new List<HDDSmartInfoDataModel>();
            hddSmartInfoDataList = result;
            // An empty or null equipment list returns an empty result without querying.
            if (equipmentIDList == null || equipmentIDList.Count == 0)
            {
                return 0;
            }
            try
            {
                SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand();
                    // The slot filter is applied to ITEM_NAME here, while HDDRecordingInfo applies
                    // it to HDD_SLOT_NAME.
                    command.CommandText = "SELECT * FROM T_THDD_SMART_INFO WHERE "
                        + SearchCondition(command, "ITEM_NAME", equipmentIDList, targetHDD, startDate, endDate)
                        + " ORDER BY EQUIPMENT_ID, GET_INFO_TIME, ITEM_NAME";
                    using (SQLiteDataReader reader = connection.ExecQuery(command))
                    {
                        while (reader.Read())
                        {
                            HDDSmartInfoDataModel data = new HDDSmartInfoDataModel
                            {
                                EquipmentID = Convert.ToInt32(reader["EQUIPMENT_ID"]),
                                GetInfoResult = Convert.ToInt32(reader["GET_INFO_RESULT"]),
                                GetInfoTime = Convert.ToDateTime(reader["GET_INFO_TIME"]),
                                ItemName = Convert.ToString(reader["ITEM_NAME"]),
                                ModelName = Convert.ToString(reader["MODEL_NAME"]),
                                RaidErrorCount = Convert.ToInt32(reader["RAID_ERROR_COUNT"]),
                                OtherIdInfo = Convert.ToString(reader["OTHER_ID_INFO"]),
                            };
                            foreach (int id in SMART_IDS)
                            {
                                // Each ID column is converted to int and assigned to its property,
                                // so each ID{n} property must accept an int. A NULL in any ID
                                // column fails the conversion, and the method returns -1 with the
                                // rows read so far.
                                IdProperty(id).SetValue(data, Convert.ToInt32(reader["ID" + id]), null);
                            }
                            result.Add(data);
                        }
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HDDSmartInfo.GetHDDSmartInfoMatchesTheSearchConditions", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 取得日時が指定日時より前のHDD SMART情報を削除する
        /// </summary>
        /// <param name="expiredDate">この日時より前を削除</param>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteExpiredHDDSmartInfo(DateTime expiredDate)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    // Rows taken strictly before expiredDate are removed; a row taken exactly at
                    // expiredDate stays.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_THDD_SMART_INFO WHERE GET_INFO_TIME < @expiredDate");
                    command.Parameters.AddWithValue("@expiredDate", expiredDate);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HDDSmartInfo.DeleteExpiredHDDSmartInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 機器・対象HDD・取得日時の検索条件を作る（値はパラメータで渡す）
        /// </summary>
        /// <param name="command">パラメータを追加するコマンド</param>
        /// <param name="slotColumn">HDDスロット名のカラム（"MAIN-1", "EXT1-1" など）</param>
        internal static string SearchCondition(SQLiteCommand command, string slotColumn, List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate)
        {
            // For equipmentIDList [10, 20, 30], this builds "EQUIPMENT_ID IN (@eq0, @eq1, @eq2)"
            // and binds @eq0=10, @eq1=20, @eq2=30.
            StringBuilder condition = new StringBuilder("EQUIPMENT_ID IN (");
            for (int i = 0; i < equipmentIDList.Count; i++)
            {
                condition.Append(i == 0 ? "@eq" : ", @eq").Append(i);
                command.Parameters.AddWithValue("@eq" + i, equipmentIDList[i]);
            }
            condition.Append(")");

            // 対象HDD：1:本体 2:増設全て 3～7:増設1～5（0:全て は条件なし）
            string slotPattern = null;
            // A targetHDD of 0, or any value outside 1 to 7, adds no slot filter, so every slot
            // matches.
            if (targetHDD == 1)
            {
                slotPattern = "MAIN-%";
            }
            else if (targetHDD == 2)
            {
                slotPattern = "EXT%";
            }
            else if (targetHDD >= 3 && targetHDD <= 7)
            {
                // The target value is offset by 2; for example, targetHDD 4 becomes "EXT2-%". The
                // hyphen keeps EXT1-% from matching a name starting with EXT10.
                slotPattern = "EXT" + (targetHDD - 2) + "-%";
            }
            if (slotPattern != null)
            {
                // slotColumn is appended into the SQL text as a column name; only the pattern is
                // bound as a parameter.
                condition.Append(" AND ").Append(slotColumn).Append(" LIKE @slotPattern");
                command.Parameters.AddWithValue("@slotPattern", slotPattern);
            }
            if (startDate.HasValue)
            {
                // Both date bounds are inclusive, and either bound can be omitted independently.
                condition.Append(" AND GET_INFO_TIME >= @startDate");
                command.Parameters.AddWithValue("@startDate", startDate.Value);
            }
            if (endDate.HasValue)
            {
                condition.Append(" AND GET_INFO_TIME <= @endDate");
                command.Parameters.AddWithValue("@endDate", endDate.Value);
            }
            return condition.ToString();
        }

        /// <summary>
        /// SMART属性IDのプロパティ（ID{n}）
        /// </summary>
        private static PropertyInfo IdProperty(int id)
        {
            // The property is looked up by name on every call, with no caching; the result is null
            // when no ID{n} property exists.
            return typeof(HDDSmartInfoDataModel).GetProperty("ID" + id);
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
