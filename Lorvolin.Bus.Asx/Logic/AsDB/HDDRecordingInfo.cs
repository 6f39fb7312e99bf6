/*
 * Inserts, searches and purges HDD recording-info rows in T_THDD_RECORDING_INFO. It always uses
 * the connection named by HDDSmartInfo.CONNECTION_NAME, not the default connection the other table
 * classes use. Searches build their WHERE clause with HDDSmartInfo.SearchCondition, filtering by
 * slot on HDD_SLOT_NAME, so the equipment, HDD and date filters behave the same way as for SMART
 * data. Each method logs any exception that reaches it and returns -1; Dispose does nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// HDD録画情報(T_THDD_RECORDING_INFO)の登録・検索・削除。HDD情報DB(ashddInfo.db)に入る。
    /// </summary>
    public class HDDRecordingInfo : IDisposable
    {
        /// <summary>
        /// HDD録画情報を登録する
        /// </summary>
        /// <param name="hddRecordingInfoDataList">登録するHDD録画情報</param>
        /// <returns>0:正常 -1:異常</returns>
        public int SetHDDRecordingInfoDataList(List<HDDRecordingInfoDataModel> hddRecordingInfoDataList)
        {
            // A null or empty list is treated as success and never opens the connection.
            if (hddRecordingInfoDataList == null || hddRecordingInfoDataList.Count == 0)
            {
                return 0;
            }
            try
            {
                // The shared CONNECTION_NAME sends this work to the same connection HDDSmartInfo
                // uses.
                SQLiteDBConnection.ExecTransCommand(HDDSmartInfo.CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    // Every entry is inserted as a new row, with no check for existing rows.
                    foreach (HDDRecordingInfoDataModel data in hddRecordingInfoDataList)
                    {
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_THDD_RECORDING_INFO (EQUIPMENT_ID, GET_INFO_RESULT, GET_INFO_TIME, HDD_SLOT_NAME,"
                            + " DISK_SIZE, HDD_REMAINING_CAPACITY, RECORDING_START_TIME, RECORDING_END_TIME, ACTUAL_RECORDING_START_TIME, ACTUAL_RECORDING_END_TIME)"
                            + " VALUES (@equipmentId, @getInfoResult, @getInfoTime, @hddSlotName, @diskSize, @hddRemainingCapacity,"
                            + " @recordingStartTime, @recordingEndTime, @actualRecordingStartTime, @actualRecordingEndTime)");
                        command.Parameters.AddWithValue("@equipmentId", data.EquipmentID);
                        command.Parameters.AddWithValue("@getInfoResult", data.GetInfoResult);
                        command.Parameters.AddWithValue("@getInfoTime", data.GetInfoTime);
                        // Null strings are stored as empty strings, so a later search reads them
                        // back as "" rather than null.
                        command.Parameters.AddWithValue("@hddSlotName", data.HDDSlotName ?? string.Empty);
                        command.Parameters.AddWithValue("@diskSize", data.DiskSize ?? string.Empty);
                        command.Parameters.AddWithValue("@hddRemainingCapacity", data.HDDRemainingCapacity ?? string.Empty);
                        command.Parameters.AddWithValue("@recordingStartTime", data.RecordingStartTime);
                        command.Parameters.AddWithValue("@recordingEndTime", data.RecordingEndTime);
                        command.Parameters.AddWithValue("@actualRecordingStartTime", data.ActualRecordingStartTime);
                        command.Parameters.AddWithValue("@actualRecordingEndTime", data.ActualRecordingEndTime);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HDDRecordingInfo.SetHDDRecordingInfoDataList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 検索条件に一致するHDD録画情報を取得する（機器・取得日時順）
        /// </summary>
        /// <param name="equipmentIDList">機器ID一覧</param>
        /// <param name="targetHDD">対象HDD（0:全て 1:本体 2:増設全て 3～7:増設1～5）</param>
        /// <param name="startDate">取得日時の開始（null:指定なし）</param>
        /// <param name="endDate">取得日時の終了（null:指定なし）</param>
        /// <param name="hddRecordingInfoDataList">HDD録画情報</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetHDDRecordingInfoMatchesTheSearchConditions(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate,
            out List<HDDRecordingInfoDataModel> hddRecordingInfoDataList)
        {
            List<HDDRecordingInfoDataModel> result = new List<HDDRecordingInfoDataModel>();
            hddRecordingInfoDataList = result;
            // A null or empty equipment list returns 0 with an empty list before SearchCondition
            // is called; SearchCondition itself expects a non-null list.
            if (equipmentIDList == null || equipmentIDList.Count == 0)
            {
                return 0;
            }
            try
            {
                SQLiteDBConnection.ExecTransCommand(HDDSmartInfo.CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand();
                    // SearchCondition adds its @eq*, @slotPattern and date parameters to this
                    // command while returning the WHERE text. It must therefore run against the
                    // same command object, and only once per command.
                    command.CommandText = "SELECT * FROM T_THDD_RECORDING_INFO WHERE "
                        + HDDSmartInfo.SearchCondition(command, "HDD_SLOT_NAME", equipmentIDList, targetHDD, startDate, endDate)
                        + " ORDER BY EQUIPMENT_ID, GET_INFO_TIME, HDD_SLOT_NAME";
                    // The reader is disposed inside the delegate, after all rows have been copied
                    // into result.
                    using (SQLiteDataReader reader = connection.ExecQuery(command))
                    {
                        while (reader.Read())
                        {
                            // A NULL in an integer or date column fails its Convert call, and the
                            // method returns -1 with the rows read so far.
                            result.Add(new HDDRecordingInfoDataModel
                            {
                                EquipmentID = Convert.ToInt32(reader["EQUIPMENT_ID"]),
                                GetInfoResult = Convert.ToInt32(reader["GET_INFO_RESULT"]),
                                GetInfoTime = Convert.ToDateTime(reader["GET_INFO_TIME"]),
                                HDDSlotName = Convert.ToString(reader["HDD_SLOT_NAME"]),
                                DiskSize = Convert.ToString(reader["DISK_SIZE"]),
                                HDDRemainingCapacity = Convert.ToString(reader["HDD_REMAINING_CAPACITY"]),
                                RecordingStartTime = Convert.ToDateTime(reader["RECORDING_START_TIME"]),
                                RecordingEndTime = Convert.ToDateTime(reader["RECORDING_END_TIME"]),
                                ActualRecordingStartTime = Convert.ToDateTime(reader["ACTUAL_RECORDING_START_TIME"]),
                                ActualRecordingEndTime = Convert.ToDateTime(reader["ACTUAL_RECORDING_END_TIME"]),
                            });
                        }
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HDDRecordingInfo.GetHDDRecordingInfoMatchesTheSearchConditions", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 取得日時が指定日時より前のHDD録画情報を削除する
        /// </summary>
        /// <param name="expiredDate">この日時より前を削除</param>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteExpiredRecordingInfo(DateTime expiredDate)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(HDDSmartInfo.CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    // The comparison is strict. With an expiredDate of 10:00, a row taken at 09:59
                    // is deleted and a row taken exactly at 10:00 is kept.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_THDD_RECORDING_INFO WHERE GET_INFO_TIME < @expiredDate");
                    command.Parameters.AddWithValue("@expiredDate", expiredDate);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HDDRecordingInfo.DeleteExpiredRecordingInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
