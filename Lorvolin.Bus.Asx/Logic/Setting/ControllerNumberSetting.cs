/*
 * Maps the numbers a controller uses to camera groups, sequences and cameras, each kept in its own
 * table. The three getters pass a SELECT and a row callback to Read, which feeds each result row
 * to the callback so it fills the collection the getter has already handed out. The three updaters
 * pass a table name and an insert callback to Write, which empties that table and then runs the
 * inserts inside the same ExecTransCommand delegate. Every public method returns 0, or -1 after
 * logging the exception. Dispose holds nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// コントローラ番号設定：コントローラから指定する番号とグループ・シーケンス・カメラの対応
    /// （T_MCONTROLLER_GROUP, T_MCONTROLLER_SEQUENCE, T_MCONTROLLER_CAMERA）
    /// </summary>
    public class ControllerNumberSetting : IDisposable
    {
        /// <summary>
        /// 保持する資源はありません（using で使われるため）
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 番号とグループの対応を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetControllerGroup(out Collection<ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            Collection<ControllerGroupNumberSettingModel> list = new Collection<ControllerGroupNumberSettingModel>();
            // The out collection is set before Read runs because the callback adds to this same
            // collection. On -1 it may already hold some rows.
            colControllerGroupSettingModel = list;
            // LEFT JOIN with IFNULL keeps controller entries whose group is no longer in
            // T_MCAMERA_GROUP. They are reported with an empty name and a screen count of 0
            // instead of being dropped.
            return this.Read(
                "SELECT E.CONTROLLER_ID, E.CAMERA_GROUP_SEQ, IFNULL(G.GROUP_NAME, '') AS GROUP_NAME, IFNULL(G.SCREEN_COUNT, 0) AS SCREEN_COUNT " +
                "FROM T_MCONTROLLER_GROUP E LEFT JOIN T_MCAMERA_GROUP G ON G.CAMERA_GROUP_SEQ = E.CAMERA_GROUP_SEQ ORDER BY E.CONTROLLER_ID",
                delegate (DataRow row)
                {
                    list.Add(new ControllerGroupNumberSettingModel
                    {
                        ControllerGroupId = Convert.ToInt32(row["CONTROLLER_ID"]),
                        GroupId = Convert.ToInt32(row["CAMERA_GROUP_SEQ"]),
                        GroupName = Convert.ToString(row["GROUP_NAME"]),
                        ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]),
                    });
                });
        }

        /// <summary>
        /// 番号とシーケンスの対応を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetControllerSequence(out Collection<ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            Collection<ControllerSequenceNumberSettingModel> list = new Collection<ControllerSequenceNumberSettingModel>();
            colControllerSequenceSettingModel = list;
            // Sequence entries are read from their own table only, with no join, so only the
            // stored number and sequence key come back.
            return this.Read(
                "SELECT CONTROLLER_ID, SEQUENCE_SEQ FROM T_MCONTROLLER_SEQUENCE ORDER BY CONTROLLER_ID",
                delegate (DataRow row)
                {
                    list.Add(new ControllerSequenceNumberSettingModel { ControllerSequenceId = Convert.ToInt32(row["CONTROLLER_ID"]), SequenceSeq = Convert.ToInt32(row["SEQUENCE_SEQ"]) });
                });
        }

        /// <summary>
        /// 番号とカメラの対応を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetControllerCamera(out Collection<ControllerCameraNumberSettingModel> colControllerCameraSettingModel)
        {
            Collection<ControllerCameraNumberSettingModel> list = new Collection<ControllerCameraNumberSettingModel>();
            colControllerCameraSettingModel = list;
            // Both joins are LEFT JOINs, so an entry whose camera or equipment row is gone still
            // appears. The missing names, catalog names and version come back as empty strings,
            // while the ids themselves come from T_MCONTROLLER_CAMERA.
            return this.Read(
                "SELECT E.CONTROLLER_ID, E.EQUIPMENT_ID, E.CAMERA_ID, IFNULL(C.CAMERA_NAME, '') AS CAMERA_NAME, IFNULL(C.CATALOG_NAME, '') AS CAMERA_CATALOG_NAME, " +
                "IFNULL(Q.EQUIPMENT_NAME, '') AS EQUIPMENT_NAME, IFNULL(Q.CATALOG_NAME, '') AS EQUIPMENT_CATALOG_NAME, IFNULL(Q.VERSION_NO, '') AS EQUIPMENT_VERSION " +
                "FROM T_MCONTROLLER_CAMERA E LEFT JOIN T_MCAMERA C ON C.CAMERA_ID = E.CAMERA_ID LEFT JOIN T_MEQUIPMENT Q ON Q.EQUIPMENT_ID = E.EQUIPMENT_ID ORDER BY E.CONTROLLER_ID",
                delegate (DataRow row)
                {
                    list.Add(new ControllerCameraNumberSettingModel
                    {
                        ControllerCameraId = Convert.ToInt32(row["CONTROLLER_ID"]),
                        EquipmentId = Convert.ToInt32(row["EQUIPMENT_ID"]),
                        CameraId = Convert.ToInt32(row["CAMERA_ID"]),
                        CameraName = Convert.ToString(row["CAMERA_NAME"]),
                        CameraCatalogName = Convert.ToString(row["CAMERA_CATALOG_NAME"]),
                        EquipmentName = Convert.ToString(row["EQUIPMENT_NAME"]),
                        EquipmentCatalogName = Convert.ToString(row["EQUIPMENT_CATALOG_NAME"]),
                        EquipmentVersion = Convert.ToString(row["EQUIPMENT_VERSION"]),
                    });
                });
        }

        /// <summary>
        /// 番号とグループの対応を置き換える
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateControllerGroup(Collection<ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            // Write has already deleted every row of T_MCONTROLLER_GROUP when this callback runs,
            // so the collection becomes the whole table content. An empty collection clears the
            // mapping.
            return this.Write("T_MCONTROLLER_GROUP", delegate (SQLiteDBConnection connection)
            {
                foreach (ControllerGroupNumberSettingModel model in colControllerGroupSettingModel)
                {
                    // Only the number and the group key are stored. GroupName and ScreenCount in
                    // the model are ignored here and come back through the join on the next read.
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MCONTROLLER_GROUP (CONTROLLER_ID, CAMERA_GROUP_SEQ) VALUES (@id, @group)");
                    command.Parameters.AddWithValue("@id", model.ControllerGroupId);
                    command.Parameters.AddWithValue("@group", model.GroupId);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 番号とシーケンスの対応を置き換える
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateControllerSequence(Collection<ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            return this.Write("T_MCONTROLLER_SEQUENCE", delegate (SQLiteDBConnection connection)
            {
                foreach (ControllerSequenceNumberSettingModel model in colControllerSequenceSettingModel)
                {
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MCONTROLLER_SEQUENCE (CONTROLLER_ID, SEQUENCE_SEQ) VALUES (@id, @sequence)");
                    command.Parameters.AddWithValue("@id", model.ControllerSequenceId);
                    command.Parameters.AddWithValue("@sequence", model.SequenceSeq);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 番号とカメラの対応を置き換える
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateControllerCamera(Collection<ControllerCameraNumberSettingModel> colControllerCameraSettingModel)
        {
            return this.Write("T_MCONTROLLER_CAMERA", delegate (SQLiteDBConnection connection)
            {
                foreach (ControllerCameraNumberSettingModel model in colControllerCameraSettingModel)
                {
                    // Only the three ids are stored. The camera and equipment names, catalog names
                    // and version in the model are filled again by the joins on the next read.
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MCONTROLLER_CAMERA (CONTROLLER_ID, EQUIPMENT_ID, CAMERA_ID) VALUES (@id, @equipment, @camera)");
                    command.Parameters.AddWithValue("@id", model.ControllerCameraId);
                    command.Parameters.AddWithValue("@equipment", model.EquipmentId);
                    command.Parameters.AddWithValue("@camera", model.CameraId);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// Runs one SELECT and hands each row to the callback in the order the SQL returns it. A
        /// conversion error in the callback reaches the catch and ends the read with -1, after the
        /// earlier rows were already added.
        /// </summary>
        private int Read(string sql, Action<DataRow> add)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (DataRow row in connection.ExecLoadTable("T_MCONTROLLER", new SQLiteCommand(sql)).Tables[0].Rows)
                    {
                        add(row);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ControllerNumberSetting.Read", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Empties the table and then runs the insert callback, both inside one ExecTransCommand
        /// delegate. The table name is joined into the DELETE text, and the callers above pass only
        /// their own fixed table names.
        /// </summary>
        private int Write(string table, SQLiteDBConnection.ExecTransCommandCallback insert)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // The DELETE must come before the callback, or the newly inserted rows would
                    // be removed. A failure in either step is logged as
                    // ControllerNumberSetting.Write.
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM " + table));
                    insert(connection);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ControllerNumberSetting.Write", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
