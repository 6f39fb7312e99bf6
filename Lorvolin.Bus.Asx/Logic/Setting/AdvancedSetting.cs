/*
 * Keeps three kinds of per-ID settings model as binary blobs in one SETTING column. Each public
 * Get method passes its own SELECT and ID to Read, which deserializes the first row's SETTING with
 * BinaryFormatter. Each Add or Update method passes its SQL, ID and model to Write, which
 * serializes the model and binds it as @setting. Read and Write catch, log and swallow every
 * exception, so a failed Get returns null just as a missing row does, and the void Add and Update
 * methods give the caller no result.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// オフライン機器の高度な設定（カメラごと T_MADVANCED_SETTING）、スケジュール撮影設定（T_MSCHEDULE_SETTING）
    /// と時刻同期設定（T_MTIMESYNC_SETTING）。各モデルは直列化して1行に保持する。
    /// </summary>
    public class AdvancedSetting
    {
        /// <summary>
        /// 高度な設定を取得する（未登録なら null）
        /// </summary>
        public void GetAdvancedSetting(int cameraID, out AdvancedSettingDataModel rec)
        {
            // Read returns null when no row exists, so rec is null then. The cast happens here,
            // outside Read's catch, so a blob holding a different type throws InvalidCastException
            // to the caller.
            rec = (AdvancedSettingDataModel)Read("SELECT SETTING FROM T_MADVANCED_SETTING WHERE CAMERA_ID = @id", cameraID);
        }

        /// <summary>
        /// 高度な設定を追加する
        /// </summary>
        public void AddAdvancedSetting(int cameraID, AdvancedSettingDataModel rec)
        {
            // INSERT OR REPLACE overwrites an existing row only when the new row conflicts with a
            // unique key on the table, so Add on a camera that already has a row overwrites it
            // instead of failing.
            Write("INSERT OR REPLACE INTO T_MADVANCED_SETTING (CAMERA_ID, SETTING) VALUES (@id, @setting)", cameraID, rec);
        }

        /// <summary>
        /// 高度な設定を更新する
        /// </summary>
        public void UpdateAdvancedSetting(int cameraID, AdvancedSettingDataModel rec)
        {
            // When no row has this CAMERA_ID the UPDATE changes zero rows and raises no error;
            // only Add creates the row.
            Write("UPDATE T_MADVANCED_SETTING SET SETTING = @setting WHERE CAMERA_ID = @id", cameraID, rec);
        }

        /// <summary>
        /// スケジュール撮影設定を取得する（未登録なら null）
        /// </summary>
        public void GetScheduleSetting(int equipmentID, out ScheduleDataModel sch)
        {
            sch = (ScheduleDataModel)Read("SELECT SETTING FROM T_MSCHEDULE_SETTING WHERE EQUIPMENT_ID = @id", equipmentID);
        }

        /// <summary>
        /// スケジュール撮影設定を追加する
        /// </summary>
        public void AddScheduleSetting(int equipmentID, ScheduleDataModel sch)
        {
            Write("INSERT OR REPLACE INTO T_MSCHEDULE_SETTING (EQUIPMENT_ID, SETTING) VALUES (@id, @setting)", equipmentID, sch);
        }

        /// <summary>
        /// スケジュール撮影設定を更新する
        /// </summary>
        public void UpdateScheduleSetting(int equipmentID, ScheduleDataModel sch)
        {
            Write("UPDATE T_MSCHEDULE_SETTING SET SETTING = @setting WHERE EQUIPMENT_ID = @id", equipmentID, sch);
        }

        /// <summary>
        /// 時刻同期設定を取得する（未登録なら null）
        /// </summary>
        public void GetTimeSyncSetting(int equipmentID, out TimeSyncSettingDataModel timeSync)
        {
            timeSync = (TimeSyncSettingDataModel)Read("SELECT SETTING FROM T_MTIMESYNC_SETTING WHERE EQUIPMENT_ID = @id", equipmentID);
        }

        /// <summary>
        /// 時刻同期設定を追加する
        /// </summary>
        public void AddTimeSyncSetting(int equipmentID, TimeSyncSettingDataModel timeSync)
        {
            Write("INSERT OR REPLACE INTO T_MTIMESYNC_SETTING (EQUIPMENT_ID, SETTING) VALUES (@id, @setting)", equipmentID, timeSync);
        }

        /// <summary>
        /// 時刻同期設定を更新する
        /// </summary>
        public void UpdateTimeSyncSetting(int equipmentID, TimeSyncSettingDataModel timeSync)
        {
            Write("UPDATE T_MTIMESYNC_SETTING SET SETTING = @setting WHERE EQUIPMENT_ID = @id", equipmentID, timeSync);
        }

        private static object Read(string sql, int id)
        {
            object model = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    command.Parameters.AddWithValue("@id", id);
                    DataRowCollection rows = connection.ExecLoadTable("SETTING", command).Tables[0].Rows;
                    // The type test keeps a DBNull value away from the byte[] cast.
                    if (rows.Count > 0 && rows[0]["SETTING"] is byte[])
                    {
                        using (MemoryStream stream = new MemoryStream((byte[])rows[0]["SETTING"]))
                        {
                            model = new BinaryFormatter().Deserialize(stream);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                APLog.Print("AdvancedSetting.Read", APLog.LogLevel.ERROR, ex.ToString());
            }
            return model;
        }

        private static void Write(string sql, int id, object model)
        {
            try
            {
                byte[] setting;
                using (MemoryStream stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(stream, model);
                    // ToArray copies the written bytes out, so the blob stays valid after the
                    // stream is disposed.
                    setting = stream.ToArray();
                }
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    command.Parameters.AddWithValue("@id", id);
                    command.Parameters.AddWithValue("@setting", setting);
                    connection.ExecCommand(command);
                });
            }
            catch (Exception ex)
            {
                APLog.Print("AdvancedSetting.Write", APLog.LogLevel.ERROR, ex.ToString());
            }
        }
    }
}
